/*
 * Handles incoming WM_COPYDATA window messages. ReceiveProc unpacks the COPYDATASTRUCT that lParam
 * points to, takes dwData as a numeric message ID and lpData as the text payload, and switches on
 * the ID.
 */
using System;
using System.Runtime.InteropServices;


namespace XA03
{
    class Receive
    {
        const int WM_COPYDATA = 0x004A;
        
        const int REQUEST_KEYBOARD_NAME = 0x7006;
        const int RESPONSE_KEYBOARD_NAME = 0x7008;
        public const int RESPONSE_KEYBOARD_CLICK_NAME = 0x7009;
        /// <summary>
        /// Mirrors the native layout of the copy-data block; here lpData is marshalled as a
        /// single-byte ANSI string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;    // any value
            public int cbData;       // size of lpData
            [MarshalAs(UnmanagedType.LPStr)]
            public String lpData;    // data buffer
        }

        private static Receive m_instance = null;
        public static Receive getInstance()
        {
            if (m_instance == null) 
            {
                m_instance = new Receive(); 
            }
            return m_instance;
        }

        /// <summary>
        /// The first instance constructed, whether built here or through getInstance, becomes the
        /// shared one that getInstance returns.
        /// </summary>
        public Receive()
        {
            if (m_instance == null)
            {
                m_instance = this;
            }
        }

        public void ReceiveProc(object sender, MessageEventArgs msg)
        {
            // Messages other than WM_COPYDATA are ignored.
            if (msg.Message == Receive.WM_COPYDATA)
            {
                COPYDATASTRUCT cds = (COPYDATASTRUCT)Marshal.PtrToStructure(msg.lParam, typeof(COPYDATASTRUCT));

                int messageID = cds.dwData.ToInt32();             
                string strMsg = cds.lpData.ToString() ;

                switch (messageID)
                {
                    case RESPONSE_KEYBOARD_NAME:
                        break;
                }
            }
            return;
        }

    }
}
