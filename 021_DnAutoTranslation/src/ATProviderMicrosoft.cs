/*
 * Microsoft provider that talks to the translator service through a generated WCF client. The
 * client is created on the first Translate, together with the list of languages the service
 * accepts. Language ids are resolved against that list, and each answer is cached per id. Like the
 * old Google provider it is marked Deprecated, so AutoTranslator's loops skip it, and its
 * activation is gated by a consent dialog whose "not again" choice is stored.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace DnAutoTranslation
{
    internal class ATProviderMicrosoft : ATProvider
    {
        private const string _AppID = "YOUR_APP_ID";

        bool _NoThirdPartyPrompt;

        /// <summary>
        /// Caches the outcome for each language id, failures included, so each id is resolved at
        /// most once per instance.
        /// </summary>
        private Dictionary<int, string> _LanguageNames = new Dictionary<int, string>();

        private DnAutoTranslation.MicrosoftTranslatorService.LanguageServiceClient _LanguageServiceClient;

        private string[] _ValidLanguageNames;

        /// <summary>
        /// After a successful call the client stays set, and later calls return true at once. A
        /// failure goes to ReportFatalError, which deactivates the provider and saves that.
        /// </summary>
        private bool CreateLanguageServiceClient()
        {
            if (_LanguageServiceClient != null) return true;
            try
            {
                _LanguageServiceClient = new MicrosoftTranslatorService.LanguageServiceClient();
                _ValidLanguageNames = _LanguageServiceClient.GetLanguagesForTranslate(_AppID);
                return true;
            }
            catch (Exception ex)
            {
                ReportFatalError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Uses a linear, case-sensitive comparison against the names the service returned.
        /// </summary>
        private bool IsValidLanguage(string name)
        {
            foreach (var vname in _ValidLanguageNames)
            {
                if (vname == name)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Tries the culture's own name first, then its parent's, such as the neutral parent of a
        /// regional culture. An unknown id, or no match, records an empty result in the cache.
        /// </summary>
        private string GetLanguageName(int lcid)
        {
            if (_LanguageNames.ContainsKey(lcid))
                return _LanguageNames[lcid];

            string result = "";
            try
            {
                var culture = new System.Globalization.CultureInfo(lcid);
                if (IsValidLanguage(culture.Name))
                {
                    result = culture.Name;
                }
                else
                {
                    if (culture.Parent != null &&
                        IsValidLanguage(culture.Parent.Name))
                    {
                        result = culture.Parent.Name;
                    }
                }
            }
            catch (Exception)
            {
                // ignore
            }
            _LanguageNames[lcid] = result;      // do not test it again

            return ""; // !!! Microsoft is unreliable about the languages available
        }

        public ATProviderMicrosoft(Pass.AddIn.Core.CPAIApplicationTools apptools, Pass.AddIn.Core.CPAIAddIn addin)
            : base(apptools, addin, "Microsoft Translator")
        {
            _OriginName = "Microsoft Translator";
            // Deprecated is never read back from settings, so AutoTranslator keeps skipping this
            // provider.
            Deprecated = true;
        }

        public override bool CanActivate()
        {
            if (_NoThirdPartyPrompt)
                return true;

            using (var dlg = new PromptMicrosoftBing())
            {
                dlg.Text += ProviderName;
                var dr = dlg.ShowDialog();
                if (dlg.chkNotAgain.Checked)
                {
                    _NoThirdPartyPrompt = true;
                    SaveProviderSettings();
                }
                if (dr != System.Windows.Forms.DialogResult.Yes)
                    return false;
            }
            return true;
        }

        protected override void LoadProviderSettings()
        {
            _NoThirdPartyPrompt = (GetProfileString("NoThirdPartyPrompt") == "Yes");
        }

        protected override void SaveProviderSettings()
        {
            WriteProfileString("NoThirdPartyPrompt", _NoThirdPartyPrompt ? "Yes" : "No");
        }

        public override uint Translate(TranslationTask task)
        {
            try
            {
                // A failed client setup stops here without sending anything, and the provider has
                // already been deactivated.
                if (!CreateLanguageServiceClient()) return 0;
                var lang1 = GetLanguageName(task.SrcLang);
                var lang2 = GetLanguageName(task.TrnLang);
                // If either language is unresolved, no request is made.
                if (lang1 == "" || lang2 == "")
                    return 0;

                var trans = _LanguageServiceClient.Translate(_AppID,
                                                             task.SourceString, lang1, lang2);
                SendTranslation(task, trans);
            }
            catch (Exception)
            {
            }
            // Exceptions from the service are swallowed without logging, and 0 is returned either
            // way.
            return 0;
        }
    }
}
