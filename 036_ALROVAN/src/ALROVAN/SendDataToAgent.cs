using ALROVAN;
using System;
using System.Windows;
using System.Runtime.InteropServices;

namespace ALROVAN
{
    class SendDataToAgent
    {
        private static SendDataToAgent m_instance = null;

        public const String MACRO_AGENT_CLASS = "MacroAgentClass";
        public const String MACRO_AGENT_NAME = "MacroAgentName";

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

        // Finding a Window
        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        // Allow a process to be called by a lower-privilege process to send messages using this process
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);

        public static SendDataToAgent getInstance()
        {
            if (m_instance == null)
                m_instance = new SendDataToAgent();

            return m_instance;
        }
        public SendDataToAgent()
        {
            if (m_instance == null)
                m_instance = this;
        }
        private IntPtr GetMacroAgentHandle()
        {
            return FindWindow(MACRO_AGENT_CLASS, MACRO_AGENT_NAME);
        }
        public void SendCopyDataToMacroAgent(int messageID, String strMsg)
        {
            IntPtr pHandle = GetMacroAgentHandle();

            byte[] sarr = System.Text.Encoding.Unicode.GetBytes(strMsg + '\0');
            int len = sarr.Length;

            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)messageID;
            cds.lpData = strMsg;
            cds.cbData = len;

            if (pHandle != IntPtr.Zero)
                SendMessage(pHandle, WM_COPYDATA, IntPtr.Zero, ref cds);
        }
    }
}
