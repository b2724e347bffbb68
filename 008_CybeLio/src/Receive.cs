/*
 * Handles WM_COPYDATA messages sent by the agent process and acts on the command ID carried in
 * dwData. Register subscribes ReceiveProc to the message receiver's WndProc event. For a key-click
 * message, the virtual key code sent as text is matched against the 16 by 8 key grid, and the
 * matching enabled checkbox on the effect page is toggled.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElteVex;

namespace CybeLio
{
    class Receive
    {
        const int WM_COPYDATA = 0x004A;
        const int REQUEST_KEYBOARD_NAME = 0x7006; // receive keyboard device name request
        const int RESPONSE_KEYBOARD_NAME = 0x7008; // receive keyboard device name response
        public const int RESPONSE_KEYBOARD_CLICK_NAME = 0x7009; // receive keyboard device key clicked

        /// <summary>
        /// Sequential layout mirrors the Win32 COPYDATASTRUCT so it can be read from the message's
        /// lParam, with lpData marshalled from a null-terminated UTF-16 string pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;// pointer works like unsigned long
            public int cbData;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;
        }


        private static Receive m_instance = null;

        public static Receive getInstance()
        {
            if (m_instance == null)
                m_instance = new Receive();

            return m_instance;
        }

        /// <summary>
        /// The first Receive constructed becomes the shared instance, so the object built in
        /// Register is the one getInstance returns afterwards.
        /// </summary>
        public Receive()
        {
            if (m_instance == null)
                m_instance = this;
        }

        public void ReceiveProc(object sender, MessageEventArgs msg)
        {
            // WM_COPYDATA to receive agent messages
            if (msg.Message == WM_COPYDATA)
            {
                // lParam points to the sender's COPYDATASTRUCT, which is copied into a managed
                // struct here before any field is read.
                COPYDATASTRUCT wCopyData = (COPYDATASTRUCT)Marshal.PtrToStructure(msg.lParam, typeof(COPYDATASTRUCT));

                // dwData holds the command ID, not a pointer, as set by the agent's sender.
                int iCpyDataDWData = wCopyData.dwData.ToInt32();
                string strCpyDataLPData = (wCopyData.lpData).ToString();
                switch (iCpyDataDWData)
                {
                    // A keyboard-name response is accepted but needs no action here.
                    case RESPONSE_KEYBOARD_NAME:
                        break;
                    case RESPONSE_KEYBOARD_CLICK_NAME: // key clicked event arrived
                        for (int iRowIndex = 0; iRowIndex < 16; iRowIndex++)
                        {
                            for (int iColIndex = 0; iColIndex < 8; iColIndex++)
                            {
                                // lpData must be a decimal number, because Convert.ToInt32 throws
                                // on any other text. Each grid cell's virtual key code is compared
                                // to it.
                                if (Customize.getInstance().ConvertVirtualKeyCode(iRowIndex, iColIndex) == Convert.ToInt32(strCpyDataLPData))
                                {
                                    if (Customize_Effect.getInstance().ckKey[iRowIndex, iColIndex].IsEnabled)
                                    {
                                        if (Customize_Effect.getInstance().ckKey[iRowIndex, iColIndex].IsChecked == true)
                                            Customize_Effect.getInstance().ckKey[iRowIndex, iColIndex].IsChecked = false;
                                        else
                                            Customize_Effect.getInstance().ckKey[iRowIndex, iColIndex].IsChecked = true;
                                        // Stops after the first enabled match, so one click
                                        // toggles at most one checkbox. Matching cells that are
                                        // disabled are skipped, and the scan goes on.
                                        return;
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
