using System;
using System.Windows;
using System.Runtime.InteropServices;

namespace ALROVAN
{
    public class VirtualKeys
    {
        [StructLayout(LayoutKind.Sequential)]
        internal struct Input
        {
            public int type;
            public InputUnion u;
        }

        [StructLayout(LayoutKind.Explicit)]
        internal struct InputUnion
        {
            [FieldOffset(0)]
            public MOUSEINPUT mi;
            [FieldOffset(0)]
            public KEYBDINPUT ki;
            [FieldOffset(0)]
            public HARDWAREINPUT hi;
        }

        internal struct KEYBDINPUT
        {
            public short wVk;
            public short wScan;
            public int dwFlags;
            public int time;
            public IntPtr dwExtraInfo;
        }

        internal struct HARDWAREINPUT
        {
            public int uMsg;
            public short wParamL;
            public short wParamH;
        }

        internal struct MOUSEINPUT
        {
            public int dx;
            public int dy;
            public int mouseData;
            public int dwFlags;
            public int time;
            public System.IntPtr dwExtraInfo;
        }

        internal class INPUT
        {
            public const int MOUSE = 0;
            public const int KEYBOARD = 1;
            public const int HARDWARE = 2;
        }

        // dwFlags: Specifies various aspects of mouse motion and button clicks
        private class MOUSEFLAG
        {
            public const int MOVE = 0x0001;
            public const int LEFTDOWN = 0x0002;
            public const int LEFTUP = 0x0004;
            public const int RIGHTDOWN = 0x0008;
            public const int RIGHTUP = 0x0010;
            public const int MIDDLEDOWN = 0x0020;
            public const int MIDDLEUP = 0x0040;
            public const int XDOWN = 0x0080;        //One of the X buttons on the mouse was pressed
            public const int XUP = 0x0100;          //One of the X buttons on the mouse was released
            public const int VIRTUALDESK = 0x0400;
            public const int WHEEL = 0x0800;
            public const int ABSOLUTE = 0x8000;
        }

        // dwFlags: Specifies various aspects of a keystroke.
        private class KEYBOARDFLAG
        {
            public const int EXTENDEDKEY = 0x0001;
            public const int KEYUP = 0x0002;
            public const int UNICODE = 0x0004;
            public const int SCANCODE = 0x0008;
        }

        private static VirtualKeys m_instance = null;

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern uint SendInput(uint nInputs, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] Input[] pInputs, int cbSize);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        internal static extern int GetTickCount();

        public static VirtualKeys getInstance()
        {
            if (m_instance == null)
                m_instance = new VirtualKeys();

            return m_instance;
        }
        public VirtualKeys()
        {
            m_instance = this;
        }

        public void SendKbKeyDown(short key)
        {
            Input[] inputs = new Input[1];
            inputs[0].type = INPUT.KEYBOARD;
            inputs[0].u.ki.wVk = key;
            inputs[0].u.ki.time = GetTickCount();
            SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(inputs[0]));
        }
        public void SendKbKeyUp(short key)
        {
            Input[] inputs = new Input[1];
            inputs[0].type = INPUT.KEYBOARD;
            inputs[0].u.ki.wVk = key;
            inputs[0].u.ki.dwFlags = KEYBOARDFLAG.KEYUP;
            inputs[0].u.ki.time = GetTickCount();
            SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(inputs[0]));
        }
        public void SendMsKeyDown(short key)
        {
            Input[] inputs = new Input[1];
            inputs[0].type = INPUT.MOUSE;
            inputs[0].u.mi.dx = 0;
            inputs[0].u.mi.dy = 0;
            inputs[0].u.mi.dwExtraInfo = System.IntPtr.Zero;
            inputs[0].u.mi.time = 0;
            inputs[0].u.mi.mouseData = 0;

            if (key == (short)MOUSE_MAPPING.M_LEFTCLICK)
                inputs[0].u.mi.dwFlags = MOUSEFLAG.LEFTDOWN;
            else if (key == (short)MOUSE_MAPPING.M_RIGHTCLICK)
                inputs[0].u.mi.dwFlags = MOUSEFLAG.RIGHTDOWN;
            else if (key == (short)MOUSE_MAPPING.M_MIDDLECLICK)
                inputs[0].u.mi.dwFlags = MOUSEFLAG.MIDDLEDOWN;
            else if (key == (short)MOUSE_MAPPING.M_WHEEL_SCROLLUP)
            {
                inputs[0].u.mi.mouseData = 60;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.WHEEL;
            }
            else if (key == (short)MOUSE_MAPPING.M_WHEEL_SCROLLDOWN)
            {
                inputs[0].u.mi.mouseData = -60;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.WHEEL;
            }
            else if (key == (short)MOUSE_MAPPING.M_WHEEL_LEFTTILT)
            {
                inputs[0].u.mi.mouseData = 1;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.XDOWN;
            }
            else if (key == (short)MOUSE_MAPPING.M_WHEEL_RIGHTTILT)
            {
                inputs[0].u.mi.mouseData = 2;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.XDOWN;
            }
            
            SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(inputs[0]));
        }
        public void SendMsKeyUp(short key)
        {
            Input[] inputs = new Input[1];
            inputs[0].type = INPUT.MOUSE;
            inputs[0].u.mi = new MOUSEINPUT();
            inputs[0].u.mi.dx = 0;
            inputs[0].u.mi.dy = 0;
            inputs[0].u.mi.dwExtraInfo = System.IntPtr.Zero;
            inputs[0].u.mi.time = 0;
            inputs[0].u.mi.mouseData = 0;

            if (key == (short)MOUSE_MAPPING.M_LEFTCLICK)
               inputs[0].u.mi.dwFlags = MOUSEFLAG.LEFTUP;
            else if (key == (short)MOUSE_MAPPING.M_RIGHTCLICK)
                inputs[0].u.mi.dwFlags = MOUSEFLAG.RIGHTUP;
            else if (key == (short)MOUSE_MAPPING.M_MIDDLECLICK)
                inputs[0].u.mi.dwFlags = MOUSEFLAG.MIDDLEUP;
            else if (key == (short)MOUSE_MAPPING.M_WHEEL_SCROLLUP)
            {
                inputs[0].u.mi.mouseData = 30;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.WHEEL;
            }
            else if (key == (short)MOUSE_MAPPING.M_WHEEL_SCROLLDOWN)
            {
                inputs[0].u.mi.mouseData = -30;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.WHEEL;
            }
            else if (key == (short)MOUSE_MAPPING.M_WHEEL_LEFTTILT)
            {
                inputs[0].u.mi.mouseData = 1;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.XUP;
            }
            else if (key == (short)MOUSE_MAPPING.M_WHEEL_RIGHTTILT)
            {
                inputs[0].u.mi.mouseData = 2;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.XUP;
            }

			SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(inputs[0]));
        }
    }
}
