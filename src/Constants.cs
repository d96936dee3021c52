/*
 * Holds fixed values shared across the program: a resource name prefix, a default UI culture,
 * lowercase string keys whose names mark them as resource ids for window text, an integer title
 * font size, three edition names and two package family names. Each field is static, so it is read
 * through the class name and no instance is needed.
 */
namespace errmsg
{
    internal class Constants
    {
        public static readonly string ResourceIDPrefix = "Resources";
        public static readonly string DefaultUICulture = "en-US";
        public static readonly string ResIdErrorMessageWindowTitle = "strerrormessagewindowdesc";

        public static readonly string ResIdTitleKbdMgr = "strtitlekbdmgr";
        public static readonly string ResIdUpdateDescKbdMgr = "strupdatedesckbdmgr";
        public static readonly string ResIdUpdateButtonDesc = "strupdatebuttondesc";
        public static readonly string ResIdCloseButtonDesc = "strclosebuttondesc";
        public static readonly string ResIdFileNotFoundDesc = "strfilenotfounddesc";
        public static readonly string ResIdSignatureNotFoundDesc = "strsignaturenotfounddesc";
        public static readonly string ResIdTrustedInstallerMismatch = "strtrustedinstallermismatch";
        public static readonly string ResIdHashMismatch = "strhashmismatchdesc";
        public static readonly string ResIdContentMismatch = "strcontentmismatch";

        public static readonly string ResIdTitleVantage = "strtitlevantage";
        public static readonly string ResIdUpdateDescVantage = "strupdatedescvantage";
        public static readonly int ErrorTitleFontsize = 16;

        /// <summary>
        /// These edition names are const, so their values are copied into any code compiled against
        /// them. The static readonly fields above are instead read at run time, so changing one of
        /// those takes effect without recompiling the code that uses it.
        /// </summary>
        public const string COMMERCIAL = "Commercial";
        public const string CONSUMER = "Consumer";
        public const string BAIYING = "Baiying";
        /// <summary>
        /// A family name is the package name, an underscore, then the publisher id. These two match
        /// PackageNameLSForEnterprise and PackageNameEvritraCompanion with
        /// PackagePublisherIdEvritraCompanion in ErrorMsgHelper, so change them together.
        /// </summary>
        public const string PACKAGE_FAMILYNAME_COMMERCIAL = "E046963F.EvritraSettingsforEnterprise_k1h2ywk1493x8";
        public const string PACKAGE_FAMILYNAME_CONSUMER = "E046963F.EvritraCompanion_k1h2ywk1493x8";
    }
}
