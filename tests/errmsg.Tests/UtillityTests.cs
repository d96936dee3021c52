/*
 * Writes a DWORD and a string value under a scratch key in the current user's registry. It checks
 * that Utillity.ReadRegistry returns true and the number only for the DWORD, and it deletes the
 * key in finally even when an assert fails.
 */
using Microsoft.Win32;
using Xunit;

namespace errmsg.Tests
{
    public class UtillityTests
    {
        private const string TestKeyPath = @"Software\errmsg.Tests";

        [Fact]
        public void ReadRegistryReadsOnlyNumericValues()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(TestKeyPath))
            {
                key.SetValue("Release", 528040, RegistryValueKind.DWord);
                key.SetValue("Text", "four", RegistryValueKind.String);
            }
            try
            {
                int value = 0;
                Assert.True(Utillity.ReadRegistry(Registry.CurrentUser, TestKeyPath, "Release", ref value));
                Assert.Equal(528040, value);

                Assert.False(Utillity.ReadRegistry(Registry.CurrentUser, TestKeyPath, "Missing", ref value));
                // A failed read leaves the ref argument unchanged.
                Assert.Equal(528040, value);

                Assert.False(Utillity.ReadRegistry(Registry.CurrentUser, TestKeyPath, "Text", ref value));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(TestKeyPath);
            }
        }
    }
}
