/*
 * Works out which target to launch and with what arguments. The constructor reads the OS major
 * version once through GetVersionEx. On version 10 or later, GetLaunchAppPath asks the Windows
 * PackageManager for three store packages in a fixed order and returns a protocol URI for the
 * first one found. Otherwise it falls back to an executable path under Program Files with the /U
 * switch. IsStoreAppPackageInstalled performs each package lookup for the current user and reports
 * the installed major version.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;
using System.Windows;

namespace errmsg
{
    /// <summary>
    /// This is a helper class that enables the code to run in multiple
    /// environments: Before vantage grid, vantage beta, with Win10, without Win10, etc.
    /// </summary>
    internal class ErrorMsgHelper
    {
        private readonly string KBDMGRInstallRelPath = @"Evritra\HOTKEY";
        private readonly string KBDMgrAppName = "kbdmgr.exe";

        private readonly string UserDefinedKeyCmdSwitch = "/U";

        /// <summary>
        /// This is the lowest companion major version that is accepted. A companion package at
        /// version 3 or below is skipped, and the search moves on to the settings package.
        /// </summary>
        private readonly int EvritraCompanionPackageVersion = 4;
        /// <summary>
        /// Set only in the constructor; it decides whether any store package lookup happens at all.
        /// </summary>
        private bool _bIsWin10;

        /// <summary>
        /// Limiting the DLL search to System32 means Kernel32.dll is loaded only from the system
        /// directory and never from the application folder.
        /// </summary>
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [DllImport("Kernel32.dll", EntryPoint = "GetVersionEx")]
        public static extern short GetVersionEx(ref OSVERSIONINFO o);

        public ErrorMsgHelper()
        {
            // Figure out what OS is this:
            OSVERSIONINFO osvi = new OSVERSIONINFO();
            // GetVersionEx reads dwOSVersionInfoSize to know which structure layout it was given,
            // so the size must be set before the call.
            osvi.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFO));
            GetVersionEx(ref osvi);

            _bIsWin10 = osvi.dwMajorVersion >= 10;

        }

        private const string EvritraSettings_InputSectionURI = @"evritra-metro-settings:?section=Input";
        private const string EvritraCompanion_InputSectionURI = @"evritra-companion:PARAM?featureId=D0FF2F49-CA94-4DD7-A30F-D3D950D5E720";
        private const string PackageNameLSForEnterprise      = @"E046963F.EvritraSettingsforEnterprise";
        private const string PackageNameEvritraSettings       = @"EvritraCorporation.EvritraSettings";
        private const string PackageNameEvritraCompanion      = @"E046963F.EvritraCompanion";

        private const string PackagePublisherNameLSForEvritraSettings = "CN=8F32EFB2-B494-4AEC-A27C-4B0736252363";
        private const string PackagePublisherNameEvritraSettings       = "CN=9ED656AF-C1BB-4386-B8E2-B6FCCAA68C19";
        private const string PackagePublisherNameEvritraCompanion      = "CN=8F32EFB2-B494-4AEC-A27C-4B0736252363";

        private const string PackagePublisherIdEvritraSettings = "4642shxvsv8s2";
        private const string PackagePublisherIdEvritraCompanion = "k1h2ywk1493x8";

        /// <summary>
        /// Writes both ref arguments on every path, including the failure path. On a version 10 or
        /// later system, the enterprise settings package is checked first, then the companion at
        /// version 4 or more, then the settings package. The first match gives a URI and an empty
        /// cmdLine. For example, with the companion at major version 3 and no settings package, the
        /// result is the Program Files executable path with "/U".
        /// </summary>
        public bool GetLaunchAppPath(ref string appPath, ref string cmdLine)
        { 
            string strAppPath = string.Empty;
            string strCmdLine = string.Empty;
            bool bRet = true;

            try
            {
                if (_bIsWin10)
                {
                    // Check for LS For Enterprise
                    int appVersion = 0;

                    // The enterprise and companion lookups use the same publisher name but
                    // different package names.
                    if (IsStoreAppPackageInstalled(PackageNameLSForEnterprise, PackagePublisherNameLSForEvritraSettings, out appVersion))
                    {
                        strAppPath = EvritraSettings_InputSectionURI;
                    }
                    else
                    {
                        appVersion = 0;
                        if (IsStoreAppPackageInstalled(PackageNameEvritraCompanion, PackagePublisherNameEvritraCompanion, out appVersion)
                                && appVersion >= EvritraCompanionPackageVersion)
                        {
                            strAppPath = EvritraCompanion_InputSectionURI;
                        }
                        else
                        {
                            // Check for Evritra Settings
                            if (IsStoreAppPackageInstalled(PackageNameEvritraSettings, PackagePublisherNameEvritraSettings, out appVersion))
                            {
                                strAppPath = EvritraSettings_InputSectionURI;
                            }
                        }
                    }
                }

                // Check if kbdmgr is installed on a W7/W8/etc,W10 machines
                if (string.IsNullOrEmpty(strAppPath))
                {
                    // Reached on systems below version 10, or when no package matched. The path is
                    // only built here and the file is not tested for existence.
                    strAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) +
                                                            @"\" + KBDMGRInstallRelPath +
                                                            @"\" + KBDMgrAppName;
                    strCmdLine = UserDefinedKeyCmdSwitch;
                } 
            }
            catch (Exception)
            {
                // Any exception, including one from GetFolderPath, gives empty outputs and false,
                // so the return value is the only way to tell failure from an empty result.
                strAppPath = string.Empty;
                strCmdLine = string.Empty;
                bRet       = false;
            }

            appPath = strAppPath;
            cmdLine = strCmdLine;

            return bRet;
        }

        /// <summary>
        /// Returns true and sets packageVersion to the major version of the first matching package.
        /// Otherwise it returns false with packageVersion left at 0.
        /// </summary>
        private bool IsStoreAppPackageInstalled(string packageName, string publisher, out int packageVersion)
        {
            bool bRet = false;
            packageVersion = 0;

            try
            {
                // Get the user accessible Win10 Store Applications    
                var pacman = new Windows.Management.Deployment.PackageManager();
                // An empty user security id makes FindPackagesForUser search the current user's
                // packages, filtered by package name and publisher.
                var anyPackagesForUser =  pacman.FindPackagesForUser(string.Empty, packageName, publisher); // wont be installed for system     

                // check if app exists in the list
                if (anyPackagesForUser.Count() > 0)
                {
                    // Filters again by exact, case-sensitive name. When several versions are
                    // installed, the first one in PackageManager's enumeration order supplies the
                    // version.
                    var sameNameAndSamePublisherList = anyPackagesForUser.Where(x => x.Id.Name.Equals(packageName)).ToList();
                    var package = sameNameAndSamePublisherList.FirstOrDefault();

                    // Is app installed?
                    if (package != null) {
                        bRet = true;
                        packageVersion = package.Id.Version.Major;
                    }
                }

            }
            catch (Exception)
            {
                // Any failure, for example PackageManager being unavailable, counts as not
                // installed. packageVersion stays 0 because it is set before the try block.
                bRet = false;
            }

            return bRet;
        }
    }
}
