using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Welronia.Apps.Apq.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
        private const string SavedEmailKey = "saved_email";
        private static readonly string SavedEmailDefault = string.Empty;

        private static ISettings AppSettings
        {
            get { return CrossSettings.Current; }
        }

        public static string SavedEmail
        {
            // Returns an empty string when no email has been saved yet.
            get { return AppSettings.GetValueOrDefault(SavedEmailKey, SavedEmailDefault); }
            // Writes to the device settings store under the same key the getter reads.
            set { AppSettings.AddOrUpdateValue(SavedEmailKey, value); }
        }
    }
}
