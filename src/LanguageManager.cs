using UnityEngine;

public class LanguageManager : MonoBehaviour
{
    // Sets the language of the texts before any of them starts.
    void Awake()
    {
        // Every system language other than Chinese falls back to English. The name must match a
        // TextAsset under Resources.
        Macros.GetInstance().systemLanguage =
            Application.systemLanguage == SystemLanguage.Chinese ? "Chinese" : "English";
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
