/*
 * On Start, fills the attached Text with the localized string for key, or with null when the key
 * is absent.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationText : MonoBehaviour
{
    public string key = " ";
    void Start()
    {
        Debug.Log("key " + key);
        GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(key);
        Debug.Log("lauguage " + LocalizationManager.GetInstance.GetValue(key));
        
    }
}
