/*
 * user32 calls of the agent: finding a window, sending it WM_COPYDATA (the plug-in's message window
 * XA03Class/XA03Name, 047 Register.cs, which reads lpData as an ANSI string) and the low-level keyboard hook.
 * The plug-in's SendDataToAgent sends its text as UTF-16 (Program reads it so).
 */
using System;
using System.Runtime.InteropServices;

namespace XA03Agent
{
    static class NativeMethods
    {
        public const uint WM_COPYDATA = 0x004A;
        public const string PLUGIN_CLASS = "XA03Class";
        public const string PLUGIN_NAME = "XA03Name";

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        public static void SendCopyData(string strClass, string strName, int iMsg, string strText)
        {
            IntPtr hWnd = FindWindow(strClass, strName);
            if (hWnd == IntPtr.Zero)
                return;
            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)iMsg;
            cds.cbData = strText.Length + 1;
            cds.lpData = Marshal.StringToHGlobalAnsi(strText);
            SendMessage(hWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
            Marshal.FreeHGlobal(cds.lpData);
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
