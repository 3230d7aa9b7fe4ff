using System.IO;
using UnityEngine;

/// <summary>
/// Writes DataManager's fields to the save file and reads them back when the game starts. It
/// also picks the language from the system language: 1 Korean, 2 Chinese, 0 English.
/// </summary>
public class SaveAndLoad : MonoBehaviour
{
    private static SaveAndLoad instance;

    public static SaveAndLoad Instance
    {
        get
        {
            return instance;
        }
    }

    public static int languageNum;

    string SavePath
    {
        get
        {
            return Path.Combine(Application.persistentDataPath, "save.json");
        }
    }

    /// <summary>
    /// Runs after DataManager's Awake, so the save file is read in before any Start runs.
    /// </summary>
    private void Awake()
    {
        if (SaveAndLoad.instance == null)
        {
            DontDestroyOnLoad(gameObject);

            SaveAndLoad.instance = this;

            SetLanguage();
            LoadData();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void SetLanguage()
    {
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            languageNum = 1;
        }
        else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            languageNum = 2;
        }
        else
        {
            languageNum = 0;
        }
    }

    public void SaveData()
    {
        File.WriteAllText(SavePath, JsonUtility.ToJson(DataManager.Instance));
    }

    // Without a save file the new game's values stay.
    void LoadData()
    {
        if (File.Exists(SavePath))
        {
            JsonUtility.FromJsonOverwrite(File.ReadAllText(SavePath), DataManager.Instance);
        }
    }

    public void ExitGame()
    {
        SaveData();
        Application.Quit();
    }

    private void OnApplicationQuit()
    {
        SaveData();
    }
}
