using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

namespace Tests_ALROVAN
{
    using IniHelper = global::ALROVAN.IniHelper;
    using Macro = global::ALROVAN.Macro;
    // The macro names come from the profile ini beside the plug-in DLL, which ProfileConfigTests share.
    [Collection("ALROVAN config")]
    public class MacroTests
    {
        static readonly string Dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "BRIVERIA", "ELVAVEL", "ELVAVEL Armoury", "Common", "Macro");

        static Thread Playing(Macro macro)
        {
            return (Thread)typeof(Macro).GetField("m_tdMacro", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(macro);
        }

        // A macro that repeats until stopped (last line 0) on button 1, then one played once on button 2:
        // the second trigger stops the endless one instead of leaving it running beside the new one.
        [Fact]
        public void ExecuteMacro_AnotherMacroStopsTheEndlessOne()
        {
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(IniHelper).Assembly.Location), "Config_Pugio_II"));
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "alrovan endless.GMAC"), "Delay,20\r\n0");
            File.WriteAllText(Path.Combine(Dir, "alrovan once.GMAC"), "Delay,20\r\n1");
            IniHelper.getInstance().ChangeConfigIndex(0);
            IniHelper.getInstance().setConfig("Button 1", "Macro Name", "alrovan endless");
            IniHelper.getInstance().setConfig("Button 2", "Macro Name", "alrovan once");
            var macro = new Macro();
            Thread endless = null;
            try
            {
                macro.ExecuteMacro(1);
                endless = Playing(macro);
                Thread.Sleep(50);
                macro.ExecuteMacro(2);

                Assert.False(endless.IsAlive);
                Assert.True(Playing(macro).Join(2000));
            }
            finally
            {
                if (endless != null && endless.IsAlive)
                    endless.Abort();
                File.Delete(Path.Combine(Dir, "alrovan endless.GMAC"));
                File.Delete(Path.Combine(Dir, "alrovan once.GMAC"));
            }
        }
    }
}
