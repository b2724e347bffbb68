/*
 * Sends numbered text messages to a separate agent process through WM_COPYDATA. The agent window
 * is looked up by its class and title on every send. The message ID goes in dwData and the UTF-16
 * text goes in lpData. If no agent window exists, the call returns without sending anything.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace PRIVALIO
{
    class SendDataToAgent
    {
        public const string PRIVALIO_AGENT_CLASS = "PRIVALIOAgentClass";
        public const string PRIVALIO_AGENT_NAME = "PRIVALIOAgentName";

        //WM_COPYDATA main thread's message
        public const int WM_COPYDATA = 0x004A;
        //Define message type and name
        public const int GAMING_MODE_ALT_TAB = 28673;
        public const int GAMING_MODE_ALT_F4 = 28674;
        public const int GAMING_MODE_WIN = 28675;
        public const int GAMING_MODE_FAN = 28676;

        public const int UPDATE_LAUNCH_INFO = 28677;
        /// <summary>
        /// The RESPONSE IDs have the same values as in Receive, which handles them when they arrive
        /// here.
        /// </summary>
        public const int REQUEST_KEYBOARD_NAME = 28678;
        public const int RESPONSE_KEYBOARD_NAME = 28680;
        public const int RESPONSE_KEYBOARD_CLICK_NAME = 28681;

        public const int DESTROY_AGENT = 28927;


        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Unicode)]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public String lpData;
        }

        static SendDataToAgent m_instance = null;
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


        IntPtr GetAgentHandle()
        {
            return FindWindow(PRIVALIO_AGENT_CLASS, PRIVALIO_AGENT_NAME);
        }

        /// <summary>
        /// Sends strMsg tagged with messageID and blocks, since SendMessage returns only after the
        /// agent's window procedure has handled the message.
        /// </summary>
        public void SendCopyData(int messageID, string strMsg)
        {
            IntPtr hAgentHandle = GetAgentHandle();

            // cbData counts UTF-16 bytes including the terminator: for "65" that is 3 characters
            // times 2, giving 6.
            byte[] sarr = System.Text.Encoding.Unicode.GetBytes(strMsg + '\0');

            int Len = sarr.Length;

            COPYDATASTRUCT cd;
            cd.dwData = (IntPtr)messageID;
            cd.lpData = strMsg;
            cd.cbData = Len;

            // A zero handle means FindWindow found no agent, so nothing is sent and no error is
            // reported.
            if (hAgentHandle != IntPtr.Zero)
                SendMessage(hAgentHandle, WM_COPYDATA, IntPtr.Zero, ref cd);
        }
    }
}
