/*
 * Base class for a refactoring's settings. Each subclass supplies the project the refactoring
 * works on. The base class keeps a show-preview flag that any caller can read or change.
 */
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.service
{
    public abstract class RefactoringParameters
    {
        /// <summary>
        /// Whether a preview should be shown. The constructor sets it to true, so the preview stays
        /// on unless setShowPreview(false) is called.
        /// </summary>
        private bool showPreview;

        public abstract SciProject getProject();

        public virtual bool getShowPreview()
        {
            return this.showPreview;
        }

        public virtual void setShowPreview(bool show)
        {
            this.showPreview = show;
        }

        /// <summary>
        /// Sets the preview flag explicitly, so every subclass instance starts with a preview
        /// shown.
        /// </summary>
        public RefactoringParameters()
        {
            this.showPreview = true;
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
