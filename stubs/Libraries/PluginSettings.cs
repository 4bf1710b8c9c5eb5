// Stand-in for Xam.Plugins.Settings (Plugin.Settings), which no package registry serves: the
// values live for the life of the process.
using System.Collections.Generic;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    /// <summary>
    /// The app's settings store.
    /// </summary>
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);

        void AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new MemorySettings();

        private class MemorySettings : ISettings
        {
            private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

            public string GetValueOrDefault(string key, string defaultValue)
            {
                string value;
                return _values.TryGetValue(key, out value) ? value : defaultValue;
            }

            public void AddOrUpdateValue(string key, string value)
            {
                _values[key] = value;
            }
        }
    }
}
