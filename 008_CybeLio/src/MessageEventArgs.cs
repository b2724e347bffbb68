/*
 * Carries one raw window message (its code plus wParam and lParam) as event data, so a message
 * hook can hand it to subscribers such as Receive.ReceiveProc.
 */
using System;

namespace CybeLio
{
    // 訊息引數
    public class MessageEventArgs : EventArgs
    {
        private uint m_message;
        private IntPtr m_wParam;
        private IntPtr m_lParam;

        public uint Message // 訊息代碼
        {
            get { return m_message; }
            set { m_message = value; }
        }

        public IntPtr wParam // 訊息wParam
        {
            get { return m_wParam; }
            set { m_wParam = value; }
        }

        public IntPtr lParam // 訊息lParam
        {
            get { return m_lParam; }
            set { m_lParam = value; }
        }

        /// <summary>
        /// Stores the three values unchanged; nothing that wParam or lParam point to is copied.
        /// </summary>
        public MessageEventArgs(uint message, IntPtr wparam, IntPtr lparam) // 建構函式
        {
            Message = message;
            wParam = wparam;
            lParam = lparam;
        }
    }
}
