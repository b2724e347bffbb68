namespace X801
{
    /// <summary>The profile and effect ids that the custom-effect page saves under (Customize_Effect.SaveEffectColors, .ButtonClicks, .KeyChecks).</summary>
    public static class ProtocolDefine
    {
        public static int iProfile = 0;
        public static int iEffect = 0;
    }

    /// <summary>Messages to the agent (Interface.ExitCybeLioAgent): Interaface asks it to quit.</summary>
    public enum IPCMessage
    {
        Interaface = SendDataToAgent.DESTROY_AGENT
    }
}
