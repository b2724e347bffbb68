using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace ZALDENIX
{
    /// <summary>The pages' device calls: effect, multi-static colours and effect groups, sent through Protocol.</summary>
    public class Interface
    {
        [DllImport("kernel32.dll")]
        public static extern void OutputDebugString(string message);

        private static Interface m_instance = null;
        public static Interface getInstance()
        {
            if (m_instance == null)
                m_instance = new Interface();
            return m_instance;
        }

        public bool setEffect(int iEffectType, EffectModeData[] effectModeData)
        {
            ProtocolInfo protocolInfo = new ProtocolInfo();
            protocolInfo.nChooseCustom = 0;// custom == 0; preset == 1;
            protocolInfo.effectChoose.byteSelectedEffect = effectModeData[0].byteSelectedEffect;
            protocolInfo.effectModeData = effectModeData;
            OutputDebugString("[ZALDENIX][Interface][setEffect] " + iEffectType.ToString());
            bool bSuccess = Protocol.getInstance().setWritableData(44, protocolInfo);
            Thread.Sleep(20);
            bSuccess = Protocol.getInstance().executeProfileFlashCmd(0x55, 0) && bSuccess;
            return bSuccess;
        }

        public bool setEffectGroup(ProtocolInfo protocolInfo)
        {
            bool bSuccess = false;
            protocolInfo.groupMap.byteEffectIndex = 0;
            bSuccess = Protocol.getInstance().setCEWritableData(0xa0, 0, protocolInfo);// 0xff come from customize key

            int iEffectNumber = 0;
            protocolInfo.groupMap.byteEffectIndex = 1;
            protocolInfo.effectModeData = new EffectModeData[4];
            for (int i = 0; i < protocolInfo.groupMap.effectModeData.Length; i++)
            {
                byte[] byteKeyIndex = BitConverter.GetBytes(protocolInfo.groupMap.iEffectGroupIndex);
                Array.Copy(byteKeyIndex, 0, protocolInfo.groupMap.effectModeData[i].byteIndex, 0, 2);// set key index number

                if (iEffectNumber >= 4)
                {
                    Protocol.getInstance().setCEWritableData(0xa0, i, protocolInfo);
                    iEffectNumber = 0;
                    protocolInfo.effectModeData = new EffectModeData[4];
                }

                if (protocolInfo.groupMap.effectModeData[i].byteSelectedEffect == 0)// no effect in this group
                    continue;

                protocolInfo.effectModeData[iEffectNumber] = protocolInfo.groupMap.effectModeData[i];
                iEffectNumber++;

                if (protocolInfo.groupMap.effectModeData[i].byteSelectedEffect == 0x07
                    || protocolInfo.groupMap.effectModeData[i].byteSelectedEffect == 0x04
                    || protocolInfo.groupMap.effectModeData[i].byteSelectedEffect == 0x05)// save key index for rainbow, ripple and dimmedly
                    Protocol.getInstance().setCEWritableData(0x91, iEffectNumber - 1, protocolInfo);
            }
            if (iEffectNumber != 0)
                Protocol.getInstance().setCEWritableData(0xa0, iEffectNumber, protocolInfo);

            bSuccess = Protocol.getInstance().executeProfileFlashCmd(0x55, 0);
            return bSuccess;
        }

        public bool setMultiStatic(ProtocolInfo protocolInfo)
        {
            Protocol.getInstance().setWritableData(0xA8, protocolInfo);
            return Protocol.getInstance().executeProfileFlashCmd(0x55, 0);
        }
    }
}
