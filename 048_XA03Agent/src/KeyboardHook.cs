/*
 * Low-level keyboard hook (WH_KEYBOARD_LL): hands every key press to Agent.KeyDown and swallows it
 * when the agent says so (gaming mode).
 */
using System;
using System.Runtime.InteropServices;

namespace XA03Agent
{
    class KeyboardHook : IDisposable
    {
        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x0100, WM_SYSKEYDOWN = 0x0104;
        private const int LLKHF_ALTDOWN = 0x20;

        private readonly Agent m_agent;
        private readonly NativeMethods.HookProc m_proc; // kept alive for the native callback
        private IntPtr m_hHook;

        public KeyboardHook(Agent agent)
        {
            m_agent = agent;
            m_proc = HookCallback;
            m_hHook = NativeMethods.SetWindowsHookEx(WH_KEYBOARD_LL, m_proc, NativeMethods.GetModuleHandle(null), 0);
        }

        private IntPtr HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            int iMsg = wParam.ToInt32();
            if (nCode >= 0 && (iMsg == WM_KEYDOWN || iMsg == WM_SYSKEYDOWN))
            {
                int iVkCode = Marshal.ReadInt32(lParam);
                int iFlags = Marshal.ReadInt32(lParam, 8);
                if (m_agent.KeyDown(iVkCode, (iFlags & LLKHF_ALTDOWN) != 0))
                    return (IntPtr)1;
            }
            return NativeMethods.CallNextHookEx(m_hHook, nCode, wParam, lParam);
        }

        public void Dispose()
        {
            if (m_hHook != IntPtr.Zero)
                NativeMethods.UnhookWindowsHookEx(m_hHook);
            m_hHook = IntPtr.Zero;
        }
    }
}
