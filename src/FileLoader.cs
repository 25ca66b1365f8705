using System.IO;
using UnityEngine;

/// <summary>
/// The local save file of the player's record (DataHandler), kept in
/// Application.persistentDataPath.
/// </summary>
public class FileLoader
{
    private const string FileName = "ArcheryGameData.json";

    private static FileLoader _instance;
    public static FileLoader Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FileLoader();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The path is built on every call, so it follows the data folder the application is given.
    /// </summary>
    private string FilePath => Path.Combine(Application.persistentDataPath, FileName);

    /// <summary>
    /// The saved JSON, or "" when nothing has been saved yet.
    /// </summary>
    public string LoadJSON()
    {
        if (!File.Exists(FilePath))
        {
            return "";
        }
        return File.ReadAllText(FilePath);
    }

    /// <summary>
    /// Writes json with the given mode: Create replaces the file, Append adds to it.
    /// </summary>
    public void WriteJSON(FileMode fileMode, string json)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        using (StreamWriter sw = new StreamWriter(new FileStream(FilePath, fileMode)))
        {
            sw.Write(json);
        }
    }
}
