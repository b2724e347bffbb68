using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;

namespace Tests_Shared
{
    // The keyboard and mouse protocols take the host folder (where Protocol\Interrupt\InterruptTransfer.dll stands)
    // from the entry assembly, which the test runner lacks: an empty program, saved in the test folder and run in this
    // domain, becomes it.
    public static class EntryAssembly
    {
        public static void Ensure()
        {
            if (Assembly.GetEntryAssembly() != null)
                return;
            string dir = Path.GetDirectoryName(typeof(EntryAssembly).Assembly.Location);
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("TestHost"), AssemblyBuilderAccess.Save, dir);
            var tb = ab.DefineDynamicModule("TestHost", "TestHost.exe").DefineType("Program");
            var main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main);
            ab.Save("TestHost.exe");
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(dir, "TestHost.exe"));
        }
    }
}
