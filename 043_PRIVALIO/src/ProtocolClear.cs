namespace PRIVALIO
{
    /// <summary>
    /// The two clearing commands the custom-effect page sends before it writes a new group map (TaskCEEvent in
    /// Customize_Effect.GamingPresets.cs), over the keyboard Protocol of 009_DordeLix: ClearStatic writes the per-key
    /// static colour map (0xA8) with every key dark, ClearEffectGroup the group map (0xA0) with every key in no group
    /// (0xFE).
    /// </summary>
    public static class ProtocolClear
    {
        public static bool ClearStatic(this Protocol protocol)
        {
            return protocol.setWritableData(0xA8, new ProtocolInfo());
        }

        public static bool ClearEffectGroup(this Protocol protocol)
        {
            ProtocolInfo protocolInfo = new ProtocolInfo();
            protocolInfo.groupMap.byteEffectIndex = 0;
            for (int i = 0; i < 16; i++)
                for (int j = 0; j < 8; j++)
                    protocolInfo.groupMap.byteSelectEffect[i, j] = 0xFE;
            return protocol.setCEWritableData(0xA0, 0, protocolInfo);
        }
    }
}
