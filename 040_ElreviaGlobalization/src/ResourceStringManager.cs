/*
 * Picks one UI culture for the whole process and makes this ResourceManager look up every resource
 * in it, whatever culture the calling thread has. The static constructor reads an override string
 * from the registry. It parses the string as a culture name, or failing that as a Windows
 * three-letter language name, and stores the result in a static field that all instances share. It
 * then applies that culture to the thread that triggered type initialization. Other threads get it
 * only by calling InitLocale.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using Microsoft.Win32;

namespace Elrevia.Globalization
{
    public class ResourceStringManager : ResourceManager
    {
        /// <summary>
        /// Registry subkeys searched in the order set out in GetUILocaleOverrideString; the first
        /// one that opens is used.
        /// </summary>
        const string sNewerLocaleOverrideKey = "Software\\Branetec\\Locales";
        const string sNewLocaleOverrideKey = "Software\\ZalveTor\\Locales";
	    const string sOldLocaleOverrideKey = "Software\\Elrevia\\Locales";
	    const string sOlderLocaleOverrideKey = "Software\\Elrevia\\Delphi\\Locales";

        /// <summary>
        /// Static, so every instance and the OverrideUICulture property see the same value, fixed
        /// once by the static constructor.
        /// </summary>
        private static CultureInfo _overrideUICulture = null;
        
	    public CultureInfo OverrideUICulture
	    {
		    get { return _overrideUICulture; }
	    }

        static ResourceStringManager()
        {
            string LocaleOverride = GetUILocaleOverrideString();
            if (LocaleOverride == null || LocaleOverride == "")
            {
                // With no override, the culture is whatever UI culture the initializing thread had
                // at that moment.
                _overrideUICulture = Thread.CurrentThread.CurrentUICulture;
            }
            else
            {
                try
                {
                    _overrideUICulture = CultureInfo.GetCultureInfo(LocaleOverride);
                }
                catch (ArgumentException)
                {
                    // Reached when GetCultureInfo rejects the string as a culture name.
                    _overrideUICulture = GetCultureFromThreeLetterWindowsLanguageName(LocaleOverride);
                }
            }
            InitLocale();
        }

        /// <summary>
        /// Only the current thread is changed, so each other thread that should use the override
        /// must call this itself.
        /// </summary>
        public static void InitLocale()
        {
            Thread.CurrentThread.CurrentUICulture = _overrideUICulture;
        }

        public ResourceStringManager(Type resourceSource) : base(resourceSource)
        {
        }

        public ResourceStringManager(string baseName, Assembly assembly) : base(baseName, assembly)
        {
        }

        public ResourceStringManager(string baseName, Assembly assembly, Type usingResourceSet) : base(baseName, assembly, usingResourceSet)
        {
        }

        public override Object GetObject(string name)
        {
            Object stringResult = base.GetObject(name, _overrideUICulture);
            return stringResult;
        }

        public override string GetString(string name)
        {
            string stringResult = base.GetString(name, _overrideUICulture);
            return stringResult;
        }
        
        public string GetString(string name, string p1)
        {            
            // The resource text is a composite format string with {0}. string.Format is given no
            // provider, so numbers and dates in it follow the thread's CurrentCulture, not the
            // override.
            string stringResult = string.Format(base.GetString(name, _overrideUICulture), p1);
            return stringResult;
        }

        public string GetString(string name, string p1, string p2)
        {
            string stringResult = string.Format(base.GetString(name, _overrideUICulture), p1, p2);
            return stringResult;
        }

        public string GetString(string name, string p1, string p2, string p3)
        {
            string stringResult = string.Format(base.GetString(name, _overrideUICulture), p1, p2, p3);
            return stringResult;
        }

        public static CultureInfo GetCultureFromThreeLetterWindowsLanguageName(string LanguageName)
        {
            // An empty name, or a name that matches nothing, gives InvariantCulture.
            if (LanguageName != "")
            {
                if (LanguageName.Length == 3)
                {
				    // A three-letter name must match exactly, case included, and the first
				    // specific culture in enumeration order wins.
				    foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
				    {
                        if (culture.ThreeLetterWindowsLanguageName == LanguageName)
                            return culture;
                    }
                }
                else
                {
                    foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
                    {
                        // Other lengths compare only the first two characters, ignoring case,
                        // against neutral cultures. For example, "en" matches a neutral culture
                        // whose Windows name is "ENU".
                        if (String.Compare(culture.ThreeLetterWindowsLanguageName.ToLower(), 0, LanguageName.ToLower(), 0, 2) == 0)
                            return culture;
                    }
                }
            }
            return CultureInfo.InvariantCulture;
        }
                
        public static string GetUILocaleOverrideString()
        {
            RegistryKey key;
            try
            {
                key = Registry.CurrentUser.OpenSubKey(sNewerLocaleOverrideKey);
            }
            catch (Exception)
            {
                // No registry in this runtime (.NET on Linux): no override.
                return null;
            }
            // The fallback order is CurrentUser then LocalMachine for each of the two newer keys,
            // then CurrentUser only for the two older ones. The first key that exists wins, even
            // if it holds no usable value.
            if (key == null)
                key = Registry.LocalMachine.OpenSubKey(sNewerLocaleOverrideKey);
            if (key == null)
                key = Registry.CurrentUser.OpenSubKey(sNewLocaleOverrideKey);
            if (key == null)
                key = Registry.LocalMachine.OpenSubKey(sNewLocaleOverrideKey);
            if (key == null)
                key = Registry.CurrentUser.OpenSubKey(sOldLocaleOverrideKey);
            if (key == null)
                key = Registry.CurrentUser.OpenSubKey(sOlderLocaleOverrideKey);

            if (key != null)
            {
                // A value named by the full path of the main executable overrides the key's
                // default value for this program only.
                string ModulePath = Process.GetCurrentProcess().MainModule.FileName;
                string value = (string)key.GetValue(ModulePath);
                if (value == null)
                    value = (string)key.GetValue(null);
                return value;
            }
            return null;
        }
    }
}
