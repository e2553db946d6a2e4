namespace Lansaria.DataAccess;

/// <summary>
/// Reads JSON files embedded in this assembly as manifest resources under the
/// Lansaria.DataAccess.Json namespace.
/// </summary>
public class DataLoader
{
    public static string GetJsonData(string filename)
    {
        try
        {
            string resourceName = "Lansaria.DataAccess.Json." + filename;

            var assembly = typeof(DataLoader).Assembly;
            using System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName);
            using System.IO.StreamReader reader = new System.IO.StreamReader(stream);
            return reader.ReadToEnd();
        }
        catch
        {
            // Any failure, including a missing resource, yields an empty string rather than an
            // exception.
            return string.Empty;
        }
    }
}
