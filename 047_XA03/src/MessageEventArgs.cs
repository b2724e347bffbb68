/*
 * Carries the three raw values of a window message, its number and its two parameter words, so a
 * handler such as Receive.ReceiveProc can inspect them once the message is raised as an event.
 */
using System;
using System.Windows.Forms;

namespace XA03
{
    public class MessageEventArgs : EventArgs
    {
        private uint _message;
        public uint Message
        {
            get { return _message; }
            set { _message = value; }
        }

        private IntPtr _wParam;
        public IntPtr wParam
        {
            get { return _wParam; }
            set { _wParam = value; }
        }

        private IntPtr _lParam;
        public IntPtr lParam
        {
            get { return _lParam; }
            set { _lParam = value; }
        }

        /// <summary>
        /// Stores the arguments through the property setters without checking them, so a zero
        /// lParam is kept as given.
        /// </summary>
        public MessageEventArgs(uint message, IntPtr wparam, IntPtr lparam)
        {
            Message = message;
            wParam = wparam;
            lParam = lparam;
        }
    }
}
