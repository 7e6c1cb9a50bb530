/*
 * Older Google provider that maps the task's Windows language ids to the Google.API Language enum
 * and asks the client library for one translation per task. Its constructor marks it Deprecated,
 * and AutoTranslator's loops skip deprecated providers, so it never runs from there. Activation is
 * gated by a third-party consent dialog, and the dialog's "not again" choice is kept through the
 * provider-settings hooks. Library errors are logged only for asynchronous tasks, because
 * synchronous ones carry MinMatch 100.
 */
using System.Windows.Forms;
using Google.API;
using Google.API.Translate;

namespace DnAutoTranslation
{
    internal class ATProviderGoogle : ATProvider
    {
        /// <summary>
        /// Set once the user ticks the dialog's chkNotAgain box; loaded and saved with the
        /// provider's own settings.
        /// </summary>
        bool _NoThirdPartyPrompt;

        public ATProviderGoogle(Pass.AddIn.Core.CPAIApplicationTools apptools, Pass.AddIn.Core.CPAIAddIn addin)
            : base(apptools, addin, "Google Translate")
        {
            // The origin label sent with each translation differs from ProviderName, which is
            // still the settings section and the key in the downloaded permission list.
            _OriginName = "{{Google}}|Google Translate";
            // LoadSettings never reads Deprecated, so stored settings cannot clear it.
            Deprecated = true;
        }

        public override bool CanActivate()
        {
            if (_NoThirdPartyPrompt)
                return true;

            // The dialog is disposed after use; its title gets the provider name appended.
            using (var dlg = new ThirdPartyPrompt())
            {
                dlg.Text += ProviderName;
                var dr = dlg.ShowDialog();
                // The "not again" choice is saved even when the user declines. From then on the
                // prompt is skipped and CanActivate returns true without asking.
                if (dlg.chkNotAgain.Checked)
                {
                    _NoThirdPartyPrompt = true;
                    SaveProviderSettings();
                }
                if (dr != DialogResult.Yes)
                    return false;
            }
            return true;
        }

        protected override void LoadProviderSettings()
        {
            // Only the exact text "Yes" suppresses the prompt; a missing key reads as empty and
            // keeps the prompt.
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
                // Both ids go through GetGoogleLanguage; an id that is not in its table becomes
                // Language.Unknown and is passed to the client unchanged.
                var lang1 = GetGoogleLanguage(task.SrcLang);
                var lang2 = GetGoogleLanguage(task.TrnLang);
                var client = new TranslateClient("http://www.vendor-site.example");
                var translation = client.Translate(task.SourceString, lang1, lang2);
                // SendTranslation still drops the result if the provider was deactivated or lost
                // permission while the request ran.
                SendTranslation(task, translation);
            }
            catch (GoogleAPIException ex)
            {
                // Synchronous tasks from SyncTranslate have MinMatch 100, so their failures are
                // not logged; only GoogleAPIException is caught here.
                if (task.MinMatch < 100)
                    ApplicationTools.WriteLog(ex.Message, Pass.AddIn.Core.ATLogType.Error);
            }
            return 0;
        }

        /// <summary>
        /// Keeps the low 10 bits of the language id; for example, 1028 (0x0404) gives 0x04, and
        /// 2052 (0x0804) also gives 0x04.
        /// </summary>
        private static int PRIMARYLANGID(int lgid) { return ((ushort)(lgid) & 0x3ff); }
        /// <summary>
        /// Returns the bits above the low 10; for example, 0x0804 &gt;&gt; 10 gives 2.
        /// </summary>
        private static int SUBLANGID(int lgid) { return (lgid >> 10); }

        /// <summary>
        /// Chooses by primary id only, so all regional ids that share the low 10 bits map to the
        /// same language. Chinese is the one case that also looks at the full id.
        /// </summary>
        private Google.API.Translate.Language GetGoogleLanguage(int lcid)
        {
            int prim = PRIMARYLANGID(lcid);
            switch (prim)
            {
                case 0x36:
                    return Language.Afrikaans;
                case 0x1c:
                    return Language.Albanian;
                case 0x5e:
                    return Language.Amharic;
                case 0x01:
                    return Language.Arabic;
                case 0x2b:
                    return Language.Armenian;
                case 0x2d:
                    return Language.Basque;
                case 0x23:
                    return Language.Belarusian;
                case 0x45:
                    return Language.Bengali;
                case 0x02:
                    return Language.Bulgarian;
                case 0x03:
                    return Language.Catalan;
                case 0x04:
                    // The full id decides the script. 31748 is 0x7C04, which also reduces to 0x04,
                    // and it lands with 1028 on Traditional; 4 and 2052 give Simplified; any other
                    // id with primary 0x04 falls back to the generic Chinese value.
                    switch (lcid)
                    {
                        case 1028:  // taiwan chinese
                        case 31748: // taiwan chinese
                            return Language.ChineseTraditional;
                        case 4:     // china chinese
                        case 2052:  // china chinese
                            return Language.ChineseSimplified;
                        default:
                            return Language.Chinese;
                    }
                case 0x1a:
                    return Language.Croatian;
                case 0x05:
                    return Language.Czech;
                case 0x06:
                    return Language.Danish;
                case 0x65:
                    return Language.Dhivehi;
                case 0x13:
                    return Language.Dutch;
                case 0x09:
                    return Language.English;
                case 0x25:
                    return Language.Estonian;
                case 0x64:
                    return Language.Filipino;
                case 0x0b:
                    return Language.Finnish;
                case 0x0c:
                    return Language.French;
                case 0x56:
                    return Language.Galician;
                case 0x37:
                    return Language.Georgian;
                case 0x07:
                    return Language.German;
                case 0x08:
                    return Language.Greek;
                case 0x47:
                    return Language.Gujarati;
                case 0x0d:
                    return Language.Hebrew;
                case 0x39:
                    return Language.Hindi;
                case 0x0e:
                    return Language.Hungarian;
                case 0x0f:
                    return Language.Icelandic;
                case 0x21:
                    return Language.Indonesian;
                case 0x5d:
                    return Language.Inuktitut;
                case 0x10:
                    return Language.Italian;
                case 0x11:
                    return Language.Japanese;
                case 0x4b:
                    return Language.Kannada;
                case 0x3f:
                    return Language.Kazakh;
                case 0x53:
                    return Language.Khmer;
                case 0x12:
                    return Language.Korean;
                case 0x40:
                    return Language.Kyrgyz;
                case 0x54:
                    return Language.Laothian;
                case 0x26:
                    return Language.Latvian;
                case 0x27:
                    return Language.Lithuanian;
                case 0x2f:
                    return Language.Macedonian;
                case 0x3e:
                    return Language.Malay;
                case 0x4c:
                    return Language.Malayalam;
                case 0x3a:
                    return Language.Maltese;
                case 0x4e:
                    return Language.Marathi;
                case 0x50:
                    return Language.Mongolian;
                case 0x61:
                    return Language.Nepali;
                case 0x14:
                    return Language.Norwegian;
                case 0x48:
                    return Language.Oriya;
                case 0x63:
                    return Language.Pashto;
                case 0x29:
                    return Language.Persian;
                case 0x15:
                    return Language.Polish;
                case 0x16:
                    return Language.Portuguese;
                case 0x46:
                    return Language.Punjabi;
                case 0x18:
                    return Language.Romanian;
                case 0x19:
                    return Language.Russian;
                case 0x4f:
                    return Language.Sanskrit;
                case 0x59:
                    return Language.Sindhi;
                case 0x5b:
                    return Language.Sinhalese;
                case 0x1b:
                    return Language.Slovak;
                case 0x24:
                    return Language.Slovenian;
                case 0x0a:
                    return Language.Spanish;
                case 0x41:
                    return Language.Swahili;
                case 0x1d:
                    return Language.Swedish;
                case 0x28:
                    return Language.Tajik;
                case 0x49:
                    return Language.Tamil;
                case 0x4a:
                    return Language.Telugu;
                case 0x1e:
                    return Language.Thai;
                case 0x51:
                    return Language.Tibetan;
                case 0x1f:
                    return Language.Turkish;
                case 0x22:
                    return Language.Ukrainian;
                case 0x20:
                    return Language.Urdu;
                case 0x43:
                    return Language.Uzbek;
                case 0x80:
                    return Language.Uighur;
                case 0x2a:
                    return Language.Vietnamese;
                // Any primary id that is not listed, including 0 from a zero lcid, returns
                // Language.Unknown rather than throwing.
                default:
                    return Language.Unknown;
            }
        }
    }
}
