/*
 * Allows one running copy by holding a named mutex for the whole lifetime of the main form. The
 * first copy shows the firmware update form, passing true when started with the single argument
 * "-s". A later copy instead looks up the window titled with the mutex name, posts it message
 * 0x465 and exits. RunningInstance and HandleRunningInstance offer a process-based way to find
 * another copy and raise its window.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using MG400.子界面;
using Common;
using CyUSB;
using static MG400.子界面.HWInterface;

namespace MG400
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Passing true takes ownership at once, and createNew comes back true only if this
            // process created the mutex.
            bool createNew = true;
            // 创建Mutex防止程序重复启动
            System.Threading.Mutex mutex = new System.Threading.Mutex(true, "P305_FWUpdateTool", out createNew);
            //检查软体是否重複啟動 
            if (createNew)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
             
                // Only exactly one argument that equals "-s" picks the true constructor, so
                // {"-s","x"} or {"-S"} both run the default form.
                switch (args.Length)
                {
                    case 1:
                        if (args[0] == "-s")
                            Application.Run(new ELVAVELFirmwareUp(true));
                        else
                            Application.Run(new ELVAVELFirmwareUp());
                        break;
                    default:
                        Application.Run(new ELVAVELFirmwareUp());
                        break;
                }
                // Application.Run returns only after the form closes, so a second launch is
                // refused for as long as the form is open.
                mutex.ReleaseMutex();//釋放互斥眼，讓後面的可以用 
            }
            else
            {

                // FindWindow matches by exact window title, which here is the same string as the
                // mutex name.
                IntPtr ptr = FileIO.FindWindow(null, "P305_FWUpdateTool");//查找名 
                // The message carries wParam 0 and lParam 1000, and PostMessage queues it without
                // waiting for the window to handle it.
                FileIO.PostMessage(ptr, 0X465, 0, 1000);//給予消息 
                // Both branches return 10, so the exit code alone cannot tell a refused second
                // launch from a normal run.
                return 10;
            }
            return 10;
        }

        static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Exception ex = e.Exception;
            if (ex != null)
            {
            }
        }


        /// <summary>
        /// A match needs the same process name, a different Id and a main module path equal to this
        /// assembly's location with "/" turned into "\". Any exception ends the search and returns
        /// null.
        /// </summary>
        public static Process RunningInstance()
        {
            try
            {
                Process current = Process.GetCurrentProcess();
                Process[] processes = Process.GetProcessesByName(current.ProcessName);

                //Loop through the running processes in with the same name 
                foreach (Process process in processes)
                {
                    //Ignore the current process 
                    if (process.Id != current.Id)
                    {
                        //Make sure that the process is running from the exe file. 
                        if (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") == process.MainModule.FileName)
                        {
                            //Return the other process instance.  
                            return process;
                        }
                    }
                }
            }
            catch (Exception) { }
            //No other instance was found, return null.  
            return null;
        }

        /// <summary>
        /// The window is restored first, then this thread's input is briefly joined to the
        /// foreground window's thread so that BringWindowToTop can take effect, and then it is
        /// detached again.
        /// </summary>
        public static void HandleRunningInstance(Process instance)
        {
            FileIO.ShowWindowAsync(instance.MainWindowHandle,  1 /*SW_SHOWNORMAL */ );//唤醒对应进程主窗口;

            IntPtr foregroundWindowHandle = FileIO.GetForegroundWindow();
            int myThreadID = FileIO.GetCurrentThreadId();
            int foregroundThreadID = FileIO.GetWindowThreadProcessId(foregroundWindowHandle, IntPtr.Zero);
            FileIO.AttachThreadInput(myThreadID, foregroundThreadID, true);
            FileIO.BringWindowToTop(instance.MainWindowHandle); //Brings the window to foreground
            FileIO.AttachThreadInput(myThreadID, foregroundThreadID, false);
        }  

        public static int ExitCode = 0;
    }
}
