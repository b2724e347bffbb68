using System;
using Xunit;

namespace Tests_ALROVAN
{
    using Define = global::ALROVAN.Define;
    public class ButtonsTests
    {
        [Fact]
        public void Default_NamesEachButtonAsItsDefaultCodeIsShownWhenReadBack()
        {
            // Buttons.LoadDefaultUI names button i MOUSE_NAME[i]; the mouse then gives back MOUSE_KEY_CODE[i]
            // (ResetKeyChange), which CheckMouseOptions names through SOURCE_MOUSE_KEY_CODE and SOURCE_MOUSE_NAME.
            for (int i = 0; i < 9; i++)
                Assert.Equal(Define.KeyTable.SOURCE_MOUSE_NAME[Array.IndexOf(Define.KeyTable.SOURCE_MOUSE_KEY_CODE, Define.KeyTable.MOUSE_KEY_CODE[i])],
                             Define.KeyTable.MOUSE_NAME[i]);
        }
    }
}
