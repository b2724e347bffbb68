/*
 * Creates the message window that other processes address by CybeLioClass and CybeLioName, routes
 * its messages to Receive.ReceiveProc, and lets WM_COPYDATA through the window message filter.
 */
using System;
using ElteVex;
using System.Runtime.InteropServices;

namespace IxdaDex
{
    class Register
    {
        public const string CYBELIO_CLASS = "CybeLioClass";
        public const string CYBELIO_NAME = "CybeLioName";
        public const int WM_COPYDATA = 74;
        private MessageReceiver receiver;
        private Receive msg;
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(UInt32 message, UInt32 dwFlag);

        public void RegistFormMessage()
        {
            receiver = new MessageReceiver(CYBELIO_CLASS, CYBELIO_NAME);
            msg = new Receive();
            receiver.WndProc +=new EventHandler<MessageEventArgs>(msg.ReceiveProc);
            // Flag 1 adds WM_COPYDATA to the process filter so senders at a lower integrity level
            // can still deliver it.
            ChangeWindowMessageFilter(WM_COPYDATA, 1);
        }
    }
}
