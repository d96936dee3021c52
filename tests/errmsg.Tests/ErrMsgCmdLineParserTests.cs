/*
 * Tests ErrMsgCmdLineParser's switch-to-type mapping and its file-name filter, with a fresh parser
 * for each command line.
 */
using System.Collections.Generic;
using Xunit;

namespace errmsg.Tests
{
    public class ErrMsgCmdLineParserTests
    {
        [Theory]
        [InlineData("/ff", ErrorMsgType.FileNotFound)]
        [InlineData("/sm", ErrorMsgType.SignatureMismatch)]
        [InlineData("/tm", ErrorMsgType.TrustedInstalllerNotFound)]
        [InlineData("/hm", ErrorMsgType.Md5HashMismatch)]
        [InlineData("/cm", ErrorMsgType.ContentMismatch)]
        public void EachSwitchGivesItsTypeAndKeepsValidNames(string cmdSwitch, ErrorMsgType expected)
        {
            var parser = new ErrMsgCmdLineParser();

            Assert.True(parser.Parse(new List<string> { cmdSwitch, "a.dll", "dir/b.dll", "c.dll" }));
            Assert.Equal(expected, parser.Type);
            // Each kept name gets a leading newline, so the two kept names give "\na.dll\nc.dll",
            // and dir/b.dll is left out.
            Assert.Equal("\na.dll\nc.dll", parser.FileNames);
        }

        [Fact]
        public void BadCommandLinesLeaveNothingToShow()
        {
            var parser = new ErrMsgCmdLineParser();
            // A switch with no file name makes Parse return false.
            Assert.False(parser.Parse(new List<string> { "/ff" }));

            parser = new ErrMsgCmdLineParser();
            // Parse can succeed yet keep no names when every name has a directory part.
            Assert.True(parser.Parse(new List<string> { "/ff", "x/a.dll", "y/b.dll" }));
            Assert.Equal(string.Empty, parser.FileNames);

            parser = new ErrMsgCmdLineParser();
            // An unknown switch still parses true, but it leaves type None and no names.
            Assert.True(parser.Parse(new List<string> { "/xx", "a.dll" }));
            Assert.Equal(ErrorMsgType.None, parser.Type);
            Assert.Equal(string.Empty, parser.FileNames);
        }
    }
}
