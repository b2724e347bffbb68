using ALROVAN;
using System;
using System.Windows;
using System.Runtime.InteropServices;

namespace ALROVAN
{
    class SendDataToMainFrame
    {
        private static SendDataToMainFrame m_instance = null;

        public const String MAIN_FRAME_CLASS = "CysaToClass";
        public const String MAIN_FRAME_NAME = "CysaToName";

        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;    // possibly a pointer
            public int cbData;       // size, in bytes, of pData
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;    // any data type can be passed (a Pointer to the data).
        }
        public const int WM_COPYDATA = 0x004A;
        public const int CMD_QUERY = 0x30FF;

        // Finding a Window
        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        // Allow a process to be called by a lower-privilege process to send messages using this process
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);

        public static SendDataToMainFrame getInstance()
        {
            if (m_instance == null)
                m_instance = new SendDataToMainFrame();

            return m_instance;
        }
        public SendDataToMainFrame()
        {
            if (m_instance == null)
                m_instance = this;
        }
        private IntPtr GetHandle()
        {
            return FindWindow(MAIN_FRAME_CLASS, MAIN_FRAME_NAME);
        }
        public void SendCopyData(int messageID, String strMsg)
        {
            IntPtr pHandle = GetHandle();

            byte[] sarr = System.Text.Encoding.Unicode.GetBytes(strMsg + '\0');
            int len = sarr.Length;

            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)messageID;
            cds.lpData = strMsg;
            cds.cbData = len;

            if (pHandle != IntPtr.Zero)
            {
                OutputDebugString("[P508][SendDataToMainFrame][SendCopyData]: msg = " + messageID.ToString() + ", pid = " + strMsg);
                SendMessage(pHandle, WM_COPYDATA, IntPtr.Zero, ref cds);
            }
        }
    }
}
