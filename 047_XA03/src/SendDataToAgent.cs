/*
 * Sends commands to a separate agent window through WM_COPYDATA. SendCopyData finds the window by
 * the agent class and title, packs the message ID into dwData and the text into lpData, and sends
 * it. The constants list the IDs used in that exchange, and the keyboard-name IDs have the same
 * numbers as in Receive.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace XA03
{
    class SendDataToAgent
    {
        public const string XA03_AGENT_CLASS = "XA03AgentClass";
        public const string XA03_AGENT_NAME = "XA03AgentName" ;

        public const int WM_COPYDATA = 0x004A;

        public const int GAMING_MODE_ALT_TAB = 0x7001;
        public const int GAMING_MODE_ALT_F4 = 0x7002;
        public const int GAMING_MODE_WIN = 0x7003;
        public const int GAMING_MODE_FAN = 0x7004;
        public const int UPDATE_LAUNCH_INFO = 0x7005;
        public const int REQUEST_KEYBOARD_NAME = 0x7006;
        public const int RESPONSE_KEYBOARD_NAME = 0x7008;
        public const int RESPONSE_KEYBOARD_CLICK_NAME = 0x7009;
        public const int DESTROY_AGENT = 0x70FF;

        /// <summary>
        /// Here lpData is marshalled as a UTF-16 string, which matches the byte count computed in
        /// SendCopyData.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;    // any value
            public int cbData;       // size of lpData
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;    // data buffer
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int SendMessage(IntPtr hWnd,
           uint Msg,
           IntPtr wParam,
           ref COPYDATASTRUCT lParam);

        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);


        private static SendDataToAgent m_instance = null;
        public static SendDataToAgent getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new SendDataToAgent();
            }
            return m_instance;
        }

        /// <summary>
        /// Registers the first instance constructed as the shared one, so getInstance and direct
        /// construction end up with the same object.
        /// </summary>
        public SendDataToAgent()
        {
            if (m_instance == null)
            {
                m_instance = this;
            }
        }

        private  IntPtr GetAgentHandle()
        {
           return FindWindow(XA03_AGENT_CLASS, XA03_AGENT_NAME);
        }

        public void SendCopyData(int messageID, string strMsg)
        {
            IntPtr hWnd = GetAgentHandle();
            // The count covers the text plus a terminating null in UTF-16. For example, "ab" gives
            // three characters of two bytes each, so cbData is 6.
            Byte[] arrBytes = Encoding.Unicode.GetBytes(strMsg + '\0');
            int iBytes = arrBytes.Length;
            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)messageID;
            cds.lpData = strMsg;
            cds.cbData = iBytes;
            // FindWindow returns zero when no agent window is open, and the message is then
            // dropped without error. SendMessage blocks until the agent's window procedure
            // returns.
            if (hWnd != IntPtr.Zero)
            {
                SendMessage(hWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
            }
        }
    }
}
