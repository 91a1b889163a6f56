/*
 * Looks up UI strings in the embedded resources through a lazily created single instance. It
 * offers German and English, with English as the neutral fallback culture. The starting language
 * is chosen from the saved UI language setting by three-letter ISO name. Setting CurrentLanguage
 * raises LanguageChanged so listeners can reload their text. Lookups use the current culture, or
 * the neutral one when the current culture is null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace GalreLia.Utilities
{
    public class TranslationManager
    {
        private static TranslationManager _instance = null;

        public static TranslationManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TranslationManager();
                }

                return _instance;
            }
        }

        private List<CultureInfo> _languages = new List<CultureInfo>();

        /// <summary>
        /// Returns the live list, so anything added to it changes which names
        /// GetByThreeLetterIsoName can find.
        /// </summary>
        public List<CultureInfo> LanguagesList
        {
            get
            {
                return _languages;
            }
        }

        private readonly ResourceManager _resourceManager;

        private CultureInfo _curLanguage = null;

        public CultureInfo NeutralLanguage { get; private set; }

        public CultureInfo CurrentLanguage
        {
            get { return _curLanguage; }
            // LanguageChanged is raised on every assignment, even when the value is unchanged or
            // null.
            set { _curLanguage = value; OnLanguageChanged(); }
        }

        public bool IsCurrentLanguage(String threeLetterIsoName)
        {
            if (CurrentLanguage == null)
            {
                return false;
            }

            return CurrentLanguage.ThreeLetterISOLanguageName == threeLetterIsoName;
        }

        public event EventHandler LanguageChanged;

        private void OnLanguageChanged()
        {
            if (LanguageChanged != null)
            {
                LanguageChanged(this, EventArgs.Empty);
            }
        }

        public static string Translate(string key)
        {
            // Never null, because TranslateObject returns a string on both of its paths.
            return (Instance.TranslateObject(key) as string);            
        }

        public object TranslateObject(string key)
        {
            // When the saved setting names no known language, _curLanguage is null and English is
            // used.
            var ci = _curLanguage ?? NeutralLanguage;
            
            var value = _resourceManager.GetString(key, ci);

            if (value != null)
            {
                return value;
            }

            // A missing key comes back wrapped in exclamation marks, e.g. key Title gives
            // "!Title!", so untranslated text is visible.
            return string.Format("!{0}!", key);
        }

        private TranslationManager()
        {
            _resourceManager = new ResourceManager("GalreLia.Resources", Assembly.GetExecutingAssembly());

            var enCI = new CultureInfo("en");
            _languages.Add(new CultureInfo("de"));
            _languages.Add(enCI);
            NeutralLanguage = enCI;

            // Assigning through the property raises LanguageChanged here, but no handler can be
            // attached yet because the instance is still being built.
            CurrentLanguage = GetByThreeLetterIsoName(Properties.Settings.Default.S3SUILanguage);
        }

        public bool IsLanguageAvailable(String threeLetterIsoName)
        {
            return GetByThreeLetterIsoName(threeLetterIsoName) != null;
        }

        /// <summary>
        /// Checks every language; if ISO names repeat, the last match wins, and an unknown name
        /// returns null.
        /// </summary>
        public CultureInfo GetByThreeLetterIsoName(String isoName)
        {
            CultureInfo ci = null;

            foreach(var lang in _languages)
            {
                if (lang.ThreeLetterISOLanguageName == isoName)
                {
                    ci = lang;
                }
            }

            return ci;
        }

        public String GetNativeNameFromThreeLetterIsoName(String isoName)
        {
            var li = GetByThreeLetterIsoName(isoName);

            if (li == null)
            {
                // An unknown name gives an empty string rather than null.
                return "";
            }

            return li.NativeName;
        }
    }
}
