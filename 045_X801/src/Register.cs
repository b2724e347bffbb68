/*
 * Sets up the window that receives messages from other processes. It creates a MessageReceiver
 * under the X801 class and window name, routes its WndProc event to a new Receive, and lets
 * WM_COPYDATA pass the message filter.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace X801
{
    class Register
    {
        #region Regist constant and variable
        public const string X801_CLASS = @"X801Class";
        public const string X801_NAME = @"X801Name";
        public const int WM_COPYDATA = 0x4A;
        MessageReceiver receiver;
        Receive msg;
        #endregion
        #region Import message API from user32.dll
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);
        #endregion
        #region Windows Function
        public void RegistFormMessage()
        {
            receiver = new MessageReceiver(X801_CLASS, X801_NAME);
            msg = new Receive();
            receiver.WndProc += new EventHandler<MessageEventArgs>(msg.ReceiveProc);
            // Flag 1 adds WM_COPYDATA to the process message filter, so senders at a lower
            // integrity level are not blocked by UIPI.
            ChangeWindowMessageFilter(WM_COPYDATA, 1);
        }
        #endregion

    }
}
