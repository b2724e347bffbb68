using System;
using System.Threading;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection.Emit;

using PSoC1_USB_Bootloader_Host;
using CyUSB;
using Microsoft.Win32;

using Common;

namespace MG400
{
    #region 鼠标勾子
    public class Hook
    {
    #pragma warning disable
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetModuleHandle(string name);
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(int idHook);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int CallNextHookEx(int idHook, int nCode, int wParam, IntPtr lParam);
    #pragma warning restore

        public const int WM_MOUSEMOVE       = 0x200;//鼠标移动
        public const int WM_LBUTTONDOWN     = 0x201;//按下鼠标左键
        public const int WM_RBUTTONDOWN     = 0x204;//按下鼠标右键
        public const int WM_MBUTTONDOWN     = 0x207;//按下鼠标中键
        public const int WM_LBUTTONUP       = 0x202;//释放鼠标左键
        public const int WM_RBUTTONUP       = 0x205;//释放鼠标右键
        public const int WM_MBUTTONUP       = 0x208;//释放鼠标中键
        public const int WM_LBUTTONDBLCLK   = 0x203;//双击鼠标左键
        public const int WM_RBUTTONDBLCLK   = 0x206;//双击鼠标右键
        public const int WM_MBUTTONDBLCLK   = 0x209;//双击鼠标中键
        public const int WM_MWHEEL          = 0x20A;
        public const int WM_XBUTTONDOWN     = 0x20B;
        public const int WM_HORIZONTALDOWN  = 0x20E;
        public const int WH_MOUSE_LL        = 14;   //mouse hook constant
        public static int hMouseHook        = 0;    //Declare mouse hook handle as int.
        public static string path = string.Empty;

        [StructLayout(LayoutKind.Sequential)]

        public class POINT
        {
            public int x;
            public int y;
        }
        [StructLayout(LayoutKind.Sequential)]
        public class MouseHookStruct
        {
            public POINT pt;
            public int hWnd;
            public int wHitTestCode;
            public int dwExtraInfo;
        }

        private MouseEventHandler OnMouseActivityEvent;//MouseEvent is a delegate.不一定事件一触发就马上执行，它的主要功能是（申请委托）然后和其他方法连接，当触发单机鼠标等动作就会执行给他绑定的方法。
        public delegate int HookProc(int nCode, int wParam, IntPtr lParam);//HookProc is a delegate for the SetWindowsHookEx function in the Windows API.

        public HookProc MouseHookProcedure;                 //Declare MouseHookProcedure as HookProc type.

        private IntPtr m_frmMouseHandle;

        public event MouseEventHandler OnMouseActivity
        {
            add
            {
                MouseEventHandler _old = OnMouseActivityEvent;
                MouseEventHandler _current;
                do
                {
                    _current = _old;
                    MouseEventHandler _new = (MouseEventHandler)Delegate.Combine(_current, value);
                    _old = Interlocked.CompareExchange(ref OnMouseActivityEvent, _new, _current);
                } while (!object.ReferenceEquals(_old, _current));
            }
            remove
            {
                MouseEventHandler _old = OnMouseActivityEvent;
                MouseEventHandler _current;
                do
                {
                    _current = _old;
                    MouseEventHandler _new = (MouseEventHandler)Delegate.Remove(_current, value);
                    _old = Interlocked.CompareExchange(ref OnMouseActivityEvent, _new, _current);
                } while (!object.ReferenceEquals(_old, _current));
            }

        }

        public Hook() { }

        ~Hook()
        {
            Stop();
        }

        /// <summary>
        /// Start.This method is to install the system hook.
        /// </summary>
        public void Start()
        {
            if (hMouseHook == 0)
            {
                MouseHookProcedure = new HookProc(MouseHook);

                if (hMouseHook == 0)
                {
                    hMouseHook = SetWindowsHookEx(WH_MOUSE_LL, MouseHookProcedure, GetModuleHandle(System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName), 0);
                }

                if (hMouseHook == 0)//If SetWindowsHookEx fails.
                {
                    Stop();
                    throw new Exception("SetWindowsHookEx failed.");
                }
            }
        }

        /// <summary>
        /// Stop.This method is to uninstall the system hook.
        /// </summary>
        public void Stop()
        {
            bool retMouse = true;
            if (hMouseHook != 0)
            {
                retMouse = UnhookWindowsHookEx(hMouseHook);
                hMouseHook = 0;
            }

            if (!retMouse)//If UnhookWindowsHookEx fails.
                throw new Exception("UnhookWindowsHookEx failed.");
            
        }

        public IntPtr frmMouseHandle { set => this.m_frmMouseHandle = value; get => m_frmMouseHandle; }

        // 左右鼠标的鼠标事件
        private int MouseHook(int nCode, int wParam, IntPtr lParam)
        {
            MouseHookStruct MyMouseHookStruct = (MouseHookStruct)Marshal.PtrToStructure(lParam, typeof(MouseHookStruct));

            if (nCode >= 0)
            {
                switch (wParam)
                {
                    case WM_RBUTTONDOWN:
                        {
                            return 1;
                        }
                    case WM_RBUTTONUP:
                        {
                            return 1;
                        }
                }
            }
            return 0;
        }
    }
    #endregion
}
