/*
 * Coordinates the providers. The single instance creates the fixed provider list, loads each
 * provider's settings and starts a background download that sets their Permitted flags. Translate
 * starts a worker thread if none is running and replaces any pending task. The worker hands each
 * task to every eligible provider in list order and exits after 30 seconds without work.
 * SyncTranslate runs the same loop on the caller's thread, and the static instance lets Abort stop
 * the worker.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Pass.AddIn.Core;

namespace DnAutoTranslation
{
    internal class AutoTranslator
    {
        private List<ATProvider> _Providers;

        /// <summary>
        /// Set by the constructor and read by the static Abort; a second construction throws
        /// instead of replacing it.
        /// </summary>
        private static AutoTranslator _Instance;

        private Pass.AddIn.Core.CPAIApplicationTools _ApplicationTools;

        private Pass.AddIn.Core.CPAIAddIn _AddIn;

        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern uint GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            System.Text.StringBuilder lpReturnedString,
            uint nSize,
            string lpFileName);

        public FormSetup ActiveSetupForm { get; set; }

        public AutoTranslator(Pass.AddIn.Core.CPAIApplicationTools apptools, Pass.AddIn.Core.CPAIAddIn addin)
        {
            if (_Instance != null)
                throw new Exception("Object AutoTranslator may only be initiated once.");

            _ApplicationTools = apptools;
            _AddIn = addin;
            _Instance = this;

            _Providers = new List<ATProvider>();
            // List order is the order in which providers are asked, and it is the index that
            // GetProvider(int) uses.
            _Providers.Add(new ATProviderGoogle(apptools, addin));
            _Providers.Add(new ATProviderGoogle2(apptools, addin));
            _Providers.Add(new ATProviderMicrosoft(apptools, addin));

            // Stored flags are loaded first, so the permission thread compares against the saved
            // values.
            LoadSettings();
            UpdatePermissions();
        }

        private void UpdatePermissions()
        {
            var thread = new System.Threading.Thread(DownloadPermissionThreadFunction);
            thread.Start();
        }

        /// <summary>
        /// Reads the list's address from the AutoTranslation section of settings.ini, downloads the
        /// list into a temp file and reads its Providers section, keyed by ProviderName. Only the
        /// value "1" grants permission.
        /// </summary>
        private void DownloadPermissionThreadFunction()
        {
            // download (the list's address is a setting; the fixed one when none is set)
            var address = new System.Text.StringBuilder(200);
            GetPrivateProfileString("AutoTranslation", "ProviderList", "http://203.0.113.10/data/autotranslation.txt", address, 200,
                System.IO.Path.Combine(_AddIn.GetDataFolder(), "settings.ini"));
            var url = address.ToString();
            var tempfile = System.IO.Path.GetTempFileName();
            try
            {
                var wc = new System.Net.WebClient();
                // If the download fails, the temp file stays empty, every lookup returns the
                // default "0", and all providers lose permission.
                wc.DownloadFile(new Uri(url), tempfile);
            }
            catch (Exception)
            {
            }

            // read file
            foreach (var atp in _Providers)
            {
                bool bnew = false;

                var buffer = new System.Text.StringBuilder(200);
                GetPrivateProfileString("Providers", atp.ProviderName, "0", buffer, 200, tempfile);
                if (buffer.ToString() == "1")
                    bnew = true;
                else
                    bnew = false;

                // Settings are written only for providers whose permission actually changed.
                if (atp.Permitted != bnew)
                {
                    atp.Permitted = bnew;
                    atp.SaveSettings();
                }
            }

            // delete file
            if (System.IO.File.Exists(tempfile))
                System.IO.File.Delete(tempfile);

            // An open setup form is told to refresh, and this call is made on the download thread.
            if (ActiveSetupForm != null)
            {
                ActiveSetupForm.UpdatePermissions();
            }
        }

        private void LoadSettings()
        {
            var fname = System.IO.Path.Combine(_AddIn.GetDataFolder(), "settings.ini");
            foreach (var atp in _Providers)
            {
                atp.LoadSettings();
            }
        }

        public void SaveSettings()
        {
            var fname = System.IO.Path.Combine(_AddIn.GetDataFolder(), "settings.ini");
            foreach (var atp in _Providers)
            {
                atp.SaveSettings();
            }
        }

        private void StartThread()
        {
            // A running worker is reused; starting a new one clears the abort flag left by an
            // earlier Abort.
            if (_Thread == null)
            {
                _bAbortThread = false;
                _Thread = new System.Threading.Thread(ThreadFunction);
                _Thread.Start();
            }
        }

        public static void Abort()
        {
            if (_Instance == null) return;
            if (_Instance._Thread == null) return;
            _Instance._bAbortThread = true;
            // Waits at most 5000 ms for the worker to notice the flag, then drops its handle
            // whether or not the worker finished.
            _Instance._Thread.Join(5000); // abort after 5 seconds
            _Instance._Thread = null;
        }

        /* thread deals with WebClient
         * only the latest query will be translated
         */
        private System.Collections.Generic.List<TranslationTask> _Tasks = new List<TranslationTask>();
        private System.Threading.Thread _Thread;
        private bool _bAbortThread;

        private void AddTranslationTask(string src, int cookie, int minmatch, int maxcount, int lcid1, int lcid2)
        {
            // While an abort is in effect, tasks are dropped. Translate calls StartThread first,
            // which clears the flag when no worker exists.
            if (_bAbortThread)
                return;
            var task = new TranslationTask();
            task.Cookie = cookie;
            task.SourceString = src;
            task.MinMatch = minmatch;
            task.MaxCount = maxcount;
            task.SrcLang = lcid1;
            task.TrnLang = lcid2;

            lock (_Tasks)
            {
                // Clearing first keeps at most one pending task, so a burst of requests translates
                // only the last one.
                _Tasks.Clear();
                _Tasks.Add(task);
            }
        }

        private TranslationTask GetTranslationTask()
        {
            lock (_Tasks)
            {
                if (_Tasks.Count == 0)
                    return null;

                var task = _Tasks[0];
                _Tasks.RemoveAt(0);
                return task;
            }
        }

        /// <summary>
        /// Polls every 100 ms. delta counts idle time and resets on each task, so after 300 empty
        /// polls (30000 ms) the loop ends and clears _Thread, and the next Translate then starts a
        /// new worker.
        /// </summary>
        private void ThreadFunction()
        {
            int delta = 0;
            while (true)
            {
                if (_bAbortThread)
                {
                    break;
                }
                TranslationTask task = GetTranslationTask();
                if (task == null)
                {
                    // wait for 30 secs
                    if (delta >= 30000)
                        break;
                    System.Threading.Thread.Sleep(100);
                    delta += 100;
                }
                else
                {
                    delta = 0;
                    foreach (var atp in _Providers)
                    {
                        if (this._bAbortThread)
                            return;  // skip further processing
                        // Only providers that are not deprecated, are permitted and are activated
                        // get asked, and each one sends its own result.
                        if (!atp.Deprecated && atp.Permitted && atp.Activated)
                            atp.Translate(task);
                    }
                }
            }
            _Thread = null;						// delete thread handle
        }

        internal void Translate(string str, int cookie, int minmatch, int maxcount, int lcid1, int lcid2)
        {
            StartThread();
            AddTranslationTask(str, cookie, minmatch, maxcount, lcid1, lcid2);
        }

        /// <summary>
        /// Runs on the caller's thread with cookie 0 and MinMatch 100, which keeps the providers
        /// from logging errors; results go straight into trans.
        /// </summary>
        internal void SyncTranslate(string str, Pass.AddIn.Core.CPAITranslations trans, int lcid1, int lcid2)
        {
            var task = new TranslationTask();
            task.Cookie = 0;
            task.SourceString = str;
            task.MinMatch = 100;
            task.MaxCount = 1;
            task.SrcLang = lcid1;
            task.TrnLang = lcid2;
            task.SyncTranslation = trans;

            foreach (var atp in _Providers)
            {
                // Checked before each provider, so the host can stop the loop between providers.
                if (!trans.Continue())
                    break;
                if (!atp.Deprecated && atp.Permitted && atp.Activated)
                    atp.Translate(task);
            }
        }

        public int ProviderCount { get { return _Providers.Count; } }

        public ATProvider GetProvider(int inx)
        {
            // An index outside 0 to ProviderCount-1 throws from the list.
            return _Providers[inx];
        }

        public ATProvider GetProvider(string id)
        {
            foreach (var atp in _Providers)
            {
                if (atp.ProviderName == id)
                    return atp;
            }
            // Returns null when no provider has exactly that name.
            return null;
        }
    }
}
