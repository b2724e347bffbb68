/*
 * user32 calls of the agent: finding a window, sending it WM_COPYDATA (the plug-in's message window
 * CybeLioClass/CybeLioName, 007 Register.cs) and the low-level keyboard hook.
 */
using System;
using System.Runtime.InteropServices;

namespace FlareNORTETIAAgent
{
    static class NativeMethods
    {
        public const uint WM_COPYDATA = 0x004A;
        public const string PLUGIN_CLASS = "CybeLioClass";
        public const string PLUGIN_NAME = "CybeLioName";

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        public static void SendCopyData(string strClass, string strName, int iMsg, string strText)
        {
            IntPtr hWnd = FindWindow(strClass, strName);
            if (hWnd == IntPtr.Zero)
                return;
            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)iMsg;
            cds.lpData = strText;
            cds.cbData = System.Text.Encoding.Default.GetBytes(strText + '\0').Length;
            SendMessage(hWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
        }

        public delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, uint dwThreadId);
        [DllImport("user32.dll")]
        public static extern bool UnhookWindowsHookEx(IntPtr hhk);
        [DllImport("user32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetModuleHandle(string lpModuleName);
    }
}
