/*
 * Exception carrying the objects behind two conflicting layout elements, with obj taken from the
 * first and reason from the second, plus a Conflict built from both.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
    using System;

    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    using com.tormera.modules.impl.nlayout.alg.legacy.geometry;

    using java.lang;

    [JavaFlags(48)]
    public sealed class RelayoutException : java.lang.Exception
    {
        public object obj;

        public object reason;

        public Conflict myConflict;

        /// <summary>
        /// Both elements must be non-null, since getObject is called on each.
        /// </summary>
        public RelayoutException(Element e, Element reason)
        {
            this.obj = e.getObject();
            this.reason = reason.getObject();
            myConflict = new Conflict(e, reason);
        }

        [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);

            return base.MemberwiseClone();
        }
    }
}
