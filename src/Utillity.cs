/*
 * Detects a full .NET Framework 4.x install by reading the Release value under the local machine
 * registry hive. IsDotNetVersionInstalled delegates to ReadRegistry, which opens the key, converts
 * the value to int and closes the key in finally.
 */
namespace errmsg
{
    using Microsoft.Win32;
    using System;

    internal class Utillity
    {
        private static readonly string dotnetversionrelpath = @"Software\Microsoft\NET Framework Setup\NDP\v4\Full";
        private static readonly string dotnetversionrelname = @"Release";

        public static bool IsDotNetVersionInstalled()
        {
            bool installed = false;
            int release = 0;
            // A value that is present but zero counts as not installed; any nonzero release
            // passes, with no minimum version check.
            if (ReadRegistry(Microsoft.Win32.Registry.LocalMachine, dotnetversionrelpath, dotnetversionrelname, ref release) && (release != 0))
            {
                installed = true;
            }
            return installed;
        }

        /// <summary>
        /// Returns true only when the value exists and converts; otherwise value keeps whatever the
        /// caller passed in.
        /// </summary>
        public static bool ReadRegistry(RegistryKey regRootKey, string regPath, string regKeyString, ref int value)
        {
            bool found = false;
            RegistryKey key = null;
            try
            {
                key = regRootKey.OpenSubKey(regPath);
                if (key != null)
                {
                    object data = key.GetValue(regKeyString);
                    if (data != null)
                    {
                        // A non-numeric value throws here; the empty catch swallows it, so the
                        // method returns false.
                        value = Convert.ToInt32(data);
                        found = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
            return found;
        }
    }
}
