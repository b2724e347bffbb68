using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;

namespace P305LocalUpdate
{
    // Runs the mouse's firmware tool (028_MG400) with -s from Upgrade_P305 beside this program, as
    // 032_P508LocalUpdate's MainWindow runs its tools, and ends with 0 when it updated (its exit code 1), else 1111.
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            int iExitCode = 1111;
            try
            {
                string strDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                using (Process process = Process.Start(strDir + "\\Upgrade_P305\\P305_FWUpdateTool.exe", "-s"))
                {
                    process.WaitForExit();
                    if (process.ExitCode == 1)
                        iExitCode = 0;
                }
            }
            catch (Exception)
            {
            }

            Application.Current.Shutdown(iExitCode);
        }
    }
}
