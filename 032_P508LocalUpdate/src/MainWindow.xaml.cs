/*
 * Runs the firmware update dialog twice in turn, mouse tool first and then dongle tool. It ends
 * the application with exit code 0 only if both runs report success, and 1111 otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Reflection;
using System.IO;

namespace P508LocalUpdate
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            // Passing false selects the mouse tool, and ShowDialog blocks until the Finished
            // button closes the window.
            Update win = new Update(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),false);
            win.ShowDialog();

            Update win2 = new Update(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), true);
            win2.ShowDialog();

            int Exitcode = 0;
            if(!win.bSuccessful || !win2.bSuccessful)
            {
                Exitcode = 1111;
            }

            Application.Current.Shutdown(Exitcode);
        }
    }
}
