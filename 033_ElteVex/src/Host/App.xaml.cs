using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace ElteVex
{
    // The host program's start: the host config.ini (Language, AcBlock), then the main window that scans the plug-ins.
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            PluginManager manager = new PluginManager();
            manager.LoadConfig();
            // A plug-in's dependency that the private path (the last scanned type's model folders) misses: from the
            // requesting plug-in's folder, then from the other model folders.
            AppDomain.CurrentDomain.AssemblyResolve += (s, args) =>
            {
                string strFile = new AssemblyName(args.Name).Name + ".dll";
                var dirs = new[] { "Mouse", "Keyboard", "Accessory" }.Select(t => Path.Combine(Define.MODULE_DIR, t))
                                                                      .Where(Directory.Exists).SelectMany(Directory.GetDirectories);
                if (args.RequestingAssembly != null && !args.RequestingAssembly.IsDynamic)
                    dirs = dirs.Prepend(Path.GetDirectoryName(args.RequestingAssembly.Location));
                string strPath = dirs.Select(d => Path.Combine(d, strFile)).FirstOrDefault(File.Exists);
                return strPath == null ? null : Assembly.LoadFrom(strPath);
            };
            MainWindow = new MainWindow(manager);
            MainWindow.Show();
        }
    }
}
