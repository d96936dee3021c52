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
            bool flag = false;
            int num = 0;
            // Any nonzero Release value counts as installed; a missing key, missing value or zero
            // returns false.
            if (ReadRegistry(Microsoft.Win32.Registry.LocalMachine, dotnetversionrelpath, dotnetversionrelname, ref num) && (num != 0))
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Returns true only when the value exists and converts to int; on any exception it returns
        /// false and leaves value unchanged.
        /// </summary>
        public static bool ReadRegistry(RegistryKey regRootKey, string regPath, string regKeyString, ref int value)
        {
            bool flag = false;
            RegistryKey key = null;
            try
            {
                key = regRootKey.OpenSubKey(regPath);
                if (key != null)
                {
                    object obj2 = key.GetValue(regKeyString);
                    if (obj2 != null)
                    {
                        // Convert.ToInt32 throws for non-numeric data, which the empty catch turns
                        // into false.
                        value = Convert.ToInt32(obj2);
                        flag = true;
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
            return flag;
        }
    }
}
