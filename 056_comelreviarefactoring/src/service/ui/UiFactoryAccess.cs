/*
 * Static holder for the UiFactory: setFactory installs it and getFactory returns it. UiUtils reads
 * it for every message box.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.service.ui
{
    public abstract class UiFactoryAccess
    {
        /// <summary>
        /// Null until setFactory is called. UiUtils.messageBox uses getFactory's result directly,
        /// so a factory must be installed before any message box is shown.
        /// </summary>
        private static UiFactory uiFactory;

        public static UiFactory getFactory()
        {
            return uiFactory;
        }

        public static void setFactory(UiFactory factory)
        {
            uiFactory = factory;
        }

        public UiFactoryAccess()
        {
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
