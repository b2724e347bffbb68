using System;
using System.Runtime.InteropServices;

namespace P506
{
    // Sends the host's window ("CysaToClass"/"CysaToName") a WM_COPYDATA message: MainPage.NotifyMainFrame asks it,
    // with CMD_QUERY and the mouse's product ID, to read the mouse again.
    class SendDataToMainFrame
    {
        public const String MAIN_FRAME_CLASS = "CysaToClass";
        public const String MAIN_FRAME_NAME = "CysaToName";
        public const int WM_COPYDATA = 0x004A;
        public const int CMD_QUERY = 0x30FF;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        private static SendDataToMainFrame m_instance = null;
        public static SendDataToMainFrame getInstance()
        {
            if (m_instance == null)
                m_instance = new SendDataToMainFrame();
            return m_instance;
        }

        public void SendCopyData(int messageID, String strMsg)
        {
            IntPtr pHandle = FindWindow(MAIN_FRAME_CLASS, MAIN_FRAME_NAME);
            if (pHandle == IntPtr.Zero)
                return;

            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)messageID;
            cds.lpData = strMsg;
            cds.cbData = System.Text.Encoding.Unicode.GetByteCount(strMsg + '\0');
            SendMessage(pHandle, WM_COPYDATA, IntPtr.Zero, ref cds);
        }
    }
}
