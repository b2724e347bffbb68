using System.Runtime.CompilerServices;

namespace PRIVALIO
{
    /// <summary>
    /// The zone (1-5) of each key in the per-key static map, which Customize_Effect.5 keeps beside the colours.
    /// 007_IxdaDex's MultiStatic (built in 009_DordeLix) has no such field; this gives it one per map until it does.
    /// </summary>
    public static class MultiStaticZones
    {
        private static readonly ConditionalWeakTable<MultiStatic, byte[,]> m_zones = new ConditionalWeakTable<MultiStatic, byte[,]>();

        extension(MultiStatic multiStatic)
        {
            public byte[,] byteZones => m_zones.GetValue(multiStatic, m => new byte[16, 9]);
        }
    }
}
