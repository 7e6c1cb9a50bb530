/*
 * Current Google provider. It checks that an API key is set and that the monthly character budget
 * kept in settings.ini is not used up, then builds a TranslateService for each task and requests
 * one translation from the source language to the target language. Language ids are reduced to
 * their primary language and turned into .NET culture names for the request. Every failure,
 * including the key and limit checks, which are raised as exceptions, lands in the single catch
 * and is logged only for asynchronous tasks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using System.Windows.Forms;
using DnAutoTranslation.MicrosoftTranslatorService;
using Google.Apis.Services;
using Google.Apis.Translate.v2;
using Google.Apis.Translate.v2.Data;
using Google.Apis.Util;

namespace DnAutoTranslation
{
    internal class ATProviderGoogle2 : ATProvider
    {
        bool _NoThirdPartyPrompt;

        // api key
        internal String APIKey { get; set; }

        // the service's address; empty: the client library's own
        internal String BaseUri { get; set; }

        /// <summary>
        /// When false, CheckLimit still counts characters but never refuses.
        /// </summary>
        internal Boolean UseLimit { get; set; }

        internal int LimitChars { get; set; }

        public ATProviderGoogle2(Pass.AddIn.Core.CPAIApplicationTools apptools, Pass.AddIn.Core.CPAIAddIn addin)
            : base(apptools, addin, "Google Translate v2")
        {
            _OriginName = "{{Google}}|Google Translate v2";
        }

        public override bool CanActivate()
        {
            if (_NoThirdPartyPrompt)
                return true;

            using (var dlg = new ThirdPartyPrompt())
            {
                dlg.Text += ProviderName;
                var dr = dlg.ShowDialog();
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
            _NoThirdPartyPrompt = (GetProfileString("NoThirdPartyPrompt") == "Yes");
            APIKey = GetProfileString("APIKey");
            BaseUri = GetProfileString("BaseUri");
            UseLimit = (GetProfileString("UseLimit") == "Yes");
            // Defaults to 1000000 when the key is missing or not a number.
            LimitChars = GetProfileInt("LimitChars", 1000000);
        }

        protected override void SaveProviderSettings()
        {
            WriteProfileString("NoThirdPartyPrompt", _NoThirdPartyPrompt ? "Yes" : "No");
            WriteProfileString("APIKey", APIKey);
            WriteProfileString("UseLimit", UseLimit ? "Yes" : "No");
            WriteProfileInt("LimitChars", LimitChars);
        }

        /// <summary>
        /// The stored count belongs to the month recorded in CountMonth, computed as year times 100
        /// plus month. When the current month differs, the count is treated as 0 and the new month
        /// is stored; CountCharacter itself is rewritten only by CheckLimit.
        /// </summary>
        public int GetCurrentCharacterCount()
        {
            int cnt = this.GetProfileInt("CountCharacter", 0);
            int cntMonth = this.GetProfileInt("CountMonth", 0);
            int month = 100 * DateTime.Now.Year + DateTime.Now.Month;
            if (month != cntMonth)
            {
                cnt = 0;
                WriteProfileInt("CountMonth", month);
            }
            return cnt;
        }

        // Add new character count and returns true if less than limit
        public bool CheckLimit(int len)
        {
            // The length is added and stored before the comparison, so a refused request still
            // counts. With LimitChars 1000 and 990 already used, a 20-character string stores 1010
            // and returns false.
            int cnt = GetCurrentCharacterCount();
            cnt += len;
            WriteProfileInt("CountCharacter", cnt);

            if (UseLimit && cnt >= LimitChars)
                return false;
            return true;
        }

        public override uint Translate(TranslationTask task)
        {
            try
            {
                // Throwing here, instead of returning, sends this message through the catch below
                // into the log.
                if (string.IsNullOrEmpty(APIKey))
                    throw new Exception("Google Translate v2 needs an API key. [[cmd:addinsetup:AutoTranslation|Click here]] to enter your API key.");

                if (!CheckLimit(task.SourceString.Length))
                    throw new Exception("Google Translate v2 monthly character limit has been reached.");

                // An empty BaseUri is passed as null so that the library keeps its own default
                // address.
                var service = new Google.Apis.Translate.v2.TranslateService(new BaseClientService.Initializer
                    { ApiKey = APIKey, BaseUri = string.IsNullOrEmpty(BaseUri) ? null : BaseUri });

                var langs = service.Languages.List().Execute();
                foreach (var lang in langs.Languages)
                {
                    lang.ToString();
                }
                var lang1 = GetGoogleLanguage(task.SrcLang);
                var lang2 = GetGoogleLanguage(task.TrnLang);

                // The target language is the required argument and Source is set afterwards; each
                // returned translation is forwarded separately.
                var request = service.Translations.List(new[] { task.SourceString }, lang2);
                request.Source = lang1;
                var resp = request.Execute();
                foreach (var trans in resp.Translations)
                {
                    SendTranslation(task, trans.TranslatedText);
                }

            }
            catch (Exception ex)
            {
                if (task.MinMatch < 100)
                    ApplicationTools.WriteLog(ex.Message, Pass.AddIn.Core.ATLogType.Error);
            }
            return 0;
        }

        private static int PRIMARYLANGID(int lgid) { return ((ushort)(lgid) & 0x3ff); }
        private static int SUBLANGID(int lgid) { return (lgid >> 10); }
        private static int MAKELANGID(int primary, int sub) { return ((ushort)(sub) << 10) | (ushort)(primary); }

        private string GetGoogleLanguage(int lcid)
        {
            // Dropping the sublanguage gives a neutral culture: 1031 (0x0407) becomes 0x07, and
            // CultureInfo then yields a name with no region part. An id that .NET cannot map
            // throws, and Translate catches and logs that.
            int prim = MAKELANGID(PRIMARYLANGID(lcid), 0);
            var ci = new System.Globalization.CultureInfo(prim);
            return ci.Name;
        }

    }
}
