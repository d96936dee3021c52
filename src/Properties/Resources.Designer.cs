namespace errmsg.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [CompilerGenerated, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static System.Globalization.CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static string Baiying =>
            ResourceManager.GetString("Baiying", resourceCulture);

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => 
                resourceCulture;
            set => 
                resourceCulture = value;
        }

        internal static string Commercial =>
            ResourceManager.GetString("Commercial", resourceCulture);

        internal static string Consumer =>
            ResourceManager.GetString("Consumer", resourceCulture);

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("errmsg.Properties.Resources", typeof(errmsg.Properties.Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static byte[] Resources_ar_SA =>
            ((byte[]) ResourceManager.GetObject("Resources_ar_SA", resourceCulture));

        internal static byte[] Resources_cs_CZ =>
            ((byte[]) ResourceManager.GetObject("Resources_cs_CZ", resourceCulture));

        internal static byte[] Resources_da_DK =>
            ((byte[]) ResourceManager.GetObject("Resources_da_DK", resourceCulture));

        internal static byte[] Resources_de_DE =>
            ((byte[]) ResourceManager.GetObject("Resources_de_DE", resourceCulture));

        internal static byte[] Resources_el_GR =>
            ((byte[]) ResourceManager.GetObject("Resources_el_GR", resourceCulture));

        internal static byte[] Resources_en_US =>
            ((byte[]) ResourceManager.GetObject("Resources_en_US", resourceCulture));

        internal static byte[] Resources_es_ES =>
            ((byte[]) ResourceManager.GetObject("Resources_es_ES", resourceCulture));

        internal static byte[] Resources_fi_FI =>
            ((byte[]) ResourceManager.GetObject("Resources_fi_FI", resourceCulture));

        internal static byte[] Resources_fr_FR =>
            ((byte[]) ResourceManager.GetObject("Resources_fr_FR", resourceCulture));

        internal static byte[] Resources_he_IL =>
            ((byte[]) ResourceManager.GetObject("Resources_he_IL", resourceCulture));

        internal static byte[] Resources_hr_HR =>
            ((byte[]) ResourceManager.GetObject("Resources_hr_HR", resourceCulture));

        internal static byte[] Resources_hu_HU =>
            ((byte[]) ResourceManager.GetObject("Resources_hu_HU", resourceCulture));

        internal static byte[] Resources_id_ID =>
            ((byte[]) ResourceManager.GetObject("Resources_id_ID", resourceCulture));

        internal static byte[] Resources_it_IT =>
            ((byte[]) ResourceManager.GetObject("Resources_it_IT", resourceCulture));

        internal static byte[] Resources_ja_JP =>
            ((byte[]) ResourceManager.GetObject("Resources_ja_JP", resourceCulture));

        internal static byte[] Resources_ko_KR =>
            ((byte[]) ResourceManager.GetObject("Resources_ko_KR", resourceCulture));

        internal static byte[] Resources_nb_NO =>
            ((byte[]) ResourceManager.GetObject("Resources_nb_NO", resourceCulture));

        internal static byte[] Resources_nl_NL =>
            ((byte[]) ResourceManager.GetObject("Resources_nl_NL", resourceCulture));

        internal static byte[] Resources_pl_PL =>
            ((byte[]) ResourceManager.GetObject("Resources_pl_PL", resourceCulture));

        internal static byte[] Resources_pt_BR =>
            ((byte[]) ResourceManager.GetObject("Resources_pt_BR", resourceCulture));

        internal static byte[] Resources_pt_PT =>
            ((byte[]) ResourceManager.GetObject("Resources_pt_PT", resourceCulture));

        internal static byte[] Resources_ro_RO =>
            ((byte[]) ResourceManager.GetObject("Resources_ro_RO", resourceCulture));

        internal static byte[] Resources_ru_RU =>
            ((byte[]) ResourceManager.GetObject("Resources_ru_RU", resourceCulture));

        internal static byte[] Resources_sk_SK =>
            ((byte[]) ResourceManager.GetObject("Resources_sk_SK", resourceCulture));

        internal static byte[] Resources_sl_SI =>
            ((byte[]) ResourceManager.GetObject("Resources_sl_SI", resourceCulture));

        internal static byte[] Resources_sr_Latn_RS =>
            ((byte[]) ResourceManager.GetObject("Resources_sr_Latn_RS", resourceCulture));

        internal static byte[] Resources_sv_SE =>
            ((byte[]) ResourceManager.GetObject("Resources_sv_SE", resourceCulture));

        internal static byte[] Resources_tr_TR =>
            ((byte[]) ResourceManager.GetObject("Resources_tr_TR", resourceCulture));

        internal static byte[] Resources_uk_UA =>
            ((byte[]) ResourceManager.GetObject("Resources_uk_UA", resourceCulture));

        internal static byte[] Resources_zh_CN =>
            ((byte[]) ResourceManager.GetObject("Resources_zh_CN", resourceCulture));

        internal static byte[] Resources_zh_HK =>
            ((byte[]) ResourceManager.GetObject("Resources_zh_HK", resourceCulture));

        internal static byte[] Resources_zh_TW =>
            ((byte[]) ResourceManager.GetObject("Resources_zh_TW", resourceCulture));

        internal static string strclosebuttondesc =>
            ResourceManager.GetString("strclosebuttondesc", resourceCulture);

        internal static string strcontentmismatch =>
            ResourceManager.GetString("strcontentmismatch", resourceCulture);

        internal static string strerrormessagewindowdesc =>
            ResourceManager.GetString("strerrormessagewindowdesc", resourceCulture);

        internal static string strfilenotfounddesc =>
            ResourceManager.GetString("strfilenotfounddesc", resourceCulture);

        internal static string strhashmismatchdesc =>
            ResourceManager.GetString("strhashmismatchdesc", resourceCulture);

        internal static string strsignaturenotfounddesc =>
            ResourceManager.GetString("strsignaturenotfounddesc", resourceCulture);

        internal static string strtitle =>
            ResourceManager.GetString("strtitle", resourceCulture);

        internal static string strtitlekbdmgr =>
            ResourceManager.GetString("strtitlekbdmgr", resourceCulture);

        internal static string strtitlevantage =>
            ResourceManager.GetString("strtitlevantage", resourceCulture);

        internal static string strtrustedinstallermismatch =>
            ResourceManager.GetString("strtrustedinstallermismatch", resourceCulture);

        internal static string strupdatebuttondesc =>
            ResourceManager.GetString("strupdatebuttondesc", resourceCulture);

        internal static string strupdatedesckbdmgr =>
            ResourceManager.GetString("strupdatedesckbdmgr", resourceCulture);

        internal static string strupdatedescription =>
            ResourceManager.GetString("strupdatedescription", resourceCulture);

        internal static string strupdatedescvantage =>
            ResourceManager.GetString("strupdatedescvantage", resourceCulture);
    }
}
