using System;
using System.Runtime.InteropServices;

namespace XA02
{
    /// <summary>
    /// Sends the plug-in's messages (ProtocolInfo.COPYDATA) to its agent XA02Agent.exe (006) as WM_COPYDATA with a
    /// UTF-16 text. 045's class of this name does the same for the X801 agent's window.
    /// </summary>
    public class SendDataToAgent
    {
        public const string XA02_AGENT_CLASS = "XA02AgentClass";
        public const string XA02_AGENT_NAME = "XA02AgentName";
        public const int WM_COPYDATA = 0x4A;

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

        private static SendDataToAgent m_instance = null;

        public static SendDataToAgent getInstance()
        {
            if (m_instance == null)
                m_instance = new SendDataToAgent();
            return m_instance;
        }

        public void SendCopyData(int messageID, string strMsg)
        {
            IntPtr hWnd = FindWindow(XA02_AGENT_CLASS, XA02_AGENT_NAME);
            if (hWnd == IntPtr.Zero)
                return;
            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)messageID;
            cds.lpData = strMsg;
            cds.cbData = System.Text.Encoding.Unicode.GetBytes(strMsg + "\0").Length;
            SendMessage(hWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
        }
    }
}
