/*
 * Checks every culture resource table in Properties.Resources. The tables are found by reflection
 * as properties whose name starts with the resource ID prefix and an underscore. Each table must
 * hold a non-empty string for every text ID, and the formatted IDs must accept one format
 * argument. The built-in default strings are checked the same way, and the edition name must
 * appear in the formatted title and update texts.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace errmsg.Tests
{
    public class ResourcesTests
    {
        private static readonly string[] FormattedIds =
        {
            Constants.ResIdErrorMessageWindowTitle, Constants.ResIdTitleVantage, Constants.ResIdUpdateDescVantage
        };

        private static readonly string[] PlainIds =
        {
            Constants.ResIdCloseButtonDesc, Constants.ResIdUpdateButtonDesc, Constants.ResIdFileNotFoundDesc,
            Constants.ResIdSignatureNotFoundDesc, Constants.ResIdTrustedInstallerMismatch,
            Constants.ResIdHashMismatch, Constants.ResIdContentMismatch
        };

        [Fact]
        public void EveryCultureTableAndTheBuiltInStringsHoldTheTexts()
        {
            PropertyInfo[] tables = typeof(Properties.Resources)
                .GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.Name.StartsWith(Constants.ResourceIDPrefix + "_"))
                .ToArray();
            // The test fails if a culture table is added or removed without this count being
            // updated.
            Assert.Equal(32, tables.Length);

            foreach (PropertyInfo table in tables)
            {
                var buffer = (byte[])table.GetValue(null);
                Assert.True(buffer != null, table.Name);
                using (var reader = new ResourceReader(new MemoryStream(buffer)))
                {
                    foreach (string id in FormattedIds.Concat(PlainIds))
                    {
                        // A missing ID makes GetResourceData throw, which also fails the test.
                        reader.GetResourceData(id, out _, out byte[] resBuffer);
                        string text = new BinaryReader(new MemoryStream(resBuffer)).ReadString();
                        Assert.False(string.IsNullOrEmpty(text), table.Name + " " + id);
                        if (FormattedIds.Contains(id))
                        {
                            // The result is discarded. string.Format throws FormatException on a
                            // malformed placeholder or an index above zero, and that fails the
                            // test.
                            string.Format(text, Properties.Resources.Consumer);
                        }
                    }
                }
            }

            foreach (string text in new[]
            {
                Properties.Resources.Baiying, Properties.Resources.Commercial, Properties.Resources.Consumer,
                Properties.Resources.strerrormessagewindowdesc, Properties.Resources.strtitlevantage,
                Properties.Resources.strupdatedescvantage, Properties.Resources.strclosebuttondesc,
                Properties.Resources.strupdatebuttondesc, Properties.Resources.strfilenotfounddesc,
                Properties.Resources.strsignaturenotfounddesc, Properties.Resources.strtrustedinstallermismatch,
                Properties.Resources.strhashmismatchdesc, Properties.Resources.strcontentmismatch
            })
            {
                Assert.False(string.IsNullOrEmpty(text));
            }
            string edition = Properties.Resources.Baiying;
            // Passing the edition name as the argument shows that the placeholder really is
            // substituted into the text.
            Assert.Contains(edition, string.Format(Properties.Resources.strtitlevantage, edition));
            Assert.Contains(edition, string.Format(Properties.Resources.strupdatedescvantage, edition));
        }
    }
}
