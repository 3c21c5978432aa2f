/*
 * Looks up item names by item number and index, in English by default and in Japanese once
 * Language is switched. An entry with no text returns a key built from the item number, the index
 * and the language name, such as "7-0-Japanese".
 */
namespace SJ144NewSmartPC.Tests
{
    public class WordsManagementTests
    {
        [Fact]
        public void Word_InEnglishAndJapanese()
        {
            var words = new WordsManagement.WordsManagement();
            Assert.Equal("Display brightness", words.GetMasterItemName(4, 0));
            words.Language = WordsManagement.EnumLanguage.Japanese;
            Assert.Equal("ディスプレイ輝度", words.GetMasterItemName(4, 0));
            // an unknown item shows its key
            Assert.Equal("7-0-Japanese", words.GetMasterItemName(7, 0));
        }
    }
}
