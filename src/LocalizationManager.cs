/*
 * Lazily built singleton that loads a text resource named by Macros.systemLanguage and serves its
 * key=value lines through GetValue.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager 
{
    private Dictionary<string,string> dic;
    private static LocalizationManager _instance;
    private const string chinese = "Chinese";
    private const string english = "English";

    public const string language = "Chinese";

    public static LocalizationManager GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalizationManager();
            }
            return _instance;
            
        }
    }

    public LocalizationManager()
    {
        dic = new Dictionary<string, string>();
        // Macros.systemLanguage must already be set before the first GetInstance call, as
        // LanguageManager does in Awake; that name selects the resource file.
        TextAsset text = Resources.Load<TextAsset>(Macros.GetInstance().systemLanguage);
        string[] lines = text.text.Split("\r\n".ToCharArray(),System.StringSplitOptions.RemoveEmptyEntries);
        Debug.Log("lines " + lines.Length);
        
        foreach (string line in lines)
        {
            if (line != null)
            {
                // Each line needs an '='. Text after a second '=' is dropped, and a repeated key
                // makes Dictionary.Add throw.
                string[] keyValue = line.Split('=');
                dic.Add(keyValue[0],keyValue[1]);
                Debug.Log("keyValue " + keyValue[0] + " " + keyValue[1]);
            }
        }
    }

    /// <summary>
    /// A missing key gives null.
    /// </summary>
    public string GetValue(string key)
    {
        if (!dic.ContainsKey(key))
        {
            return null;
        }
        string tex = null;
        dic.TryGetValue(key, out tex);
        return tex;
    }



}
