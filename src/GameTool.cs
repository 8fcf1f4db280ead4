/*
 * Static helpers that save a value as JsonUtility JSON text at a file path and read it back;
 * GetData throws if the file does not exist.
 */
using UnityEngine;
using System.IO;

public class GameTool
{
    public static void Save<T>(string path, T data)
    {
        if (!File.Exists(path))
        {
            File.Create(path).Dispose();
        }
        string s = JsonUtility.ToJson(data);
        File.WriteAllText(path, s);
    }

    public static T GetData<T>(string path)
    {
        return JsonUtility.FromJson<T>(File.ReadAllText(path));
    }
}
