// Stand-in for the localization package: a singleton that reads the game's language file
// (Resources/Localization/Language.<code>.resx beside the build, name and value pairs) and
// returns a key's text. A code without a file is refused with an error; the current language stays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager : MonoBehaviour
    {
        static LanguageManager instance;
        Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance
        {
            get
            {
                if (!instance)
                {
                    var go = new GameObject("LanguageManager");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<LanguageManager>();
                }
                return instance;
            }
        }

        public void ChangeLanguage(string code)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "Language." + code + ".resx");
            if (!File.Exists(path))
            {
                Debug.LogError("No language file for " + code + "; the language stays as it was.");
                return;
            }
            texts = XDocument.Load(path).Root.Elements("data").ToDictionary(e => (string)e.Attribute("name"), e => (string)e.Element("value"));
        }

        public string GetTextValue(string key) => texts.TryGetValue(key, out var text) ? text : null;
    }
}
