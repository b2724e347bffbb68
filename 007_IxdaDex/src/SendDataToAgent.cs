/*
 * Sends a numbered text message to a separate agent window through WM_COPYDATA. The agent is
 * located by its window class and title on every send, and the message ID travels in dwData while
 * the text travels in lpData. The constants list the IDs exchanged with that agent, including the
 * keyboard-click ID that Receive handles in the opposite direction.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace IxdaDex
{
    class SendDataToAgent
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        
        #region
        public const string FLARENORTETIA_AGENT_CLASS = "FlareNORTETIAAgentClass";
        public const string FLARENORTETIA_AGENT_NAME = "FlareNORTETIAAgentName";
        public const int WM_COPYDATA = 74;
        public const int GAMING_MODE_ALT_TAB = 28673;
        public const int GAMING_MODE_ALT_F4 = 28674;
        public const int GAMING_MODE_WIN = 28675;
        public const int GAMING_MODE_FAN = 28676;
        public const int UPDATE_LAUNCH_INFO = 28677;

        public const int REQUEST_KEYBOARD_NAME = 28678;
        public const int RESPONSE_KEYBOARD_NAME = 28680;
        public const int RESPONSE_KEYBOARD_CLICK_NAME = 28681;

        public const int DESTROY_AGENT = 28927;

        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(UInt32 message, UInt32 dwFlag);
        #endregion

        private static SendDataToAgent m_instance = null;
        public static SendDataToAgent getInstance()
        {
            if (m_instance == null)
                m_instance = new SendDataToAgent();

            return m_instance;
        }

        /// <summary>
        /// The first instance created, whether through getInstance or directly, becomes the shared
        /// one.
        /// </summary>
        public SendDataToAgent()
        {
            if (m_instance == null)
                m_instance = this;
        }

        private IntPtr GetAgentHandle()
        {
            return FindWindow(FLARENORTETIA_AGENT_CLASS, FLARENORTETIA_AGENT_NAME);
        }

        /// <summary>
        /// If no agent window exists, FindWindow returns zero and the message is dropped without
        /// error. cbData counts the string's bytes in the system default code page plus one
        /// terminator, e.g. "abc" gives 4 in a single-byte code page. SendMessage blocks until the
        /// agent has processed the message.
        /// </summary>
        public void SendCopyData(int messageID, string strMsg)
        {
            IntPtr intptrDest = GetAgentHandle();

            byte[] byteStr = System.Text.Encoding.Default.GetBytes(strMsg + '\0');
            int len = byteStr.Length;

            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)messageID;
            cds.lpData = strMsg;
            cds.cbData = len;

            if(intptrDest != IntPtr.Zero)
                SendMessage(intptrDest, WM_COPYDATA, IntPtr.Zero, ref cds);
        } 
    }
}
