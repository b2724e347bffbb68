using System;
using System.Runtime.InteropServices;

namespace Claymore
{
    /// <summary>
    /// Notices to the keyboard's background agent (WM_COPYDATA to its window, as the sibling keyboards' plug-ins send
    /// them; Customize_Effect's Back sends 0x7009 "0", the key-click echo off). No agent of this keyboard stands in
    /// the tree: while none runs, FindWindow finds nothing and nothing is sent.
    /// </summary>
    public class SendDataToAgent
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;
        }

        public const string AGENT_CLASS = "ClaymoreAgentClass";
        public const string AGENT_NAME = "ClaymoreAgentName";
        public const int WM_COPYDATA = 0x4A;

        [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        private static SendDataToAgent m_instance = null;
        public static SendDataToAgent getInstance()
        {
            if (m_instance == null)
                m_instance = new SendDataToAgent();
            return m_instance;
        }

        public void SendCopyData(int messageID, string strMsg)
        {
            IntPtr hWnd = FindWindow(AGENT_CLASS, AGENT_NAME);
            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)messageID;
            cds.lpData = strMsg;
            cds.cbData = System.Text.Encoding.Unicode.GetBytes(strMsg + "\0").Length;
            if (hWnd != IntPtr.Zero)
                SendMessage(hWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
        }
    }
}
