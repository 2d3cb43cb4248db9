/*
 * Tests the static Language store: phrase lookup with English fallback, and the language list and
 * flag images from a file built in memory. It also covers refusal of malformed XML, names for
 * every default trend, and loading the shipped XGA.lang while another reader holds it open.
 * Because the store is shared by all tests, Dispose restores the language and reloads the shipped
 * file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DraroNix;
using Xunit;

// Language is global state and the forms want one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelteVel.Tests
{
    public class LanguageTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance per test, so this captures the language in effect before each
        /// test for Dispose to put back.
        /// </summary>
        private readonly string _saved = Language.LanguageString;

        private static string Phrase(string key, string langs)
        {
            return "<item><key>" + key + "</key><value>" + langs + "</value></item>";
        }

        /// <summary>
        /// Builds one MAIN section with BYE in English only and HELLO in English and German. It
        /// adds a German flag made from a 4x3 bitmap in base64.
        /// </summary>
        private static string TwoLanguageFile()
        {
            var ms = new MemoryStream();
            new Bitmap(4, 3).Save(ms, ImageFormat.Bmp);
            return "<LanguageDefinitionFile><Definitions><item><key>MAIN</key><value>"
                + Phrase("BYE", "<item><key>en</key><value>Bye</value></item>")
                + Phrase("HELLO", "<item><key>en</key><value>Hello</value></item><item><key>de</key><value>Hallo</value></item>")
                + "</value></item></Definitions><Flags><Flag><LanguageCode>de</LanguageCode><Country>Germany</Country><ByteImage>"
                + Convert.ToBase64String(ms.ToArray()) + "</ByteImage></Flag></Flags></LanguageDefinitionFile>";
        }

        public void Dispose()
        {
            Language.LanguageString = _saved;
            Language.LoadLanguageFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XGA.lang"));
        }

        [Fact]
        public void TwoLanguagesGivePhrasesFallbackListAndFlags()
        {
            Assert.True(Language.LoadLanguageFileFromString(TwoLanguageFile()));
            Language.LanguageString = "de";
            Assert.Equal("Hallo", Language.Phrase("MAIN", "HELLO"));
            // BYE has no German entry, so the lookup falls back to the English text.
            Assert.Equal("Bye", Language.Phrase("MAIN", "BYE"));
            // The order en, de is that of the file's last phrase, HELLO.
            Assert.Equal(new[] { "en", "de" }, Language.LanguageList);
            // Width 4 shows the decoded flag is the bitmap above; English has no flag entry.
            Assert.Equal(4, FlagList.Instance.getFlagImage("de").Width);
            Assert.Null(FlagList.Instance.getFlagImage("en"));
        }

        [Fact]
        public void BrokenFileIsRefusedAndTheLoadedOneStays()
        {
            Assert.True(Language.LoadLanguageFileFromString(TwoLanguageFile()));
            // Truncated XML is refused, and the phrases of the earlier file remain usable.
            Assert.False(Language.LoadLanguageFileFromString("<LanguageDefinitionFile><Definitions>"));
            Language.LanguageString = "en";
            Assert.Equal("Hello", Language.Phrase("MAIN", "HELLO"));
        }

        [Fact]
        public void ShippedFileNamesEveryDefaultTrend()
        {
            Assert.True(Language.LoadLanguageFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XGA.lang")));
            Language.LanguageString = "en";
            foreach (XGATrend t in TemplateModule.GetDefaultBELLATIXTemplate().Trends)
                Assert.DoesNotContain("LANGUAGERROR", t.Name + t.Description);
        }

        [Fact]
        public void ProgramLoadsItsFileWhileAnotherReaderHoldsIt()
        {
            // Clears the private static field by reflection so the loaded check below can only
            // pass through this load.
            typeof(Language).GetField("_LangDefFile", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            // The open handle permits only other readers, so the load must request read access and
            // allow other readers to succeed.
            using (new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XGA.lang"), FileMode.Open, FileAccess.Read, FileShare.Read))
                MelteVelModule.LoadLanguageFile();
            Assert.True(Language.LanguageIsLoaded());
        }
    }
}
