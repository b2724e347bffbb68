/*
 * Sets up this program's receiving end for WM_COPYDATA. It creates the named message window,
 * routes that window's messages to Receive.ReceiveProc, and lets WM_COPYDATA through the message
 * filter.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;



namespace PRIVALIO
{
    class Register
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);

        public const string PRIVALIO_CLASS = "PRIVALIOClass";
        public const string PRIVALIO_NAME = "PRIVALIOName";
        public const int WM_COPYDATA = 0x004A;

        private MessageReceiver receiver;
        private Receive msg;

        public void RegistFormMessage()
        {
            receiver = new MessageReceiver(PRIVALIO_CLASS, PRIVALIO_NAME);
            msg = new Receive();
            receiver.WndProc += msg.ReceiveProc;
            // Flag 1 adds WM_COPYDATA to the process's allowed list, so copies sent from a process
            // at a lower integrity level are not dropped.
            ChangeWindowMessageFilter(0x004A, 1);
        }
    }
}
