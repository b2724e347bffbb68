/*
 * Carries one window message's number, wParam and lParam from a message receiver to its
 * subscribers, such as Receive.ReceiveProc, which reads lParam as a COPYDATASTRUCT pointer when
 * Message is WM_COPYDATA.
 */
using System;

namespace IxdaDex
{
    public class MessageEventArgs : EventArgs
    {
        private uint m_message;
        private IntPtr m_wParam;
        private IntPtr m_lParam;

        public uint Message
        {
            get { return m_message; }
            set { m_message = value; }
        }

        public IntPtr wParam
        {
            get { return m_wParam; }
            set { m_wParam = value; }
        }

        public IntPtr lParam
        {
            get { return m_lParam; }
            set { m_lParam = value; }
        }

        public MessageEventArgs(uint message, IntPtr wparam, IntPtr lparam)
        {
            Message = message;
            wParam = wparam;
            lParam = lparam;
        }
    }
}
