using System.Windows;

namespace Errmsg.Utils
{
    /// <summary>
    /// Attached properties that carry the system look to a window and its elements.
    /// </summary>
    internal static class SystemParameterProperties
    {
        /// <summary>
        /// Set on the window; its child elements inherit the value.
        /// </summary>
        public static readonly DependencyProperty DarkModeProperty = DependencyProperty.RegisterAttached(
            "DarkMode", typeof(bool), typeof(SystemParameterProperties),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static void SetDarkMode(DependencyObject element, bool value)
        {
            element.SetValue(DarkModeProperty, value);
        }

        /// <summary>
        /// The user can switch high contrast while the window is open, so this reads the system's
        /// current setting each time instead of a value stored on the element.
        /// </summary>
        public static bool GetHighContrast(DependencyObject element)
        {
            return SystemParameters.HighContrast;
        }
    }
}
