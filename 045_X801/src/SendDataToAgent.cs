/*
 * Sends string commands to a separate agent window as WM_COPYDATA messages. Each send looks the
 * window up by class and title, puts the message ID in dwData and the text in lpData, and hands
 * them to SendMessage. If no agent window exists, the data is dropped without any error. The ID
 * constants match those Receive uses for replies.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace X801
{
    class SendDataToAgent
    {
        private static SendDataToAgent m_instance = null;

        #region Global variable
        /// <summary>
        /// Same layout as the structure in Receive; the marshaler turns lpData into an unmanaged
        /// UTF-16 buffer for the duration of the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;  //4 byte in 32bit,8 byte in 64bit
            public int cbData;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;
        }
        #endregion

        #region Variable used in X801
        public const string X801_AGENT_CLASS = "X801AgentClass";
        public const string X801_AGENT_NAME = "X801AgentName";
        public const int WM_COPYDATA = 0x4A;
        #endregion

        #region Message ID
        /// <summary>
        /// IDs are 0x7000 plus an offset; for example, GAMING_MODE_FAN is 0x7004 and DESTROY_AGENT
        /// is 0x70FF.
        /// </summary>
        public const int GAMING_MODE_ALT_TAB = (0x7000 + 0x0001);
        public const int GAMING_MODE_ALT_F4 = (0x7000 + 0x0002);
        public const int GAMING_MODE_WIN = (0x7000 + 0x0003);
        public const int GAMING_MODE_FAN = (0x7000 + 0x0004);
        public const int UPDATE_LAUNCH_INFO = (0x7000 + 0x0005);
        public const int REQUEST_KEYBOARD_NAME = (0x7000 + 0x0006);
        public const int RESPONSE_KEYBOARD_NAME = (0x7000 + 0x0008);
        public const int RESPONSE_KEYBOARD_CLICK_NAME = (0x7000 + 0x0009);
        public const int DESTROY_AGENT = (0x7000 + 0x00FF);
        #endregion

        #region Import message API from user32.dll
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = false, EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);
        #endregion

        public static SendDataToAgent getInstance()
        {
            if (m_instance == null)
                m_instance = new SendDataToAgent();
            return m_instance;
        }

        /// <summary>
        /// As in Receive, the first instance constructed becomes the shared one.
        /// </summary>
        public SendDataToAgent()
        {
            if (m_instance == null)
                m_instance = this;
        }

        #region Get agent handle
        private IntPtr GetAgentHandle()
        {
            // Looked up on every send, so an agent that starts or restarts later is still found.
            return FindWindow(X801_AGENT_CLASS, X801_AGENT_NAME);
        }
        #endregion

        #region send copy data to agent
        public void SendCopyData(int messageID, String strMsg)
        {
            IntPtr hWnd = GetAgentHandle();

            // cbData counts bytes including the terminator: "12" becomes three UTF-16 units, which
            // is 6 bytes.
            Byte[] sarr = System.Text.Encoding.Unicode.GetBytes(strMsg + "\0");
            int len = sarr.Length;

            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)messageID;
            cds.lpData = strMsg;
            cds.cbData = len;

            // SendMessage blocks until the agent's window procedure returns; its result is
            // ignored.
            if (hWnd != IntPtr.Zero)
                SendMessage(hWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
        }
        #endregion
    }
}
