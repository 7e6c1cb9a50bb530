/*
 * Holds one request's text, language ids and limits, plus either a host cookie or a synchronous
 * collector, which SendTranslation prefers.
 */
using System;

namespace DnAutoTranslation
{
    internal class TranslationTask
    {
        public String SourceString { get; set; }
        public int MaxCount { get; set; }
        public int MinMatch { get; set; }
        public int SrcLang { get; set; }
        public int TrnLang { get; set; }

        public int Cookie { get; set; }

        public Pass.AddIn.Core.CPAITranslations SyncTranslation { get; set; }
    }
}
