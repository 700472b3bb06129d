/*
 * Exercises resource lookup, XML formatting and URL parsing against the real resources folder on
 * disk. Each file-based test writes its files into that folder and deletes them in finally, so a
 * failed assertion leaves nothing behind. The last test instead depends on one layout file being
 * absent there.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using Xunit;

namespace DalvaLio.Tests
{
    public class LanvenoTests
    {
        const string Lanveno = @"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\";

        [Fact]
        public void ReadTextResource_ZippedWinsOverPlain()
        {
            // Both files share a base name, so the lookup by name has to choose between them, and
            // the assertion pins that the zipped one is read.
            string zipped = Lanveno + "test_both.lanveno_xaml_c";
            string plain = Lanveno + "test_both.lanveno_xaml";
            try
            {
                // The zipped form keeps its markup in a main.xaml entry, the same entry that
                // Texture reads.
                using (ZipArchive zip = ZipFile.Open(zipped, ZipArchiveMode.Create))
                using (StreamWriter writer = new StreamWriter(zip.CreateEntry("main.xaml").Open()))
                {
                    writer.Write("<Grid>zipped</Grid>");
                }
                File.WriteAllText(plain, "<Grid>plain</Grid>");

                Assert.Equal("<Grid>zipped</Grid>", PlatformServices.LANVENO.ReadTextResource("test_both"));
            }
            finally
            {
                File.Delete(zipped);
                File.Delete(plain);
            }
        }

        [Fact]
        public void ReadTextResource_FindsPlainLayout()
        {
            // The file sits in the layout subfolder but is looked up by bare name, which shows
            // that ReadTextResource searches below the resources root.
            string plain = Lanveno + @"layout\test_layout.lanveno_xaml";
            try
            {
                File.WriteAllText(plain, "<Grid>layout</Grid>");

                Assert.Equal("<Grid>layout</Grid>", PlatformServices.LANVENO.ReadTextResource("test_layout"));
            }
            finally
            {
                File.Delete(plain);
            }
        }

        [Fact]
        public void FormatXml_ReindentsAndDropsDeclaration()
        {
            string formatted = PlatformServices.LANVENO.XMLC.FormatXml("<?xml version=\"1.0\"?><a><b>x</b></a>");

            // The declaration is gone, children are indented by four spaces and lines end with
            // Environment.NewLine.
            Assert.Equal("<a>" + Environment.NewLine + "    <b>x</b>" + Environment.NewLine + "</a>", formatted);
            // Mismatched tags must raise XmlException.
            Assert.Throws<XmlException>(() => PlatformServices.LANVENO.XMLC.FormatXml("<a><b></a>"));
        }

        [Fact]
        public void Url_NamesFileByPrfresPath()
        {
            string layout = Lanveno + @"layout\test_url.lanveno_xaml";
            string binary = Lanveno + @"layout\test_url.lanveno_xaml_b";
            string text = Lanveno + @"layout\test_url.lanveno_css";
            try
            {
                File.WriteAllText(layout, "");
                File.WriteAllText(binary, "");
                File.WriteAllText(text, "");

                // Empty << text is the same as new LANVENO_Url(text).
                LANVENO_Url url = LANVENO_Url.Empty << "prfres://layout/test_url.lanveno_xaml";
                Assert.True(url.IsFileValid);
                Assert.Equal(LANVENOResourceType.Layout, url.ResourceType);
                Assert.Equal(LANVENOResourceType.BinaryLayout, new LANVENO_Url("prfres://layout/test_url.lanveno_xaml_b").ResourceType);
                Assert.Equal(LANVENOResourceType.Text, new LANVENO_Url("prfres://layout/test_url.lanveno_css").ResourceType);
                // The left URL names a missing file but is discarded, so the result reflects only
                // the right-hand text.
                Assert.True((new LANVENO_Url("prfres://layout/missing.lanveno_xaml") << "prfres://layout/test_url.lanveno_xaml_b").IsFileValid);
                // A plain path without the prefix names no file, even though that file exists.
                Assert.False(new LANVENO_Url(layout).IsFileValid);
            }
            finally
            {
                File.Delete(layout);
                File.Delete(binary);
                File.Delete(text);
            }
        }

        [Fact]
        public void Url_PatternOfTheWindowIsLayoutAndMissingHere()
        {
            // Passes only while this pattern file is not in the resources folder.
            LANVENO_Url url = LANVENO_Url.Empty << "prfres://layout/lanveno_logo_dot_pattern.lanveno_xml_c";

            Assert.Equal(LANVENOResourceType.Layout, url.ResourceType);
            Assert.False(url.IsFileValid);
        }
    }
}
