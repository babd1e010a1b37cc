// Stand-in for Easy Save 3 (a paid asset), written for this project from what src/ calls; it is not the
// asset's code. One JSON file per path holds key -> value (System.Text.Json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

public static class ES3
{
    private static readonly JsonSerializerOptions jsoOptions = new JsonSerializerOptions
    {
        IncludeFields = true,
        WriteIndented = true,
        NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals,
    };

    public static void Save<T>(string key, T value, string filePath)
    {
        string file = Resolve(filePath);
        JsonObject root = Read(file) ?? new JsonObject();
        root[key] = JsonSerializer.SerializeToNode(value, jsoOptions);
        string dir = Path.GetDirectoryName(file);
        if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
        File.WriteAllText(file, root.ToJsonString(jsoOptions));
    }

    /// <summary>Throws FileNotFoundException when the file is missing, KeyNotFoundException when the key is.</summary>
    public static T Load<T>(string key, string filePath)
    {
        string file = Resolve(filePath);
        JsonObject root = Read(file) ?? throw new FileNotFoundException("File \"" + file + "\" could not be found.", file);
        if (!root.TryGetPropertyValue(key, out JsonNode node))
            throw new KeyNotFoundException("Key \"" + key + "\" was not found in file \"" + file + "\".");
        return node == null ? default : node.Deserialize<T>(jsoOptions);
    }

    public static T Load<T>(string key, string filePath, T defaultValue) =>
        KeyExists(key, filePath) ? Load<T>(key, filePath) : defaultValue;

    public static bool KeyExists(string key, string filePath) => Read(Resolve(filePath))?.ContainsKey(key) == true;

    /// <summary>Backslashes are folder separators (as on Windows); a relative path is from the current directory.</summary>
    private static string Resolve(string filePath) => Path.GetFullPath(filePath.Replace('\\', '/'));

    private static JsonObject Read(string file) =>
        File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) as JsonObject : null;
}
