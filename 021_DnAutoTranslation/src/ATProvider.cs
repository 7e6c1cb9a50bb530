/*
 * Base class for the translation providers. It holds the Permitted, Activated and Deprecated flags
 * and stores them, plus any subclass settings, in a settings.ini in the add-in's data folder,
 * under a section named after ProviderName. Subclasses override Translate, CanActivate and the
 * LoadProviderSettings/SaveProviderSettings hooks. LoadSettings and SaveSettings always handle the
 * two base flags first and then call the hook. A translation reaches the host only through
 * SendTranslation, which drops it unless the provider is both permitted and activated.
 */
using System.Windows.Forms;

namespace DnAutoTranslation
{
    internal class ATProvider
    {
        public bool Activated { get; set; }
        public bool Permitted { get; set; }
        public bool Deprecated { get; set; }

        /// <summary>
        /// The default lets activation go ahead without asking; subclasses may show a prompt and
        /// return false to refuse.
        /// </summary>
        public virtual bool CanActivate()
        {
            return true;
        }

        /// <summary>
        /// Empty means OriginName falls back to ProviderName; subclasses set it in their
        /// constructors.
        /// </summary>
        protected string _OriginName = "";

        // constructor
        public ATProvider(Pass.AddIn.Core.CPAIApplicationTools apptools, Pass.AddIn.Core.CPAIAddIn addin,
                          string providername)
        {
            ApplicationTools = apptools;
            AddIn = addin;
            ProviderName = providername;
            // New providers start inactive but permitted; LoadSettings later replaces both values
            // with the stored ones.
            Activated = false;
            Permitted = true;
            Deprecated = false;
        }

        protected Pass.AddIn.Core.CPAIApplicationTools ApplicationTools { get; private set; }

        protected Pass.AddIn.Core.CPAIAddIn AddIn { get; private set; }

        public string ProviderName { get; protected set; }

        public string OriginName
        {
            get
            {
                if (_OriginName != "")
                    return _OriginName;
                return ProviderName;
            }
        }

        /// <summary>
        /// The base returns 0 and sends nothing; AutoTranslator ignores the return value.
        /// </summary>
        public virtual uint Translate(TranslationTask task)
        {
            return 0;
        }

        protected void SendTranslation(TranslationTask task, string translation)
        {
            if (!Permitted || !Activated)
                return;

            // A task that carries a synchronous collector gets the result added there directly.
            // Otherwise the result goes to the host asynchronously, matched by the task's cookie.
            if (task.SyncTranslation != null)
            {
                task.SyncTranslation.AddTranslation(translation, task.SourceString, 200, OriginName);
            }
            else
            {
                ApplicationTools.SendTranslation(
                    AddIn, task.Cookie, translation, task.SourceString, 200, OriginName);
            }
        }

        /// <summary>
        /// Logs the error, then switches the provider off and saves that, so it also stays off
        /// after the next LoadSettings.
        /// </summary>
        protected void ReportFatalError(string msg)
        {
            ApplicationTools.WriteLog(string.Format("Error with Autotranslation Provider {0}", ProviderName),
                                      Pass.AddIn.Core.ATLogType.Error);
            ApplicationTools.WriteLog("  " + msg, Pass.AddIn.Core.ATLogType.Detail);
            ApplicationTools.WriteLog("  Deactivating connection.", Pass.AddIn.Core.ATLogType.Detail);

            Activated = false;
            SaveSettings();
        }

        public void SaveSettings()
        {
            WriteProfileString("Permitted", Permitted ? "Yes" : "No");
            WriteProfileString("Activated", Activated ? "Yes" : "No");
            SaveProviderSettings();
        }

        public void LoadSettings()
        {
            // Anything other than the exact text "Yes" loads as false, including a missing key
            // that reads back empty.
            Permitted = (GetProfileString("Permitted") == "Yes");
            Activated = (GetProfileString("Activated") == "Yes");
            LoadProviderSettings();
        }

        protected virtual void SaveProviderSettings()
        {
        }

        protected virtual void LoadProviderSettings()
        {
        }

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool WritePrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpString,
            string lpFileName);

        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern uint GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            System.Text.StringBuilder lpReturnedString,
            uint nSize,
            string lpFileName);

        /// <summary>
        /// Every provider shares one settings.ini; the section name is ProviderName, so the
        /// providers' keys do not collide.
        /// </summary>
        protected void WriteProfileString(string key, string value)
        {
            string pFileName = System.IO.Path.Combine(AddIn.GetDataFolder(), "settings.ini");
            WritePrivateProfileString(ProviderName, key, value, pFileName);
        }

        protected string GetProfileString(string key)
        {
            string pFileName = System.IO.Path.Combine(AddIn.GetDataFolder(), "settings.ini");
            // Values are read into a 200-character buffer, so longer stored values come back
            // truncated.
            var buffer = new System.Text.StringBuilder(200);
            GetPrivateProfileString(ProviderName, key, "", buffer, 200, pFileName);
            return buffer.ToString();
        }

        protected void WriteProfileInt(string key, int value)
        {
            WriteProfileString(key, value.ToString());
        }

        protected int GetProfileInt(string key, int def = 0)
        {
            string ret = this.GetProfileString(key);
            int retVal = def;
            // An empty or non-numeric value yields def; for example, GetProfileInt("LimitChars",
            // 1000000) returns 1000000 when the key was never written.
            if (int.TryParse(ret, out retVal))
                return retVal;
            else
                return def;
        }
    }
}
