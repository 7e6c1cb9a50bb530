using Pass.AddIn.Core;

namespace DnAutoTranslation
{
    /// <summary>
    /// The add-in's translation component, which the tool asks for translations: it hands each
    /// request to the AutoTranslator, made on the first request with the tool's objects.
    /// </summary>
    internal class TranslationComponent : Pass.AddIn.Framework.Translations
    {
        private AutoTranslator _Translator;

        private AutoTranslator Translator
        {
            get
            {
                if (_Translator == null)
                    _Translator = new AutoTranslator(ApplicationTools, AddIn);
                return _Translator;
            }
        }

        public override int Translate(string source, int cookie, int minmatch, int maxcount, int lcid1, int lcid2)
        {
            Translator.Translate(source, cookie, minmatch, maxcount, lcid1, lcid2);
            return AddInError.None;
        }

        public override int SyncTranslate(string source, CPAITranslations translations, int lcid1, int lcid2)
        {
            Translator.SyncTranslate(source, translations, lcid1, lcid2);
            return AddInError.None;
        }

        /// <summary>Shows the providers' settings.</summary>
        public void Setup()
        {
            using (var form = new FormSetup(Translator))
                form.ShowDialog();
        }
    }
}
