/*
 * Carries one window message's identifier and its two raw parameters to handlers such as
 * Receive.ReceiveProc, which Register subscribes.
 */
using System;

namespace X801
{
    public class MessageEventArgs : EventArgs
    {
        public uint Message { get; set; }
        public IntPtr wParam { get; set; }
        public IntPtr lParam { get; set; }

        public MessageEventArgs(uint message, IntPtr wparam, IntPtr lparam)
        {
            Message = message;
            wParam = wparam;
            lParam = lparam;
        }
    }
}
