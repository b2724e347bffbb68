using Xunit;

namespace Tests_ZALDENIX
{
    using KeyTable = global::CymeRix.KeyTable;

    public class KeyTableTests
    {
        [Fact]
        public void GamingPresetCells_AreThoseKeys()
        {
            // Customize_Effect.OnCheck ticks ckKey[col,row] where KEY_CODE is a key; ckWASD ticks [1,7] [2,6] [2,7]
            // [1,3]; CheckGamingPreset tests QWER at [1,6], Numbers at [0,6], Fn keys at [5,7], arrows at [10,7].
            int[,] cells = { { 1, 7 }, { 2, 6 }, { 2, 7 }, { 1, 3 }, { 1, 6 }, { 0, 6 }, { 5, 7 }, { 10, 7 } };
            string[] names = { "W", "A", "S", "D", "Q", "1", "F12", "Up Arrow" };
            for (int i = 0; i < names.Length; i++)
            {
                Assert.Equal(names[i], KeyTable.KEY_NAME[cells[i, 0], cells[i, 1]]);
                Assert.NotEqual(0, KeyTable.KEY_CODE[cells[i, 0], cells[i, 1]]);
            }
        }
    }
}
