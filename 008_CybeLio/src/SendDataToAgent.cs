/*
 * Sends numbered commands with a text payload to the agent process through WM_COPYDATA. The
 * agent's window is looked up by class and window name on every send, and the message is dropped
 * when no such window exists. The command ID travels in dwData and the text in lpData, which
 * Receive reads on the other side.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using ElteVex;

namespace CybeLio
{
    class SendDataToAgent
    {
        public const string CYBELIO_AGENT_CLASS = "CybeLioAgentClass";
        public const string CYBELIO_AGENT_NAME = "CybeLioAgentName";
        public const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// Command IDs placed in dwData. The request and response codes match the ones Receive
        /// checks for.
        /// </summary>
        public const int GAMING_MODE_ALT_TAB    = 0x7001;
        public const int GAMING_MODE_ALT_F4     = 0x7002;
        public const int GAMING_MODE_WIN        = 0x7003;
        public const int GAMING_MODE_FAN        = 0x7004;

        public const int UPDATE_LAUNCH_INFO = 0x7005;

        public const int REQUEST_KEYBOARD_NAME  = 0x7006; // send request for handshaking, request keyboard device name
        public const int RESPONSE_KEYBOARD_NAME = 0x7008; // receive keyboard device name
        public const int RESPONSE_KEYBOARD_CLICK_NAME = 0x7009; // receive clicked key virtual key code

        public const int DESTROY_AGENT = 0x70FF;

        //自訂的資料傳輸類別
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;
        }

        //用來傳送訊息的函式
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, ref SendDataToAgent.COPYDATASTRUCT lParam);

        //尋找視窗
        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        //允許其他程序的訊息傳入自己的application              
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);

       private static SendDataToAgent m_instance = null;

        /// <summary>
        /// Returns the shared instance, creating it on first use. The constructor also registers
        /// itself when none exists.
        /// </summary>
        public static SendDataToAgent getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new SendDataToAgent();
            }

            return m_instance;
        }

        public SendDataToAgent()
        {
            if (m_instance == null)
                m_instance = this;
        }


        /// <summary>
        /// FindWindow returns IntPtr.Zero when the agent's window is not found.
        /// </summary>
        private IntPtr GetAgentHandle()
        {
            return FindWindow(CYBELIO_AGENT_CLASS, CYBELIO_AGENT_NAME);
        }

        public void SendCopyData(int messageID, string strMsg)
        {
            IntPtr hWin = GetAgentHandle();
            
            // The byte count includes the terminating null in UTF-16. For example, "ab" becomes 3
            // characters, which is 6 bytes.
            byte[] sarr = System.Text.Encoding.Unicode.GetBytes(strMsg + '\0');
            int len = sarr.Length;

            COPYDATASTRUCT cds;
            cds.dwData = new IntPtr(messageID);
            cds.lpData = strMsg;
            cds.cbData = len;

            if (hWin != IntPtr.Zero)
            {
                // SendMessage blocks until the agent's window procedure returns, and its result is
                // ignored.
                SendMessage(hWin, WM_COPYDATA, IntPtr.Zero, ref cds);
            }
        }
    }
}
