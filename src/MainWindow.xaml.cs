/*
 * Shows an error dialog that lists the files named on the command line, with wording and an icon
 * chosen by error type. The constructor first picks which of three brand names to show. A brand
 * value from a trusted XML file is used only if that brand is installed; otherwise region and
 * installed-package checks decide, and if none fits the process is killed. Text comes from a
 * per-culture embedded resource read through a ResourceReader when the UI culture is in the
 * supported list, and from Properties.Resources otherwise. Colors and sizes follow high-contrast,
 * dark-mode and font-size changes through system event handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Errmsg.Utils;
using Errmsg.Native;
using System.Resources;
using System.Windows;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Windows.Management.Deployment;
using System.Diagnostics;
using System.Xml;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.ComponentModel;
using Evritra.CertificateValidation;
using System.Linq;
using System.Text;

namespace errmsg
{
    /// <summary>
    /// MainWindow.xaml 
    /// </summary>
    public partial class MainWindow : Window
    {
        //dynamic language
        System.Resources.ResourceReader resourceReader = null;
        /// <summary>
        /// Win32 call that writes the user's home region code into the buffer.
        /// GetDynamicDisplayInfo compares the result with "CN" to choose the order of brand checks.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int GetUserDefaultGeoName(StringBuilder geoName, int geoNameCount);
        /// <summary>
        /// Set once in the constructor. When true, every text lookup goes through resourceReader;
        /// when false, each text comes straight from Properties.Resources.
        /// </summary>
        bool bIsResSupported = false;
        /// <summary>
        /// Cached install results for each brand, filled lazily by GetAppInstallState. UNKNOWEN
        /// means the brand has not been queried yet, so each package or registry lookup runs at
        /// most once.
        /// </summary>
        InstallStatus installStateCommercial = InstallStatus.UNKNOWEN;
        InstallStatus installStateConsumer = InstallStatus.UNKNOWEN;
        InstallStatus installStateBaiying = InstallStatus.UNKNOWEN;
        /// <summary>
        /// Captured in the constructor and passed to EnableDarkModeForWindow whenever dark styling
        /// is applied.
        /// </summary>
        private IntPtr ErrorMainWindowHandle;
        /// <summary>
        /// Exact culture names, such as "de-DE", for which an embedded resource blob exists.
        /// InitSupportedUICulture fills the list and IsEmbeddedResAvailable checks against it.
        /// </summary>
        List<string> supportedUICultures = new List<string>();

        public MainWindow()
        {
            // Must run before any named element such as FnErrorMessage or ErrmsgTitle is touched
            // below. InitSupportedUICulture must run before IsEmbeddedResAvailable reads the list.
            InitializeComponent();
            InitSupportedUICulture();
            ErrorMainWindowHandle = new System.Windows.Interop.WindowInteropHelper(this).Handle;

            // An empty result means no brand could be matched. The process is then killed
            // outright, before any window is shown and without running normal shutdown.
            string strDisplayApp = GetDynamicDisplayInfo();
            if (string.IsNullOrEmpty(strDisplayApp))
            {
                Process.GetCurrentProcess().Kill();
                return;
            }

            string displayApp;
            // The comparisons are exact and case-sensitive. GetDynamicDisplayInfo returns only
            // these three names or empty, so the final branch means Consumer.
            if (strDisplayApp == Constants.BAIYING)
                displayApp = errmsg.Properties.Resources.Baiying;
            else if (strDisplayApp == Constants.COMMERCIAL)
                displayApp = errmsg.Properties.Resources.Commercial;
            else
                displayApp = errmsg.Properties.Resources.Consumer;

            // Guards against a brand whose Properties.Resources entry is empty; such a name would
            // leave a blank in every formatted title.
            if (string.IsNullOrEmpty(displayApp))
            {
                Process.GetCurrentProcess().Kill();
                return;
            }
            // The match is exact. For example "en-GB" is not in the list, so an en-GB user gets
            // the Properties.Resources texts rather than a near culture.
            bIsResSupported = IsEmbeddedResAvailable(CultureInfo.CurrentUICulture.Name);
            if (bIsResSupported == true)
            {
                InitResourceReader();
                string resValue = string.Empty;
                // Each lookup is independent. If GetResourceString fails or returns empty, that
                // element keeps the text it was given in XAML. The title, heading and update
                // description take displayApp as their {0} argument.
                if (GetResourceString(Constants.ResIdErrorMessageWindowTitle, out resValue) == true)
                {
                    if (string.IsNullOrEmpty(resValue) == false)
                    {
                        FnErrorMessage.Title = string.Format(resValue, displayApp);
                    }
                }
                resValue = string.Empty;
                if (GetResourceString(Constants.ResIdTitleVantage, out resValue) == true)
                {
                    if (string.IsNullOrEmpty(resValue) == false)
                    {
                        ErrmsgTitle.Text = string.Format(resValue, displayApp);
                    }
                }
                resValue = string.Empty;
                if (GetResourceString(Constants.ResIdUpdateDescVantage, out resValue) == true)
                {
                    if (string.IsNullOrEmpty(resValue) == false)
                    {
                        DescriptionText2.Text = string.Format(resValue, displayApp);
                    }
                }
                resValue = string.Empty;
                if (GetResourceString(Constants.ResIdCloseButtonDesc, out resValue) == true)
                {
                    if (string.IsNullOrEmpty(resValue) == false)
                    {
                        CloseErrorMsg.Content = resValue;
                    }
                }
                resValue = string.Empty;
                if (GetResourceString(Constants.ResIdUpdateButtonDesc, out resValue) == true)
                {
                    if (string.IsNullOrEmpty(resValue) == false)
                    {
                        UpdateErrorMsg.Content = resValue;
                    }
                }
            }
            else
            {
                // Fallback path. The heading and update description are formatted with the brand
                // name; the window title and button captions are used as they are.
                FnErrorMessage.Title = errmsg.Properties.Resources.strerrormessagewindowdesc;
                ErrmsgTitle.Text = string.Format(errmsg.Properties.Resources.strtitlevantage, displayApp);
                DescriptionText2.Text = string.Format(errmsg.Properties.Resources.strupdatedescvantage, displayApp);
                CloseErrorMsg.Content = errmsg.Properties.Resources.strclosebuttondesc;
                UpdateErrorMsg.Content = errmsg.Properties.Resources.strupdatebuttondesc;
            }

            // Command-line parsing waits for Loaded, so the message and file list are filled only
            // after the window's layout exists.
            this.Loaded += MainWindow_Loaded;
            UpdateErrorMsgFontSize();
            // High contrast takes precedence over the dark-mode registry setting. If neither
            // applies, the XAML colors stay unchanged.
            if (SystemParameters.HighContrast)
            {
                SetComponentColor();
            }
            else if (IsDarkModeTheme())
            {
                SystemParameterProperties.SetDarkMode(this, true);
                //enable dark mode
                EnableDarkModeForWindow(ErrorMainWindowHandle);
            }
            // Both subscriptions keep the window in step with later system changes. Dark or light
            // switching comes through UserPreferenceChanged; high contrast and font metrics come
            // through StaticPropertyChanged.
            SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
            SystemParameters.StaticPropertyChanged += new PropertyChangedEventHandler(SystemParameters_StaticPropertyChanged);
        }

        private void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            // Theme switches arrive in the General category. This handler does nothing while high
            // contrast is on, because SystemParameters_StaticPropertyChanged owns the colors in
            // that mode.
            if (e.Category == UserPreferenceCategory.General && !SystemParameters.HighContrast)
            {
                if (IsDarkModeTheme())
                {
                    SystemParameterProperties.SetDarkMode(this, true);
                    //enable dark mode
                    EnableDarkModeForWindow(ErrorMainWindowHandle);
                }
                else
                {
                    // Switching back to light reuses SetComponentColor. That gives the shadow
                    // ControlTextColor, whereas the high-contrast-off path in
                    // SystemParameters_StaticPropertyChanged sets it to mid grey.
                    SystemParameterProperties.SetDarkMode(this, false);
                    SetComponentColor();
                }
            }
        }
        /// <summary>
        /// Paints the named elements with fixed black and white brushes. UpdateErrorMsg is not
        /// restyled here, and the close button's hover colors are handled separately in
        /// CloseErrorMsg_MouseMove and CloseErrorMsg_MouseLeave.
        /// </summary>
        private void EnableDarkModeForWindow(IntPtr hWnd)
        {
            this.WidgetBorder.Background = Brushes.Black;
            this.ErrmsgTitle.Foreground = Brushes.White;
            this.BorderDropShadowColor.Color = SystemColors.ControlTextColor;

            this.DescriptionText.Background = Brushes.Black;
            this.DescriptionText.Foreground = Brushes.White;

            this.Files.Background = Brushes.Black;
            this.Files.Foreground = Brushes.White;

            this.DescriptionText2.Background = Brushes.Black;
            this.DescriptionText2.Foreground = Brushes.White;
            this.CloseErrorMsg.Background = Brushes.Black;
            this.CloseErrorMsg.Foreground = Brushes.White;

            this.CloseErrorMsg.BorderBrush = Brushes.White;
        }
        
        private void UpdateErrorMsgFontSize()
        {
            // The scale is relative to a 12-point message font. For example, a 15-point font gives
            // 1.25: title height 32.5, title width 300, button height 30 × 1.25 = 37.5, window
            // height 370 + 62.5 = 432.5, grid top margin 70.
            double scale = SystemFonts.MessageFontSize / 12d;
            if (scale > 1.0)
            {
                this.ErrmsgTitle.FontSize = Constants.ErrorTitleFontsize * scale;
                this.ErrmsgTitle.Height = 26 * scale;
                this.ErrmsgTitle.Width = 240 * scale;
                this.CloseErrorMsg.Height = 30 * scale;
                this.FnErrorMessage.Height = 370 + 50 * scale;
                // The window's height grows in steps. At scale 1.75 it is 370 + 131.25 = 501.25,
                // and exactly 2.0 gives 520. Anything above 2.0 is pinned to 600, so 2.1 jumps
                // from 527.5 to 600.
                if (scale > 1.5)
                {
                    this.FnErrorMessage.Height = 370 + 75 * scale;
                }
                if (scale > 2.0)
                {
                    this.FnErrorMessage.Height = 600;
                }
                this.ErrorInfoGrid.Margin = new Thickness(27, 56 * scale, 29, 37);
            }
            else
            {
                // Fonts at or below 12 points reset every value to its base size, so shrinking the
                // font after an increase undoes the earlier scaling.
                this.ErrmsgTitle.FontSize = Constants.ErrorTitleFontsize;
                this.ErrmsgTitle.Height = 26;
                this.ErrmsgTitle.Width = 240;
                this.CloseErrorMsg.Height = 30;
                this.FnErrorMessage.Height = 370;
                this.ErrorInfoGrid.Margin = new Thickness(27, 56, 29, 37);
            }
        }

        //dynamic   high contrast theme
        private void SystemParameters_StaticPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // NonClientMetrics changes when the system message font size changes, so the layout is
            // recomputed.
            if (e.PropertyName == "NonClientMetrics")
            {
                UpdateErrorMsgFontSize();
            }

            if (e.PropertyName == "HighContrast")
            {
                if (SystemParameters.HighContrast)
                {
                    SetComponentColor();
                }
                else if (IsDarkModeTheme())
                {
                    SystemParameterProperties.SetDarkMode(this, true);
                    //enable dark mode
                    EnableDarkModeForWindow(ErrorMainWindowHandle);
                }
                else
                {
                    // Restores the light colors when high contrast is turned off outside dark
                    // mode. The drop shadow goes to fixed mid grey rather than a system color.
                    this.WidgetBorder.Background = SystemColors.WindowBrush;
                    this.ErrmsgTitle.Foreground = SystemColors.ControlTextBrush;
                    this.BorderDropShadowColor.Color = Color.FromRgb(0x80, 0x80, 0x80);

                    this.Files.Background = SystemColors.WindowBrush;
                    this.Files.Foreground = SystemColors.ControlTextBrush;

                    this.DescriptionText.Background = SystemColors.WindowBrush;
                    this.DescriptionText.Foreground = SystemColors.ControlTextBrush;

                    this.DescriptionText2.Background = SystemColors.WindowBrush;
                    this.DescriptionText2.Foreground = SystemColors.ControlTextBrush;
                    this.CloseErrorMsg.Background = SystemColors.WindowBrush;
                    this.CloseErrorMsg.Foreground = SystemColors.ControlTextBrush;
                    this.CloseErrorMsg.BorderBrush = SystemColors.ControlTextBrush;

                }
            }
        }

        private static bool IsDarkModeTheme()
        {
            bool bDarkMode = false;
            // Dark mode is read from the current user's personalization key. AppsUseLightTheme
            // equal to 0 means dark. A missing key, or a missing value (defaulting to -1), counts
            // as light.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize");
            if (rk != null)
            {
                int iValue = (int)rk.GetValue("AppsUseLightTheme", -1);
                if (iValue == 0)
                {
                    bDarkMode = true;
                }
                else
                {
                    bDarkMode = false;
                }
                rk.Close();
            }
            return bDarkMode;
        }

        /// <summary>
        /// Used for both high contrast and light mode. System brushes follow the active contrast
        /// theme, so one method serves both. DescriptionText2 is assigned twice with the same
        /// brushes.
        /// </summary>
        private void SetComponentColor()
        {
            this.WidgetBorder.Background = SystemColors.WindowBrush;
            this.ErrmsgTitle.Foreground = SystemColors.ControlTextBrush;
            this.BorderDropShadowColor.Color = SystemColors.ControlTextColor;

            this.DescriptionText.Background = SystemColors.WindowBrush;
            this.DescriptionText.Foreground = SystemColors.ControlTextBrush;

            this.Files.Background = SystemColors.WindowBrush;
            this.Files.Foreground = SystemColors.ControlTextBrush;

            this.DescriptionText2.Background = SystemColors.WindowBrush;
            this.DescriptionText2.Foreground = SystemColors.ControlTextBrush;
            this.DescriptionText2.Background = SystemColors.WindowBrush;
            this.DescriptionText2.Foreground = SystemColors.ControlTextBrush;
            this.CloseErrorMsg.Background = SystemColors.WindowBrush;
            this.CloseErrorMsg.Foreground = SystemColors.ControlTextBrush;

            this.CloseErrorMsg.BorderBrush = SystemColors.ControlTextBrush;
        }

        /// <summary>
        /// Returns true only when the id exists and decodes to a non-empty string; strValue is
        /// empty otherwise. A null resourceReader, a missing id (which throws) or a bad buffer all
        /// end in false.
        /// </summary>
        private bool GetResourceString(string Id, out string strValue)
        {
            bool bFindValue = false;
            strValue = string.Empty;
            try
            {
                if (resourceReader != null)
                {
                    string resType = string.Empty;
                    byte[] resBuffer = null;
                    string resString = string.Empty;
                    // GetResourceData returns the raw serialized bytes. For a string resource they
                    // hold a length-prefixed string, which BinaryReader.ReadString decodes.
                    resourceReader.GetResourceData(Id, out resType, out resBuffer);
                    if (resBuffer != null)
                    {
                        resString = new BinaryReader(new MemoryStream(resBuffer)).ReadString();
                        if (string.IsNullOrEmpty(resString) == false)
                        {
                            strValue = resString;
                            bFindValue = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                bFindValue = false;
            }
            return bFindValue;
        }

        private bool IsEmbeddedResAvailable(string strUICulture)
        {
            // Find returns null when nothing matches, so a non-empty result means the exact
            // culture name is listed. The comparison is ordinal and case-sensitive.
            return !string.IsNullOrEmpty(supportedUICultures.Find(x => { return x.Equals(strUICulture); }));
        }

        private void InitResourceReader()
        {
            string uiCulture = string.Empty;
            try
            {
                uiCulture = CultureInfo.CurrentUICulture.Name;
                // Culture names are turned into resource keys by replacing hyphens. For example
                // "sr-Latn-RS" becomes ResourceIDPrefix + "_sr_Latn_RS".
                uiCulture = uiCulture.Replace("-", "_");
                string resourceID = Constants.ResourceIDPrefix + "_" + uiCulture;
                // If the key is missing, the null buffer makes MemoryStream throw. The empty catch
                // then leaves resourceReader null, so every later GetResourceString call returns
                // false and the XAML texts stay.
                byte[] resourceBuffer = (byte[])errmsg.Properties.Resources.ResourceManager.GetObject(resourceID);
                resourceReader = new System.Resources.ResourceReader(new MemoryStream(resourceBuffer));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Adds 32 culture names. Each one must have a matching embedded blob under the key format
        /// built in InitResourceReader.
        /// </summary>
        private void InitSupportedUICulture()
        {
            supportedUICultures.Add("en-US");
            supportedUICultures.Add("da-DK");
            supportedUICultures.Add("de-DE");
            supportedUICultures.Add("es-ES");
            supportedUICultures.Add("fi-FI");
            supportedUICultures.Add("fr-FR");
            supportedUICultures.Add("it-IT");
            supportedUICultures.Add("ja-JP");
            supportedUICultures.Add("ko-KR");
            supportedUICultures.Add("nb-NO");
            supportedUICultures.Add("nl-NL");
            supportedUICultures.Add("pt-BR");
            supportedUICultures.Add("pt-PT");
            supportedUICultures.Add("sv-SE");
            supportedUICultures.Add("zh-CN");
            supportedUICultures.Add("zh-HK");
            supportedUICultures.Add("zh-TW");
            supportedUICultures.Add("ar-SA");
            supportedUICultures.Add("cs-CZ");
            supportedUICultures.Add("el-GR");
            supportedUICultures.Add("he-IL");
            supportedUICultures.Add("hr-HR");
            supportedUICultures.Add("hu-HU");
            supportedUICultures.Add("pl-PL");
            supportedUICultures.Add("ro-RO");
            supportedUICultures.Add("ru-RU");
            supportedUICultures.Add("sk-SK");
            supportedUICultures.Add("sl-SI");
            supportedUICultures.Add("sr-Latn-RS");
            supportedUICultures.Add("tr-TR");
            supportedUICultures.Add("uk-UA");
            supportedUICultures.Add("id-ID");
        }

        /// <summary>
        /// Runs once the native window exists, which is where IconHelper.RemoveIcon is applied.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            IconHelper.RemoveIcon(this);
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Command-line words stored by App are handed to ErrMsgCmdLineParser. The window
            // closes itself if parsing fails, if FileNames is empty, or if the error type is not
            // one of the five handled here.
            List<string> args = (Application.Current as App).Files;
            ErrMsgCmdLineParser cmdArgsParser = new ErrMsgCmdLineParser();
            if (true == cmdArgsParser.Parse(args))
            {
                // FileNames is passed as a single string, so this checks that it has at least one
                // character.
                if (cmdArgsParser.FileNames.Length > 0)
                {
                    // Icons by type: Information for a missing file, Warning for a hash mismatch,
                    // and Error for signature, installer and content mismatches.
                    if (ErrorMsgType.FileNotFound == cmdArgsParser.Type)
                    {
                        SetFileNotFoundErrorMsg(cmdArgsParser.FileNames);
                    }
                    else if (ErrorMsgType.SignatureMismatch == cmdArgsParser.Type)
                    {
                        SetSignatureMismatchMsg(cmdArgsParser.FileNames);
                    }
                    else if (ErrorMsgType.Md5HashMismatch == cmdArgsParser.Type)
                    {
                        SetHashMismatchMsg(cmdArgsParser.FileNames);
                    }
                    else if (ErrorMsgType.TrustedInstalllerNotFound == cmdArgsParser.Type)
                    {
                        SetTrustedInstallerMismatchMsg(cmdArgsParser.FileNames);
                    }
                    else if (ErrorMsgType.ContentMismatch == cmdArgsParser.Type)
                    {
                        SetContentMismatchMsg(cmdArgsParser.FileNames);
                    }
                    else
                    {
                        Close();
                    }
                }
                else
                {
                    Close();
                }
            }
            else
            {
                Close();
            }
        }

        private void CloseErrorMsg_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Update_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string launchAppPath = string.Empty;
                string launchAppCmdLine = string.Empty;
                ErrorMsgHelper errHelper = new ErrorMsgHelper();
                // Only when ErrorMsgHelper supplies a path is a process started, with arguments if
                // any were returned, and the whole application shut down. Any exception is
                // swallowed and the dialog stays open.
                if (errHelper.GetLaunchAppPath(ref launchAppPath, ref launchAppCmdLine))
                {
                    if (string.IsNullOrEmpty(launchAppCmdLine))
                    {
                        Process.Start(launchAppPath);
                    }
                    else
                    {
                        Process.Start(launchAppPath, launchAppCmdLine);
                    }

                    Application.Current.Shutdown();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The five Set*Msg methods share one pattern: a localized or fallback description, the raw
        /// file list in Files, and a stock system icon converted to a WPF image. In resource mode a
        /// failed lookup keeps the XAML description.
        /// </summary>
        private void SetFileNotFoundErrorMsg(string fileNames)
        {
            if (bIsResSupported)
            {
                string resValue = string.Empty;
                if (GetResourceString(Constants.ResIdFileNotFoundDesc, out resValue) == true)
                {
                    if (string.IsNullOrEmpty(resValue) == false)
                    {
                        DescriptionText.Text = resValue;
                    }
                }
            }
            else
            {
                DescriptionText.Text = errmsg.Properties.Resources.strfilenotfounddesc;
            }
            Files.Text = fileNames;
            Icon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Information.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        private void SetSignatureMismatchMsg(string fileNames)
        {
            if (bIsResSupported)
            {
                string resValue = string.Empty;
                if (GetResourceString(Constants.ResIdSignatureNotFoundDesc, out resValue) == true)
                {
                    if (string.IsNullOrEmpty(resValue) == false)
                    {
                        DescriptionText.Text = resValue;
                    }
                }
            }
            else
            {
                DescriptionText.Text = errmsg.Properties.Resources.strsignaturenotfounddesc;
            }
            Files.Text = fileNames;
            Icon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Error.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        private void SetTrustedInstallerMismatchMsg(string fileNames)
        {
            if (bIsResSupported)
            {
                string resValue = string.Empty;
                if (GetResourceString(Constants.ResIdTrustedInstallerMismatch, out resValue) == true)
                {
                    if (string.IsNullOrEmpty(resValue) == false)
                    {
                        DescriptionText.Text = resValue;
                    }
                }
            }
            else
            {
                DescriptionText.Text = errmsg.Properties.Resources.strtrustedinstallermismatch;
            }
            Files.Text = fileNames;
            Icon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Error.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        private void SetHashMismatchMsg(string fileNames)
        {
            if (bIsResSupported)
            {
                string resValue = string.Empty;
                if (GetResourceString(Constants.ResIdHashMismatch, out resValue) == true)
                {
                    if (string.IsNullOrEmpty(resValue) == false)
                    {
                        DescriptionText.Text = resValue;
                    }
                }
            }
            else
            {
                DescriptionText.Text = errmsg.Properties.Resources.strhashmismatchdesc;
            }
            Files.Text = fileNames;
            Icon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Warning.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        private void SetContentMismatchMsg(string fileNames)
        {
            if (bIsResSupported)
            {
                string resValue = string.Empty;
                if (GetResourceString(Constants.ResIdContentMismatch, out resValue) == true)
                {
                    if (string.IsNullOrEmpty(resValue) == false)
                    {
                        DescriptionText.Text = resValue;
                    }
                }
            }
            else
            {
                DescriptionText.Text = errmsg.Properties.Resources.strcontentmismatch;
            }
            Files.Text = fileNames;
            Icon.Source = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Error.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// Returns true only for a brand whose cached state is YES. The first query for a brand
        /// sets its field to YES or NO, and later calls reuse that value. Any other AppType value
        /// returns false.
        /// </summary>
        private bool GetAppInstallState(AppType emAppType)
        {
            InstallStatus emInstallStatus = InstallStatus.UNKNOWEN;
            PackageManager pm = new PackageManager();

            if (AppType.emCOMMERCIAL == emAppType)
            {
                if (InstallStatus.UNKNOWEN == installStateCommercial)
                {
                    // An empty user SID means the current user. Any package of that family counts
                    // as installed.
                    if (pm.FindPackagesForUser("", Constants.PACKAGE_FAMILYNAME_COMMERCIAL).Count() > 0)
                    {
                        installStateCommercial = InstallStatus.YES;
                    }
                    else
                    {
                        installStateCommercial = InstallStatus.NO;
                    }
                }
                emInstallStatus = installStateCommercial;
            }
            else if (AppType.emCONSUMER == emAppType)
            {
                if (InstallStatus.UNKNOWEN == installStateConsumer)
                {
                    if (pm.FindPackagesForUser("", Constants.PACKAGE_FAMILYNAME_CONSUMER).Count() > 0)
                    {
                        installStateConsumer = InstallStatus.YES;
                    }
                    else
                    {
                        installStateConsumer = InstallStatus.NO;
                    }
                }
                emInstallStatus = installStateConsumer;
            }
            else if (AppType.emBAIYING == emAppType)
            {
                if (InstallStatus.UNKNOWEN == installStateBaiying)
                {
                    if (IsBaiyingInstalled())
                    {
                        installStateBaiying = InstallStatus.YES;
                    }
                    else
                    {
                        installStateBaiying = InstallStatus.NO;
                    }
                }
                emInstallStatus = installStateBaiying;
            }

            return emInstallStatus == InstallStatus.YES;
        }

        private string GetDynamicDisplayInfo()
        {
            // The brand is read from a fixed XML file, and only if the file exists and
            // XMLFileValidator reports TrustStatus.OK.
            string vantageXMLPath = @"C:\windows\EvritraVantage.xml";
            string appType = "";
            PackageManager pm = new PackageManager();

            if (System.IO.File.Exists(vantageXMLPath))
            {
                XMLFileValidator cXmlValidator = new XMLFileValidator();
                if (TrustStatus.OK == cXmlValidator.GetTrustStatus(vantageXMLPath))
                {
                    var cEvritraXmlDocument = new XmlDocument();
                    cEvritraXmlDocument.Load(vantageXMLPath);
                    XmlNode brandNode = cEvritraXmlDocument.SelectSingleNode("//Brand");
                    if (brandNode != null)
                    {
                        appType = brandNode.InnerText;
                    }

                    // A brand from the file is kept only if that brand is installed. An unknown or
                    // missing Brand element clears appType, so the region-based fallback below
                    // runs.
                    switch (appType)
                    {
                        case Constants.COMMERCIAL:
                            if (!GetAppInstallState(AppType.emCOMMERCIAL))
                            {
                                appType = string.Empty;
                            }
                            break;
                        case Constants.CONSUMER:
                            if (!GetAppInstallState(AppType.emCONSUMER))
                            {
                                appType = string.Empty;
                            }
                            break;
                        case Constants.BAIYING:
                            if (!GetAppInstallState(AppType.emBAIYING))
                            {
                                appType = string.Empty;
                            }
                            break;
                        default:
                            appType = "";
                            break;
                    }

                }
            }

            if (string.IsNullOrEmpty(appType))
            {
                StringBuilder geoName = new StringBuilder(100);
                // The buffer holds 100 characters. An empty result does not equal "CN", so it
                // takes the non-CN branch.
                GetUserDefaultGeoName(geoName, geoName.Capacity);

                // For region CN, an installed BAIYING brand wins, and COMMERCIAL then CONSUMER are
                // checked only if it is absent. Elsewhere the order is COMMERCIAL, CONSUMER, then
                // BAIYING. If nothing is installed, the result stays empty.
                if (geoName.ToString() == "CN")
                {
                    if (!IsBaiyingInstalled())
                    {
                        if (GetAppInstallState(AppType.emCOMMERCIAL))
                        {
                            appType = Constants.COMMERCIAL;
                        }
                        else if (GetAppInstallState(AppType.emCONSUMER))
                        {
                            appType = Constants.CONSUMER;
                        }
                    }
                    else
                    {
                        appType = Constants.BAIYING;
                    }
                }
                else
                {
                    if (GetAppInstallState(AppType.emCOMMERCIAL))
                    {
                        appType = Constants.COMMERCIAL;
                    }
                    else if (GetAppInstallState(AppType.emCONSUMER))
                    {
                        appType = Constants.CONSUMER;
                    }
                    else if (IsBaiyingInstalled())
                    {
                        appType = Constants.BAIYING;
                    }
                }
            }

            return appType;
        }

        private bool IsBaiyingInstalled()
        {
            // The brand counts as installed only if its 32-bit uninstall entry exists under HKLM
            // and has a non-empty InstallLocation. The key is closed on both paths.
            RegistryKey baiyingReg = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{8465B8DC-186B-4A1E-BFE2-AECE1E9BB000}_is1");
            if (baiyingReg != null)
            {
                if (!string.IsNullOrEmpty((string)baiyingReg.GetValue("InstallLocation")))
                {
                    baiyingReg.Close();
                    return true;
                }
                else
                {
                    baiyingReg.Close();
                }
            }
            return false;
        }

        private void UIElement_OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so it is called only on a press.
            if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void CloseErrorMsg_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover styling runs on every mouse move. Outside high contrast the button gets system
            // control and highlight colors, and in dark mode it inverts to white with black text.
            // In high contrast it uses the highlight pair.
            if (SystemParameterProperties.GetHighContrast(CloseErrorMsg) == false)
            {
                this.CloseErrorMsg.Background = SystemColors.ControlBrush;
                this.CloseErrorMsg.BorderBrush = SystemColors.HighlightBrush;
                if (IsDarkModeTheme())
                {
                    this.CloseErrorMsg.Background = Brushes.White;
                    this.CloseErrorMsg.BorderBrush = Brushes.White;
                    this.CloseErrorMsg.Foreground = Brushes.Black;
                }
            }
            else
            {
                this.CloseErrorMsg.Foreground = SystemColors.HighlightTextBrush;
                this.CloseErrorMsg.Background = SystemColors.HighlightBrush;
                this.CloseErrorMsg.BorderBrush = SystemColors.HighlightBrush;
            }
        }

        private void CloseErrorMsg_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the resting colors to match EnableDarkModeForWindow in dark mode. Otherwise
            // it uses the same system brushes as SetComponentColor, which covers both light and
            // high-contrast modes.
            if (SystemParameterProperties.GetHighContrast(CloseErrorMsg) == false && IsDarkModeTheme())
            {
                this.CloseErrorMsg.Background = Brushes.Black;
                this.CloseErrorMsg.BorderBrush = Brushes.White;
                this.CloseErrorMsg.Foreground = Brushes.White;
            }
            else
            {
                this.CloseErrorMsg.Background = SystemColors.WindowBrush;
                this.CloseErrorMsg.BorderBrush = SystemColors.ControlTextBrush;
                this.CloseErrorMsg.Foreground = SystemColors.ControlTextBrush;
            }
        }
    }
}
