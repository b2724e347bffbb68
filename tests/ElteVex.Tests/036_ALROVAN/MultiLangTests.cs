using ALROVAN;
using Xunit;

namespace Tests_ALROVAN
{
    public class MultiLangTests
    {
        [Fact]
        public void LanguageString_ComesFromTheShippedIni_OrIsShownAsGiven()
        {
            // ChangeLanguage(1033) -> the pages' texts; a language without its ini falls back to the given text.
            Assert.Equal("10 mins", global::ALROVAN.MultiLang.getInstance().getLanguageString(0x0409, "10mins"));
            Assert.Equal("SAVE", global::ALROVAN.MultiLang.getInstance().getLanguageString(0x0409, "SAVE"));
            Assert.Equal("10mins", global::ALROVAN.MultiLang.getInstance().getLanguageString(0x0411, "10mins"));
        }
    }
}
