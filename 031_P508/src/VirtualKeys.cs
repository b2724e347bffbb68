using System;
using System.Runtime.InteropServices;

namespace P508
{
    public class VirtualKeys
    {
        private static VirtualKeys m_instance = null;

        public VirtualKeys()
        {
            m_instance = this;
        }

        public static VirtualKeys getInstance()
        {
            if (m_instance == null)
                m_instance = new VirtualKeys();

            return m_instance;
        }

        internal class INPUT
        {
            public const Int32 MOUSE = 0;
            public const Int32 KEYBOARD = 1;
            public const Int32 HARDWARE = 2;
        }

        private class KEYBOARDFLAG
        {
            public const Int32 EXTENDEDKEY = 0x0001;
            public const Int32 KEYUP = 0x0002;
            public const Int32 UNICODE = 0x0004;
            public const Int32 SCANCODE = 0x0008;
        }

        private class MOUSEFLAG
        {
            public const Int32 MOVE = 0x0001;
            public const Int32 LEFTDOWN = 0x0002;
            public const Int32 LEFTUP = 0x0004;
            public const Int32 RIGHTDOWN = 0x0008;
            public const Int32 RIGHTUP = 0x0010;
            public const Int32 MIDDLEDOWN = 0x0020;
            public const Int32 MIDDLEUP = 0x0040;
            public const Int32 XDOWN = 0x0080;
            public const Int32 XUP = 0x0100;
            public const Int32 VIRTUALDESK = 0x0400;
            public const Int32 WHEEL = 0x0800;
            public const Int32 ABSOLUTE = 0x8000;
        }

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern UInt32 SendInput(UInt32 nInputs, Input[] pInputs, Int32 cbSize);

        [StructLayout(LayoutKind.Sequential)]
        internal struct Input
        {
            public Int32 type;
            public InputUnion u;
        }

        [StructLayout(LayoutKind.Explicit)]
        internal struct InputUnion
        {
            [FieldOffset(0)]public MOUSEINPUT mi;
            [FieldOffset(0)]public KEYBDINPUT ki;
            [FieldOffset(0)]public HARDWAREINPUT hi;
        }

        internal struct HARDWAREINPUT
        {
            public Int32 uMsg;
            public Int16 wParamL;
            public Int16 wParamH;
        }

        internal struct KEYBDINPUT
        {
            public Int16 wVk;
            public Int16 wScan;
            public Int32 dwFlags;
            public Int32 time;
            public IntPtr dwExtraInfo;
        }

        internal struct MOUSEINPUT
        {
            public Int32 dx;
            public Int32 dy;
            public Int32 mouseData;
            public Int32 dwFlags;
            public Int32 time;
            public IntPtr dwExtraInfo;
        }

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        internal static extern int GetTickCount();

        public void SendKbKeyDown(Int16 key)
        {
            Input[] inputs = new Input[1];
            inputs[0].type = INPUT.KEYBOARD;
            inputs[0].u.ki.wVk = key;
            inputs[0].u.ki.time = GetTickCount();
            SendInput(Convert.ToUInt32(inputs.Length), inputs, Marshal.SizeOf(inputs[0]));
        }

        public void SendKbKeyUp(Int16 key)
        {
            Input[] inputs = new Input[1];
            inputs[0].type = INPUT.KEYBOARD;
            inputs[0].u.ki.wVk = key;
            inputs[0].u.ki.dwFlags = KEYBOARDFLAG.KEYUP;
            inputs[0].u.ki.time = GetTickCount();
            SendInput(Convert.ToUInt32(inputs.Length), inputs, Marshal.SizeOf(inputs[0]));
        }

        public void SendMsKeyDown(Int16 key)
        {
            Input[] inputs = new Input[1];
            inputs[0].type = INPUT.MOUSE;
            inputs[0].u.mi.dx =0;
            inputs[0].u.mi.dy = 0;
            inputs[0].u.mi.dwExtraInfo = IntPtr.Zero;
            inputs[0].u.mi.time = 0;
            inputs[0].u.mi.mouseData = 0;

            if (key == 1)
                inputs[0].u.mi.dwFlags = MOUSEFLAG.LEFTDOWN;
            else if(key == 2)
                inputs[0].u.mi.dwFlags = MOUSEFLAG.RIGHTDOWN;
            else if (key == 3)
                inputs[0].u.mi.dwFlags = MOUSEFLAG.MIDDLEDOWN;
            else if (key == 4)
            {
                inputs[0].u.mi.mouseData = 60;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.WHEEL;
            }
            else if (key == 5)
            {
                inputs[0].u.mi.mouseData = -60;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.WHEEL;
            }
            else if (key == 7)
            {
                inputs[0].u.mi.mouseData = 1;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.XDOWN;
            }
            else if (key == 8)
            {
                inputs[0].u.mi.mouseData = 2;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.XDOWN;
            }            

            SendInput(Convert.ToUInt32(inputs.Length), inputs, Marshal.SizeOf(inputs[0]));
        }

        public void SendMsKeyUp(Int16 key)
        {
            Input[] inputs = new Input[1];
            inputs[0].type = INPUT.MOUSE;
            inputs[0].u.mi = new MOUSEINPUT();
            inputs[0].u.mi.dx = 0;
            inputs[0].u.mi.dy = 0;
            inputs[0].u.mi.dwExtraInfo = IntPtr.Zero;
            inputs[0].u.mi.time = 0;
            inputs[0].u.mi.mouseData = 0;

            if (key == 1)
                inputs[0].u.mi.dwFlags = MOUSEFLAG.LEFTUP;
            else if (key == 2)
                inputs[0].u.mi.dwFlags = MOUSEFLAG.RIGHTUP;
            else if (key == 3)
                inputs[0].u.mi.dwFlags = MOUSEFLAG.MIDDLEUP;
            else if (key == 4)
            {
                inputs[0].u.mi.mouseData = 30;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.WHEEL;
            }
            else if (key == 5)
            {
                inputs[0].u.mi.mouseData = -30;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.WHEEL;
            }
            else if (key == 7)
            {
                inputs[0].u.mi.mouseData = 1;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.XUP;
            }
            else if (key == 8)
            {
                inputs[0].u.mi.mouseData = 2;
                inputs[0].u.mi.dwFlags = MOUSEFLAG.XUP;
            } 

            SendInput(Convert.ToUInt32(inputs.Length), inputs, Marshal.SizeOf(inputs[0]));
        }
    }
}
