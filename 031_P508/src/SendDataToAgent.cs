using System;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Timers;
using System.Windows.Interop;
using System.Windows.Forms;

namespace P508
{
    class SendDataToAgent
    {
        private static SendDataToAgent m_instance = null;

        public const string MACRO_AGENT_CLASS = "MacroAgentClass";
        public const string MACRO_AGENT_NAME = "MacroAgentName";
        public const int WM_COPYDATA = 74;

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

        public static SendDataToAgent getInstance()
        {
            if (m_instance == null) m_instance = new SendDataToAgent();
            return m_instance;
        }

        public SendDataToAgent()
        {
            if( m_instance == null ) m_instance = this;
        }

        private IntPtr GetMacroAgentHandle()
        {
            return FindWindow(MACRO_AGENT_CLASS, MACRO_AGENT_NAME);
        }

        public void SendCopyDataToMacroAgent(int messageID, string strMsg)
        {
            IntPtr hMacroAgentHandle = GetMacroAgentHandle();
            byte[] sarr = System.Text.Encoding.Unicode.GetBytes(strMsg + "\0");
            int len = sarr.Length;

            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)messageID;
            cds.lpData = strMsg;
            cds.cbData = len;

            if (hMacroAgentHandle != IntPtr.Zero)
            {
                SendMessage(hMacroAgentHandle, WM_COPYDATA, IntPtr.Zero, ref cds);
            } 
        }
    }
}
