/*
 * The pad's HID protocol over the host's Protocol\Interrupt\InterruptTransfer.dll (GetHidHandle,
 * InterruptTransfer_Write, CreateReadEvent, SetInterruptTransferReadEvent, CloseHidHandle), as the sibling
 * mouse plug-ins use it: 64-byte reports, the device answers each command with its first two bytes.
 *   0x12 0x00  device state, version in bytes 4-6      0x12 0x03  current effect (layout as 0x51 0x28)
 *   0x50 0x01  recover profile defaults                0x50 0x03  save profile to flash
 *   0x51 0x28  effect: [2] area, [3] group, [4] effect, [5] brightness, [6] speed, [7] light pattern,
 *              [8..28] seven colours R,G,B            0x60 0x00/0x01  get/set sync frame ([4])
 * The area byte is 0 for the whole pad, or Define.AREA[zone] for one zone of the custom effect.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace MousePad_DALLATEC
{
    public class Protocol
    {
        private const int TIME_OUT = 3000;
        private const int WAIT_TIME = 10;

        [StructLayout(LayoutKind.Explicit, Size = 20)]
        public struct OVERLAPPED
        {
            [FieldOffset(0)] public UInt32 Internal;
            [FieldOffset(4)] public UInt32 InternalHigh;
            [FieldOffset(8)] public UInt32 Offset;
            [FieldOffset(12)] public UInt32 OffsetHigh;
            [FieldOffset(8)] public IntPtr Pointer;
            [FieldOffset(16)] public IntPtr hEvent;
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string dllToLoad);
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
        private static extern void OutputDebugString(String message);

        private delegate IntPtr GetHidHandleDelegate(int iVid, int iPid, int iUsage, int iUsagePage, ref Byte byteReportId);
        private delegate void CloseHidHandleDelegate(IntPtr hDevice, OVERLAPPED hRead);
        private delegate bool InterruptTransferDelegate_Write(IntPtr hDevice, Byte byteReportId, Byte[] byteOut);
        private delegate OVERLAPPED CreateReadEventDelegate();
        private delegate void SetInterruptTransferReadEventDelegate(IntPtr hDevice, ref OVERLAPPED olRead, [MarshalAs(UnmanagedType.FunctionPtr)] InterruptTransferDelegate_Read_CBfunc CallBackFun);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void InterruptTransferDelegate_Read_CBfunc(IntPtr pByteIn, Int32 nLength);

        private GetHidHandleDelegate m_GetHidHandle;
        private CloseHidHandleDelegate m_CloseHidHandle;
        private InterruptTransferDelegate_Write m_InterruptTransfer_Write;
        private CreateReadEventDelegate m_CreateReadEvent;
        private SetInterruptTransferReadEventDelegate m_SetInterruptTransferReadEvent;
        private InterruptTransferDelegate_Read_CBfunc m_InterruptTransfer_Read_CBfunc;

        private static Protocol m_instance = null;
        private IntPtr m_hDll = IntPtr.Zero;
        private IntPtr m_hDevice = IntPtr.Zero;
        private OVERLAPPED m_olRead;
        private Byte m_byteReportId = 0;
        private Thread m_tdInterruptInCBFunc = null;

        // The answer awaited for the last command (its first two bytes) and the report that came back.
        private volatile bool m_bAnswered = false;
        private Byte[] m_byteAwaited = new Byte[2];
        private Byte[] m_byteIn = new Byte[Define.PACKET_LENGTH];

        public bool bUpdating = false;

        public static Protocol getInstance()
        {
            if (m_instance == null) m_instance = new Protocol();
            return m_instance;
        }

        public bool LoadDll()
        {
            if (m_GetHidHandle == null)
            {
                string strMainFrameDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                m_hDll = LoadLibrary(strMainFrameDir + "\\Protocol\\Interrupt\\InterruptTransfer.dll");
                if (m_hDll == IntPtr.Zero)
                    return false;
                m_GetHidHandle = GetFunction<GetHidHandleDelegate>("GetHidHandle");
                m_InterruptTransfer_Write = GetFunction<InterruptTransferDelegate_Write>("InterruptTransfer_Write");
                m_CreateReadEvent = GetFunction<CreateReadEventDelegate>("CreateReadEvent");
                m_CloseHidHandle = GetFunction<CloseHidHandleDelegate>("CloseHidHandle");
                m_SetInterruptTransferReadEvent = GetFunction<SetInterruptTransferReadEventDelegate>("SetInterruptTransferReadEvent");
            }
            return GetHandle(Define.VID, Define.PID, Define.USAGE, Define.USAGEPAGE);
        }

        private T GetFunction<T>(string strName) where T : class
        {
            return Marshal.GetDelegateForFunctionPointer(GetProcAddress(m_hDll, strName), typeof(T)) as T;
        }

        public bool GetHandle(int iVid, int iPid, int iUsage, int iUsagePage)
        {
            if (m_GetHidHandle == null)
                return false;
            if (m_hDevice != IntPtr.Zero)
            {
                m_CloseHidHandle(m_hDevice, m_olRead);
                m_hDevice = IntPtr.Zero;
                if (m_tdInterruptInCBFunc != null)
                {
                    m_tdInterruptInCBFunc.Abort();
                    m_tdInterruptInCBFunc = null;
                }
            }

            m_hDevice = m_GetHidHandle(iVid, iPid, iUsage, iUsagePage, ref m_byteReportId);
            if (m_hDevice == IntPtr.Zero)
                return false;

            m_olRead = m_CreateReadEvent();
            m_InterruptTransfer_Read_CBfunc = new InterruptTransferDelegate_Read_CBfunc(InterruptTransfer_Read_CBFunc);
            m_tdInterruptInCBFunc = new Thread(() => m_SetInterruptTransferReadEvent(m_hDevice, ref m_olRead, m_InterruptTransfer_Read_CBfunc));
            m_tdInterruptInCBFunc.IsBackground = true;
            m_tdInterruptInCBFunc.Start();
            return true;
        }

        private void InterruptTransfer_Read_CBFunc(IntPtr pByteIn, Int32 nLength)
        {
            Byte[] byteIn = new Byte[nLength];
            Marshal.Copy(pByteIn, byteIn, 0, nLength);
            if (nLength >= 2 && byteIn[0] == m_byteAwaited[0] && byteIn[1] == m_byteAwaited[1])
            {
                m_byteIn = byteIn;
                m_bAnswered = true;
            }
        }

        // Writes one command and waits for its answer; null when the device does not answer.
        private Byte[] Command(Byte[] byteOut)
        {
            if (m_InterruptTransfer_Write == null || m_hDevice == IntPtr.Zero)
                return null;
            m_bAnswered = false;
            m_byteAwaited[0] = byteOut[0];
            m_byteAwaited[1] = byteOut[1];
            if (!m_InterruptTransfer_Write(m_hDevice, m_byteReportId, byteOut))
                return null;
            for (int iTime = 0; !m_bAnswered; iTime += WAIT_TIME)
            {
                if (iTime >= TIME_OUT)
                {
                    OutputDebugString("[ELVAVEL BALTEUS][Protocol] no answer to 0x" + byteOut[0].ToString("X2") + " 0x" + byteOut[1].ToString("X2"));
                    return null;
                }
                Thread.Sleep(WAIT_TIME);
            }
            return m_byteIn;
        }

        private static Byte[] Packet(int iCommand, int iSub, int iArg2 = 0, int iArg3 = 0)
        {
            Byte[] byteOut = new Byte[Define.PACKET_LENGTH];
            byteOut[0] = Convert.ToByte(iCommand);
            byteOut[1] = Convert.ToByte(iSub);
            byteOut[2] = Convert.ToByte(iArg2);
            byteOut[3] = Convert.ToByte(iArg3);
            return byteOut;
        }

        public string GetVersion()
        {
            Byte[] byteIn = Command(Packet(0x12, 0x00));
            if (byteIn == null)
                return null;
            return byteIn[6].ToString("X2") + "." + byteIn[5].ToString("X2") + "." + byteIn[4].ToString("X2");
        }

        public int GetFrame()
        {
            Byte[] byteIn = Command(Packet(0x60, 0x00));
            return byteIn == null ? 0 : byteIn[4];
        }

        public bool SetFrame(int iFrame)
        {
            Byte[] byteOut = Packet(0x60, 0x01);
            byteOut[4] = Convert.ToByte(iFrame);
            return Command(byteOut) != null;
        }

        public EffectInfo GetEffectInfo()
        {
            EffectInfo effectInfo = new EffectInfo();
            Byte[] byteIn = Command(Packet(0x12, 0x03));
            if (byteIn == null)
                return effectInfo;
            effectInfo.iEffectIndex = byteIn[4];
            effectInfo.iBrightness = byteIn[5];
            effectInfo.iSpeed = byteIn[6];
            effectInfo.iLightPattern = byteIn[7];
            Buffer.BlockCopy(byteIn, 8, effectInfo.byteSeparateColor, 0, Define.CP_POINT_MAX * 3);
            return effectInfo;
        }

        private bool SetEffect(int iArea, int iGroup, int iEffect, int iBrightness, int iSpeed, int iLightPattern, byte[,] byteColor)
        {
            Byte[] byteOut = Packet(0x51, 0x28, iArea, iGroup);
            byteOut[4] = Convert.ToByte(iEffect);
            byteOut[5] = Convert.ToByte(iBrightness);
            byteOut[6] = Convert.ToByte(iSpeed);
            byteOut[7] = Convert.ToByte(iLightPattern);
            Buffer.BlockCopy(byteColor, 0, byteOut, 8, Define.CP_POINT_MAX * 3);
            return Command(byteOut) != null;
        }

        public bool SetEffctStruct(EffectInfo effectInfo)
        {
            return SetEffect(0, 0, effectInfo.iEffectIndex, effectInfo.iBrightness, effectInfo.iSpeed, effectInfo.iLightPattern, effectInfo.byteSeparateColor);
        }

        // The custom effect: each entry's values to each of its zones, then saved like a basic effect.
        public bool setEffectGroup(DeviceInfo deviceInfo)
        {
            GroupMap groupMap = deviceInfo.groupMap;
            bool bRet = true;
            for (int i = 0; i < groupMap.iEffectTotoalCount; i++)
            {
                EffectModeData data = groupMap.effectModeData[i];
                for (int j = 0; j < data.iAreaCheckedCount; j++)
                {
                    bRet &= SetEffect(Define.AREA[data.iAreaChecked[j]], groupMap.iEffectGroupIndex, data.byteSelectedEffect,
                                      data.iBrightness, data.iSpeed, data.iLightPattern, data.byteSeparateColor);
                }
            }
            return SaveProfile() && bRet;
        }

        public bool SaveProfile()
        {
            return Command(Packet(0x50, Define.SAVE_PROFILE_FLASH)) != null;
        }

        public bool SetEffctDefault()
        {
            return Command(Packet(0x50, Define.RECOVERY_PROFILE)) != null;
        }
    }
}
