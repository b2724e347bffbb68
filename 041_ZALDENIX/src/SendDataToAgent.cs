using System;
using System.Runtime.InteropServices;

namespace ZALDENIX
{
    /// <summary>WM_COPYDATA messages to the keyboard's background agent window, when one is running.</summary>
    class SendDataToAgent
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        public const string AGENT_CLASS = "ZALDENIXAgentClass";
        public const string AGENT_NAME = "ZALDENIXAgentName";
        public const int WM_COPYDATA = 74;

        private static SendDataToAgent m_instance = null;
        public static SendDataToAgent getInstance()
        {
            if (m_instance == null)
                m_instance = new SendDataToAgent();
            return m_instance;
        }

        public void SendCopyData(int messageID, string strMsg)
        {
            IntPtr intptrDest = FindWindow(AGENT_CLASS, AGENT_NAME);
            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)messageID;
            cds.lpData = strMsg;
            cds.cbData = System.Text.Encoding.Default.GetBytes(strMsg + '\0').Length;
            if (intptrDest != IntPtr.Zero)
                SendMessage(intptrDest, WM_COPYDATA, IntPtr.Zero, ref cds);
        }
    }
}
