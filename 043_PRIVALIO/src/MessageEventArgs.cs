/*
 * Carries one window message's number and its two raw parameters as event data, so a message
 * source can hand them to handlers such as Receive.ReceiveProc.
 */
using System;

namespace PRIVALIO
{
    public class MessageEventArgs : EventArgs
    {
        private uint m_message;
        public uint Message { get { return m_message; } set { m_message = value; } }

        private IntPtr m_wParam;
        public IntPtr wParam { get { return m_wParam; } set { m_wParam = value; } }

        private IntPtr m_lParam;
        public IntPtr lParam { get { return m_lParam; } set { m_lParam = value; } }

        /// <summary>
        /// Stores the three values as given; the message number and both parameters are not
        /// checked.
        /// </summary>
        public MessageEventArgs(uint message, IntPtr wparam, IntPtr lparam)
        {
               this.Message = message;
               this.wParam = wparam;
               this.lParam = lparam;
        }
    }
}
