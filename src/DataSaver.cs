using System.IO;
using UnityEngine;

/// <summary>
/// Saves a record as JSON in a file named after dataFileName under Application.persistentDataPath,
/// and loads it back.
/// </summary>
public class DataSaver
{
    public static void saveData<T>(T dataToSave, string dataFileName)
    {
        // The folder may not exist before the first save.
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(dataPath(dataFileName), JsonUtility.ToJson(dataToSave));
    }

    // Gives null when nothing was saved under this name yet.
    public static T loadData<T>(string dataFileName)
    {
        if (!File.Exists(dataPath(dataFileName)))
        {
            return default(T);
        }
        return JsonUtility.FromJson<T>(File.ReadAllText(dataPath(dataFileName)));
    }

    private static string dataPath(string dataFileName)
    {
        return Path.Combine(Application.persistentDataPath, dataFileName + ".json");
    }
}
