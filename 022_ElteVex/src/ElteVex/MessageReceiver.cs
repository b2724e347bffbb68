using System;
using System.Runtime.InteropServices;

namespace ElteVex
{
    // A window message as MessageReceiver hands it on (the same class stood in 007, 008, 043, 045 and 047).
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

    // A hidden window of a registered class and title, so that other processes find it with FindWindow(className,
    // windowName) and send it WM_COPYDATA; every message it gets is raised as WndProc, on the creating thread (which
    // must run a message loop, as WPF and Windows Forms do). Used by the host (CysaToClass) and the keyboard plug-ins.
    // It is a top-level window, not a message-only one: FindWindow does not find message-only windows.
    public class MessageReceiver
    {
        public const uint WM_COPYDATA = 0x004A;
        private const uint MSGFLT_ADD = 1;

        private delegate IntPtr WndProcDelegate(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WNDCLASSEX
        {
            public int cbSize;
            public uint style;
            public WndProcDelegate lpfnWndProc;
            public int cbClsExtra;
            public int cbWndExtra;
            public IntPtr hInstance;
            public IntPtr hIcon;
            public IntPtr hCursor;
            public IntPtr hbrBackground;
            public string lpszMenuName;
            public string lpszClassName;
            public IntPtr hIconSm;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern ushort RegisterClassEx(ref WNDCLASSEX lpwcx);
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateWindowEx(int dwExStyle, string lpClassName, string lpWindowName, int dwStyle,
            int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam);
        [DllImport("user32.dll")]
        private static extern IntPtr DefWindowProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(IntPtr hWnd);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr ChangeWindowMessageFilter(uint message, uint dwFlag);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr GetModuleHandle(string lpModuleName);

        private readonly WndProcDelegate m_proc; // kept here so the collector leaves the native callback alive

        public IntPtr Handle { get; private set; }

        public event EventHandler<MessageEventArgs> WndProc;

        public MessageReceiver(string className, string windowName)
        {
            m_proc = Receive;
            WNDCLASSEX wc = new WNDCLASSEX();
            wc.cbSize = Marshal.SizeOf(typeof(WNDCLASSEX));
            wc.lpfnWndProc = m_proc;
            wc.hInstance = GetModuleHandle(null);
            wc.lpszClassName = className;
            RegisterClassEx(ref wc);
            Handle = CreateWindowEx(0, className, windowName, 0, 0, 0, 0, 0, IntPtr.Zero, IntPtr.Zero, wc.hInstance, IntPtr.Zero);
            ChangeWindowMessageFilter(WM_COPYDATA, MSGFLT_ADD);
        }

        private IntPtr Receive(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            EventHandler<MessageEventArgs> handler = WndProc;
            if (handler != null)
                handler(this, new MessageEventArgs(msg, wParam, lParam));
            return DefWindowProc(hWnd, msg, wParam, lParam);
        }

        public void Close()
        {
            if (Handle != IntPtr.Zero)
                DestroyWindow(Handle);
            Handle = IntPtr.Zero;
        }
    }
}
