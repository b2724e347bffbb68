/*
 * Handles WM_COPYDATA messages that reach the application's message window. It unpacks the copied
 * structure and reads the message ID from dwData. For a key-click message it toggles the matching
 * key check box in Customize_Effect. Register creates an instance and wires ReceiveProc to the
 * receiver's WndProc event, and the constructor makes that first instance the shared one.
 */
using System;
using System.Runtime.InteropServices;

namespace X801
{
    class Receive	
    {
        #region Callback API for HCU request
        private const int WM_COPYDATA = 0x4A;

        /// <summary>
        /// IDs use the same 0x7000-based numbering as SendDataToAgent; of these, only
        /// RESPONSE_KEYBOARD_CLICK_NAME triggers any action here.
        /// </summary>
        private const int REQUEST_KEYBOARD_NAME = (0x7000 + 0x0006);
        private const int RESPONSE_KEYBOARD_NAME = (0x7000 + 0x0008);
        public const int RESPONSE_KEYBOARD_CLICK_NAME = (0x7000 + 0x0009);

        /// <summary>
        /// Mirrors the Windows COPYDATASTRUCT layout so Marshal.PtrToStructure can read it; lpData
        /// is marshaled from a pointer to a null-terminated UTF-16 string.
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
        private static Receive m_instance = null;
        public static Receive getInstance()
        {
            if (m_instance == null)
                m_instance = new Receive();
            return m_instance;
        }

        #region Initializing
        /// <summary>
        /// Becomes the shared instance only if none exists yet, so getInstance afterwards returns
        /// the object Register created.
        /// </summary>
        public Receive()
        {
            if (m_instance == null)
                m_instance = this;
        }
        #endregion

        #region Receive & Action
        public void ReceiveProc(object sender, MessageEventArgs msg)
        {
            UInt32 uMsg;
            IntPtr wParam, lParam;

            uMsg = msg.Message;
            wParam = msg.wParam;
            lParam = msg.lParam;

            if (uMsg == WM_COPYDATA)
            {
                // For WM_COPYDATA, lParam points to the sender's structure, which stays valid only
                // while this handler runs.
                COPYDATASTRUCT cds = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));

                // dwData carries the message ID rather than a pointer, so it is narrowed to int.
                int iMessageId = ((int)cds.dwData);
                String strMsg = cds.lpData.ToString();

                switch (iMessageId)
                {
                    case RESPONSE_KEYBOARD_NAME:
                        break;
                    case RESPONSE_KEYBOARD_CLICK_NAME:
                        // Scans the 16 by 8 key grid for the first position whose virtual-key code
                        // equals the number in strMsg; strMsg must be a decimal integer string, or
                        // Convert.ToInt32 throws.
                        for (int i = 0; i < 16; i++)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                if (Customize.getInstance().ConvertVirtualKeyCode(i, j) == Convert.ToInt32(strMsg))
                                {
                                    // A disabled key is left unchanged, but finding it still ends
                                    // the search.
                                    if (Customize_Effect.getInstance().ckKey[i, j].IsEnabled)
                                    {
                                        // Comparing with true means an unset (null) state toggles
                                        // to true, the same as false does.
                                        if (Customize_Effect.getInstance().ckKey[i, j].IsChecked == true)
                                            Customize_Effect.getInstance().ckKey[i, j].IsChecked = false;
                                        else
                                            Customize_Effect.getInstance().ckKey[i, j].IsChecked = true;
                                    }
                                    // Stops at the first match even if another grid position maps
                                    // to the same code.
                                    return;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
    }
}
