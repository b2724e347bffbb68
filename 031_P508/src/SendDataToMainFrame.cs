using System;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Timers;
using System.Windows.Interop;
using System.Windows.Forms;

namespace P508
{
    class SendDataToMainFrame
    {
        private static SendDataToMainFrame m_instance = null;
        public const string MAIN_FRAME_CLASS = "CysaToClass";
        public const string MAIN_FRAME_NAME = "CysaToName";
        public const int WM_COPYDATA = 74;

        public const int CMD_QUERY = 12543;

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("User32.dll", EntryPoint = "ChangeWindowMessageFilter", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public string lpData;
        }

        public static SendDataToMainFrame getInstance()
        {
            if (m_instance == null) m_instance = new SendDataToMainFrame();
            return m_instance;
        }

        public SendDataToMainFrame()
        {
            if (m_instance == null) m_instance = this;
        }

        private IntPtr GetHandle()
        {
            return FindWindow(MAIN_FRAME_CLASS, MAIN_FRAME_NAME);
        }

        public void SendCopyData(int messageID, string strMsg)
        {
            IntPtr hAPPHandle = GetHandle();
            byte[] sarr = System.Text.Encoding.Unicode.GetBytes(strMsg + "\0");
            int len = sarr.Length;

            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)messageID;
            cds.lpData = strMsg;
            cds.cbData = len;

            if (hAPPHandle != IntPtr.Zero)
            {
                OutputDebugString("[P508][SendDataToMainFrame][SendCopyData]: msg = " + messageID.ToString() + ", pid = " + strMsg);
                SendMessage(hAPPHandle, WM_COPYDATA, IntPtr.Zero, ref cds);
            }
        }
    }
}
