// Replacement of Xam.Plugins.Settings (not served here): the values live in a JSON file that
// keeps them across runs; the host sets its place through CrossSettings.FilePath.
using System.Globalization;
using System.Text.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue);
        bool AddOrUpdateValue<T>(string key, T value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        private static FileSettings _current;

        public static string FilePath { get; set; } = Path.Combine(AppContext.BaseDirectory, "settings.json");

        public static ISettings Current
        {
            get
            {
                var current = _current;
                // Changing FilePath swaps in a fresh instance read from the new file, whereas the
                // plugin keeps one store in the platform's preferences for the whole run.
                return current is not null && current.FilePath == FilePath ? current : _current = new FileSettings(FilePath);
            }
        }
    }

    internal class FileSettings : ISettings
    {
        private readonly Dictionary<string, string> _values;

        public FileSettings(string filePath)
        {
            FilePath = filePath;
            _values = File.Exists(filePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(filePath))
                : new Dictionary<string, string>();
        }

        public string FilePath { get; }

        public T GetValueOrDefault<T>(string key, T defaultValue)
        {
            lock (_values)
            {
                if (!_values.TryGetValue(key, out var text))
                    return defaultValue;

                if (typeof(T) == typeof(DateTime))
                    return (T)(object)DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);

                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
        }

        public bool AddOrUpdateValue<T>(string key, T value)
        {
            lock (_values)
            {
                _values[key] = value is DateTime date ? date.ToString("o") : Convert.ToString(value, CultureInfo.InvariantCulture);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
                File.WriteAllText(FilePath, JsonSerializer.Serialize(_values));
                return true;
            }
        }
    }
}
