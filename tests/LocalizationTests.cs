/*
 * Exercises the static localization class local: each test first resets it with init(null), then
 * picks a language and reads strings, images, menu entries and font styles. local keeps
 * process-wide state, so the assembly attribute below turns off parallel test runs for every test
 * class here. No two tests can then switch languages or rebuild resources at the same time.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralvobex.ContentSharing.Localization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ralvobex.Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void EmbeddedLanguageGivesTextsImagesAndMenu()
        {
            local.init(null);
            local.selectLanguage(local.LOCAL_LANG_EMBED_CODE);
            Assert.Equal("File", local.getString("Form", "Main_Menu_File"));
            Assert.NotNull(local.getImage("Button_Add_Cold"));

            // A fresh top-level item receives the language entries. The test expects exactly one
            // entry, for the embedded language, named by its code, labelled with its display name
            // and checked because it was just selected.
            ToolStripMenuItem menu = new ToolStripMenuItem();
            local.initMenu(menu);
            Assert.Single(menu.DropDownItems);
            ToolStripMenuItem item = (ToolStripMenuItem)menu.DropDownItems[0];
            Assert.Equal(local.LOCAL_LANG_EMBED_CODE, item.Name);
            Assert.Equal("English (en-US)", item.Text);
            Assert.True(item.Checked);
        }

        [Fact]
        public void MissingKeyAndUnknownLanguageFallBack()
        {
            local.init(null);
            Assert.Null(local.getString("Form", "No_Such_Key"));
            // An unknown code leaves the current language as en-US, so lookups keep answering in
            // it.
            local.selectLanguage("xx-YY");
            Assert.Equal("en-US", local.getCurrentLanguage());
            Assert.Equal("Exit", local.getString("Form", "Main_Menu_File_Exit"));
        }

        [Fact]
        public void FontStyleIsParsed()
        {
            local.init(null);
            // Styles are looked up by id: "01" is expected to give a bold font measured in points,
            // and an unknown id gives null rather than a default font.
            Font font = local.GetFontStyle("01");
            Assert.Equal("Bold", font.Style.ToString());
            Assert.Equal(GraphicsUnit.Point, font.Unit);
            Assert.Null(local.GetFontStyle("No_Such_Style"));
        }
    }
}
