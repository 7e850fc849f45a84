// A small replacement for the SmartLocalization plug-in, not the plug-in: only the members the
// game calls. It reads the game's language files, Languages/<code>.txt beside the build output,
// one key=value line each; English is loaded first.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        public string languageCode;
    }

    public class LanguageManager
    {
        static LanguageManager instance;
        Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanguageManager();
                    instance.ChangeLanguage("en");
                }
                return instance;
            }
        }

        /// <summary>
        /// The system's language, from the current UI culture; null when the game ships no file for it.
        /// </summary>
        public SmartCultureInfo GetSupportedSystemLanguage()
        {
            string languageCode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            return IsLanguageSupported(languageCode) ? new SmartCultureInfo { languageCode = languageCode } : null;
        }

        /// <summary>
        /// True when the game ships a language file for the code.
        /// </summary>
        public bool IsLanguageSupported(string languageCode)
        {
            return File.Exists(LanguageFile(languageCode));
        }

        public void ChangeLanguage(string languageCode)
        {
            texts.Clear();
            foreach (string line in File.ReadAllLines(LanguageFile(languageCode)))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                {
                    texts[line.Substring(0, separator)] = line.Substring(separator + 1);
                }
            }
        }

        /// <summary>
        /// Null for a key the language does not hold.
        /// </summary>
        public string GetTextValue(string key)
        {
            string text;
            return texts.TryGetValue(key, out text) ? text : null;
        }

        static string LanguageFile(string languageCode)
        {
            return Path.Combine(AppContext.BaseDirectory, "Languages", languageCode + ".txt");
        }
    }
}
