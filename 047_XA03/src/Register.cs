/*
 * Sets up message receiving. It creates a receiver for the XA03Class class and XA03Name title,
 * routes its WndProc event to a new Receive handler, and lets WM_COPYDATA through the message
 * filter.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;


namespace XA03
{
    class Register
    {
        public const string XA03_CLASS = "XA03Class";
        public const string XA03_NAME = "XA03Name";

        
        public const int WM_COPYDATA = 0x004A;

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);

        private MessageReceiver receiver;
        private Receive msg = null;
        
        public void RegistFormMessage() {
            
            receiver = new MessageReceiver(XA03_CLASS, XA03_NAME);
            msg = new Receive();
            receiver.WndProc += msg.ReceiveProc;
            // Flag 1 adds WM_COPYDATA to the process's allowed messages, so senders at a lower
            // integrity level can still deliver it.
            ChangeWindowMessageFilter(WM_COPYDATA, 1);

        }
    
    }
}
