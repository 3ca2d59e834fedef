using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// JSON reading and writing for the config tables (text assets under Resources) and the save files.
/// </summary>
public static class IOHelper
{
    /// <summary>
    /// Reads the text asset at the Resources path; default when it is missing.
    /// </summary>
    public static T ReadConfigData<T>(string path)
    {
        TextAsset asset = Resources.Load(path) as TextAsset;
        if (asset == null) return default(T);
        return DeserializeObjectFromJson<T>(asset.text);
    }

    public static T DeserializeObjectFromJson<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }

    /// <summary>
    /// Makes the folder and an empty file in it when they are missing.
    /// </summary>
    public static void CreateDirAndFile(string dir, string fileName)
    {
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, fileName);
        if (!File.Exists(path)) File.WriteAllText(path, "");
    }

    /// <summary>
    /// Default for a missing or empty file.
    /// </summary>
    public static T ReadSaveData<T>(string fullPath)
    {
        if (!File.Exists(fullPath)) return default(T);
        return DeserializeObjectFromJson<T>(File.ReadAllText(fullPath));
    }

    public static void WriteData<T>(string fullPath, T data)
    {
        File.WriteAllText(fullPath, JsonConvert.SerializeObject(data));
    }
}
