/*
 * Process-wide holder for the search engine. A concrete subclass is installed with setInstance and
 * fetched with getInstance. The engine searches for an SfuParameters set while it reports to a
 * ProgressIndicator, and it provides a helper that says which options apply to those parameters.
 */
using com.elrevia.refactoring.service.ui;
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.service.sfu
{
    public abstract class SfuEngine
    {
        /// <summary>
        /// Static, so all callers share one engine. getInstance returns null until setInstance has
        /// run, and a later setInstance call replaces the engine for every caller.
        /// </summary>
        private static SfuEngine engine;

        public abstract SfuResultSet search(SfuParameters parameters, ProgressIndicator progress);

        public abstract SfuParametersHelper getParametersHelper(SfuParameters parameters);

        [JavaFlags(4)]
        public SfuEngine()
        {
        }

        public static SfuEngine getInstance()
        {
            return engine;
        }

        [JavaFlags(12)]
        public static void setInstance(SfuEngine instance)
        {
            engine = instance;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString((object)this);
        }
    }
}
