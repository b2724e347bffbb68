/*
 * Handles WM_COPYDATA messages sent to this program's message window and reacts to keyboard events
 * that another process reports. Register wires ReceiveProc to a MessageReceiver's WndProc event.
 * In each message, dwData carries a message ID and lpData carries a text payload. A click report
 * holds a virtual key code as decimal text. That code is matched against the customisation key
 * grid, and the matching checkbox on the effect page is toggled.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace PRIVALIO
{
    class Receive
    {
        //WM_COPYDATA main thread's message
        const int WM_COPYDATA = 0x004A;
        //Define message type and name
        const int REQUEST_KEYBOARD_NAME = 28678;
        /// <summary>
        /// These IDs have the same values SendDataToAgent uses, so both directions share one
        /// numbering.
        /// </summary>
        const int RESPONSE_KEYBOARD_NAME = 28680;
        public const int RESPONSE_KEYBOARD_CLICK_NAME = 28681;

        static Receive m_instance = null;
        public static Receive getInstance()
        {
            if (m_instance == null)
                m_instance = new Receive();
            return m_instance;
        }

        /// <summary>
        /// The first Receive constructed, such as the one Register creates, becomes the shared
        /// instance that getInstance returns.
        /// </summary>
        public Receive()
        {
            if (m_instance == null)
                m_instance = this; 
        }

        /// <summary>
        /// Mirrors the Win32 COPYDATASTRUCT. lpData is marshalled as a pointer to a UTF-16 string,
        /// so the text is read up to its terminator and cbData is not consulted here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public String lpData;
        }

        public void ReceiveProc(object sender, MessageEventArgs msg)
        {
            if (msg.Message == WM_COPYDATA)
            {
                // lParam points to data that Windows copied for this message and that stays valid
                // only while the handler runs, so it is unpacked at once.
                COPYDATASTRUCT copyData = (COPYDATASTRUCT)Marshal.PtrToStructure(msg.lParam, typeof(COPYDATASTRUCT));
                //Begin to deal with message
                int messageID = copyData.dwData.ToInt32();
                string strMsg = copyData.lpData.ToString();
                switch (messageID)
                {
                    // A name response is accepted but triggers no action.
                    case RESPONSE_KEYBOARD_NAME:
                        {
                            break;
                        }
                    case RESPONSE_KEYBOARD_CLICK_NAME:
                        {
                            // Scans the 16 by 8 key grid column by column. The first enabled key
                            // whose converted code equals the payload is toggled and the handler
                            // returns, so a disabled match is skipped and at most one checkbox
                            // changes per message. Convert.ToInt32 throws on non-numeric text.
                            for (int iColumn = 0; iColumn < 16; iColumn++)
                            {
                                for (int iKey = 0; iKey < 8; iKey++)
                                {
                                    if (Customize.getInstance().ConvertVirtualKeyCode(iColumn, iKey) == Convert.ToInt32(strMsg))
                                    {
                                        if (Customize_Effect.getInstance().ckKey[iColumn, iKey].IsEnabled)
                                        {
                                            if (Customize_Effect.getInstance().ckKey[iColumn, iKey].IsChecked == true)
                                                Customize_Effect.getInstance().ckKey[iColumn, iKey].IsChecked = false;
                                            else
                                                Customize_Effect.getInstance().ckKey[iColumn, iKey].IsChecked = true;

                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
            }
        }
    }
}
