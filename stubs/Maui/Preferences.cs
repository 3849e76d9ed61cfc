// Stand-in for MAUI Essentials' Preferences (its net10.0 build only throws): values kept in preferences.json beside the program.
using System.Text.Json;

namespace Microsoft.Maui.Storage;

public static class Preferences
{
    private static readonly string Path = System.IO.Path.Combine(AppContext.BaseDirectory, "preferences.json");

    private static Dictionary<string, JsonElement> Read() =>
        File.Exists(Path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path)) : new();

    public static T Get<T>(string key, T defaultValue) =>
        Read().TryGetValue(key, out var value) ? value.Deserialize<T>() : defaultValue;

    public static void Set<T>(string key, T value)
    {
        var values = Read();
        values[key] = JsonSerializer.SerializeToElement(value);
        File.WriteAllText(Path, JsonSerializer.Serialize(values));
    }
}
