/*
 * Handles WM_COPYDATA messages delivered to this process and, for the keyboard-click message type,
 * toggles the matching key checkbox on the effect customization page. The message text carries a
 * virtual-key code that is compared against each position of a 16 by 8 key grid until an enabled
 * match is found; other message types are ignored.
 */
using System;
using ElteVex;
using System.Runtime.InteropServices;

namespace IxdaDex
{
    class Receive
    {
        /// <summary>
        /// Mirrors the sender's COPYDATASTRUCT: dwData holds the message type and lpData is read as
        /// a null-terminated ANSI string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
             public IntPtr dwData;
             public int cbData;
             [MarshalAs(UnmanagedType.LPStr)]
             public string lpData;
        }   // End Of Struct MyCopyDataStruct

        const int WM_COPYDATA = 74;
        private const int REQUEST_KEYBOARD_NAME = 28678;
        private const int RESPONSE_KEYBOARD_NAME = 28680;
        public const int RESPONSE_KEYBOARD_CLICK_NAME = 28681;

        private static Receive m_instance = null;

        public static Receive getInstance()
        {
            if (m_instance == null)
                m_instance = new Receive();

            return m_instance;
        }

        public Receive()
        {
            if (m_instance == null)
                m_instance = this;
        }

        public void ReceiveProc(object sender, MessageEventArgs msg)
        {
            if (msg.Message == WM_COPYDATA)
            {
                // lParam points to the sender's data, which is valid only while this message is
                // being handled, so it is copied out at once.
                COPYDATASTRUCT cds = (COPYDATASTRUCT)System.Runtime.InteropServices.Marshal.PtrToStructure(msg.lParam, typeof(COPYDATASTRUCT));

                int iMsgType = cds.dwData.ToInt32();
                string strText = cds.lpData.ToString();

                switch ( iMsgType )
                {
                    case RESPONSE_KEYBOARD_CLICK_NAME:        //For Keyboard Click
                        for( int i = 0 ; i < 16 ; i++)
                            for (int j = 0; j < 8; j++)
                            {
                                // The text must be a decimal integer, since Convert.ToInt32 throws
                                // on anything else. A match whose checkbox is disabled does not
                                // stop the scan, so a later enabled position with the same code
                                // can still be toggled.
                                if (Customize.getInstance().ConvertVirtualKeyCode(i, j) == Convert.ToInt32(strText))
                                {
                                    if (Customize_Effect.getInstance().ckKey[i, j].IsEnabled)
                                    {
                                        // Comparing to true treats an unset state as unchecked, so
                                        // it becomes checked.
                                        if (Customize_Effect.getInstance().ckKey[i, j].IsChecked == true)
                                            Customize_Effect.getInstance().ckKey[i, j].IsChecked = false;
                                        else
                                            Customize_Effect.getInstance().ckKey[i, j].IsChecked = true;

                                        return;
                                    }
                                        
                                }
                            }
                        break;
                }
            }
        }
    }
}
