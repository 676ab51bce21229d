/*
 * Checks shared services through their public calls: the settings singleton and its file,
 * localized error messages, thumbnails, the share-listing XML, template lookup with its language
 * fallbacks, and the library's field protection, hashing and address checks. Each fact builds its
 * own input. The facts that touch the settings singleton put back the port or template settings
 * they change, so later facts read the same values. TestEnvironment supplies the settings path and
 * instance.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using Xunit;

namespace Ralvobex.Tests
{
    public class CommonTests
    {
        [Fact]
        public void SettingsFallBackToDefaultsThenRoundTripThroughTheirFile()
        {
            string path = TestEnvironment.SettingsPath;
            ZaprSettings settings = TestEnvironment.Settings();
            // TestEnvironment.Settings() must return the very object that GetInstance gives, so
            // changes made here reach every caller of the singleton, UPnPPort included.
            Assert.Same(settings, ZaprSettings.GetInstance());
            Assert.Equal(0, settings.DeviceID);
            // The port is kept so it can be put back at the end. UPnPPort returns whatever
            // positive PortNumber this instance holds.
            int port = settings.PortNumber;
            Assert.NotEqual("", settings.LocalDBPath);
            Assert.Equal(-1, settings.templateSettings.template.iID);

            settings.PortNumber = 8123;
            settings.SavedUser.UserName = "reader";
            // Serialize writes the singleton to the settings file and Deserialize reads that file
            // back, so the asserts check what was stored on disk.
            settings.Serialize();
            ZaprSettings read = ZaprSettings.Deserialize(path);
            Assert.Equal(8123, read.PortNumber);
            Assert.Equal("reader", read.SavedUser.UserName);
            // Only the port is put back. The saved user name stays "reader", and the file keeps
            // 8123.
            settings.PortNumber = port;
        }

        [Fact]
        public void ErrorMessagesComeFromTheLocalizedTable()
        {
            // Localization is set up before the error table is refreshed. The asserts compare
            // against local.getString, so both must read the same strings.
            local.init(null);
            ErrorMessages.OnLanguageChange();
            ObjectErrorMessage known = ErrorMessages.GetErrorMessage(ErrorMessages.SystemErrID.LocalDBMissing);
            Assert.Equal("Local database missing", known.Title);
            Assert.Contains(Environment.NewLine, known.ErrorText);
            Assert.Equal(ErrorMessages.ZpMessageBoxButtons.YesNo, known.ButtonType);
            Assert.Equal(local.getString("Form", "ErrorMsg_Title_Default"), known.Caption);

            // An id with no entry, 9999, falls back to the default title and text with an OK
            // button.
            ObjectErrorMessage unknown = ErrorMessages.GetErrorMessage(9999);
            Assert.Equal(local.getString("Form", "ErrorMsg_Title_Default"), unknown.Title);
            Assert.Equal(local.getString("Form", "ErrorMsg_Text_Default"), unknown.ErrorText);
            Assert.Equal(ErrorMessages.ZpMessageBoxButtons.OK, unknown.ButtonType);
        }

        [Fact]
        public void ThumbnailIsA128JpegAndConvertsBack()
        {
            // A unique file name keeps repeated or parallel runs from sharing one file.
            string file = Path.Combine(Path.GetTempPath(), "ralvobex-thumb-" + Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap source = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(source)) g.Clear(Color.Red);
                source.Save(file, ImageFormat.Png);
            }
            ThumbNail thumbNail = ThumbNail.GetThumbNailInstance();
            byte[] bytes = thumbNail.GetThumbNailBytes_New(file);
            // The bytes 0xFF 0xD8 open every JPEG stream, so the thumbnail is JPEG even though the
            // source is a PNG.
            Assert.Equal(0xFF, bytes[0]);
            Assert.Equal(0xD8, bytes[1]);
            using (Bitmap back = thumbNail.GetThumbnailFromBytes(bytes))
            {
                // A 400×300 source comes back 128×128, so the thumbnail is square whatever the
                // source shape. The centre colour is checked loosely because JPEG compression
                // shifts colours slightly.
                Assert.Equal(128, back.Width);
                Assert.Equal(128, back.Height);
                Color c = back.GetPixel(64, 64);
                Assert.True(c.R > 200 && c.G < 60 && c.B < 60);
                Assert.NotNull(thumbNail.ConvertBitmapToByteArray(back));
            }
            // A missing file gives null rather than an exception.
            Assert.Null(thumbNail.GetThumbNailBytes_New(file + ".missing"));
            File.Delete(file);
        }

        [Fact]
        public void ShareListingXml()
        {
            XmlShareInfo info = new XmlShareInfo();
            info.xslType = "list";
            info.xslLink = "GETXSLT?viewtemplate.xsl";
            info.account.UserName = "reader";
            info.account.stat.PageView = 12;
            info.page.PageIndex = 1;
            info.page.PageCount = 2;
            XmlCrumb crumb = new XmlCrumb();
            // The ampersands and angle brackets test escaping in toXml. LoadXml would throw on raw
            // markup, and the asserts read back the unescaped text.
            crumb.Name = "Photos & more";
            crumb.Url = "GETF?a&b&c&d&ROOT";
            info.page.arrCrumbs.Add(crumb);
            XmlShareItem item = new XmlShareItem();
            item.FileName = "a.jpg";
            item.Title = "<Holiday>";
            item.Size = 2048;
            info.items.Add(item);
            XmlGroupItem group = new XmlGroupItem();
            group.GroupID = 7;
            group.Name = "Travel";
            group.Selected = true;
            info.groups.Add(group);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(info.toXml());
            // xslLink ends up inside the xml-stylesheet processing instruction.
            Assert.Contains("viewtemplate.xsl", doc.SelectSingleNode("processing-instruction('xml-stylesheet')").Value);
            Assert.Equal("reader", doc.SelectSingleNode("/share/account/@username").Value);
            Assert.Equal("12", doc.SelectSingleNode("/share/account/stat/total/@pageview").Value);
            Assert.Equal("Photos & more", doc.SelectSingleNode("/share/page/crumbs/crumb/@name").Value);
            Assert.Equal("<Holiday>", doc.SelectSingleNode("/share/items/item/title").InnerText);
            Assert.Equal("2048", doc.SelectSingleNode("/share/items/item/@size").Value);
            // Selected = true is written as "1" on the group element keyed by its id.
            Assert.Equal("1", doc.SelectSingleNode("/share/groups/group[@id='7']/@selected").Value);
        }

        [Fact]
        public void TemplatesUseTheDownloadedSetThenItsDefaultLanguageThenTheBuiltIn()
        {
            ZaprSettings settings = TestEnvironment.Settings();
            // The singleton's template settings are swapped out and restored in finally, so other
            // facts keep their original set.
            ClientTemplateSettings saved = settings.templateSettings;
            try
            {
                settings.templateSettings = new ClientTemplateSettings();
                // With a fresh ClientTemplateSettings, the lookup returns the built-in empty
                // template.
                string builtIn = Templates.GetTemplate(GlobalTemplateTags.EmptyTemplate, local.LOCAL_LANG_EMBED_CODE.ToLower());
                Assert.Equal(local.getTemplate(local.TEMPLATE_EMPTY, null), builtIn);

                // An id and language pages make a downloaded set. Its default language, zh-cn, is
                // used when the requested language has no page for a tag.
                settings.templateSettings.template.iID = 3;
                settings.templateSettings.template.sDefaultLanguage = "zh-cn";
                System.Collections.Hashtable en = new System.Collections.Hashtable();
                en[GlobalTemplateTags.EmptyTemplate] = "<p>empty en</p>";
                System.Collections.Hashtable zh = new System.Collections.Hashtable();
                zh[GlobalTemplateTags.EmptyTemplate] = "<p>empty zh</p>";
                zh[GlobalTemplateTags.ErrorTemplate] = "<p>error zh</p>";
                settings.templateSettings.template.pages["en-us"] = en;
                settings.templateSettings.template.pages["zh-cn"] = zh;

                // The embedded language reads the en-US pages.
                Assert.Equal("<p>empty en</p>", Templates.GetTemplate(GlobalTemplateTags.EmptyTemplate, local.LOCAL_LANG_EMBED_CODE.ToLower()));
                // The en pages hold no ErrorTemplate, so the lookup falls back to the set's
                // default language, zh-cn.
                Assert.Equal("<p>error zh</p>", Templates.GetTemplate(GlobalTemplateTags.ErrorTemplate, "en-US"));
                // fr-fr has no pages and neither language holds MainTemplate, so the built-in main
                // template is returned.
                Assert.Equal(local.getTemplate(local.TEMPLATE_MAIN, null), Templates.GetTemplate(GlobalTemplateTags.MainTemplate, "fr-fr"));
            }
            finally
            {
                settings.templateSettings = saved;
            }
        }

        [Fact]
        public void LibraryFieldProtectionHashesAndAddresses()
        {
            // A path with a backslash, a space and a non-ASCII letter must encrypt to text free of
            // all three split characters, and must decrypt back exactly.
            string protectedText = Library.Encrypt("C:\\Shared\\Fotos Ärger");
            Assert.NotEqual("C:\\Shared\\Fotos Ärger", protectedText);
            Assert.Equal(-1, protectedText.IndexOfAny((Library.ColumnSplitCharacter + Library.RecordSplitCharacter + Library.MetaSplitCharacter).ToCharArray()));
            Assert.Equal("C:\\Shared\\Fotos Ärger", Library.Decrypt(protectedText));
            // The "(null)" marker passes through Decrypt unchanged.
            Assert.Equal("(null)", Library.Decrypt("(null)"));

            // The hash comes back as 40 lowercase hex digits.
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", Library.GetSHA1("abc"));
            Assert.True(Library.IsEmailAddress("reader@mail.example"));
            // An address needs text after the @. Both "reader@" and text with no @ are rejected.
            Assert.False(Library.IsEmailAddress("reader@"));
            Assert.False(Library.IsEmailAddress("no address"));
        }
    }
}
