/*
 * Copies the command-line arguments into the shared static Args array, or sets it to null when
 * there are none, then sets MainWindow.xaml as the startup URI.
 */
using System;
using System.Linq;
using System.Windows;

namespace FW_Upgrade_503
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

			// With no arguments Args becomes null rather than an empty array, so code reading it
			// must check for null.
			if (e.Args.Count() > 0)
            {
                Args = new string[e.Args.Count()];
                for (int i = 0; i < e.Args.Count(); i++)
                {
                    Args[i] = e.Args[i];
                }
            }
            else Args = null;

            Application.Current.StartupUri = new Uri("MainWindow.xaml", UriKind.RelativeOrAbsolute);
            
        }

        public static string[] Args;
    }
}
