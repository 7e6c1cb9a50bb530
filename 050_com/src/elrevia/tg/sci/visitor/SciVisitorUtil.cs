/*
 * Helpers that run a visitor over each item of an element, reference, statement or expression
 * enumeration. The acceptToAll overloads visit every remaining item and ignore what each visit
 * returns. The acceptUntilStop overloads return STOP at the first visit that yields that object,
 * or null once the enumeration runs out. Both kinds advance the enumeration they are given, so it
 * cannot be reused from the start.
 */
namespace com.elrevia.tg.sci.visitor {
    using System;

    using com.elrevia.tg.sci.enums;

    public class SciVisitorUtil {
        /// <summary>
        /// An empty enumeration does nothing, and a null one throws NullReferenceException on the
        /// first hasMoreElements call.
        /// </summary>
        public static void acceptToAll(SciElementEnumeration enums, SciElementVisitor visitor) {
            while (enums.hasMoreElements()) {
                enums.nextSciElement().accept(visitor);
            }
        }
        public static void acceptToAll(SciReferenceEnumeration enums, SciReferenceVisitor visitor) {
            while (enums.hasMoreElements()) {
                // A reference is passed to visitor.visitReference directly, not through an accept
                // method on the reference.
                visitor.visitReference(enums.nextSciReference());
            }
        }
        public static void acceptToAll(SciStatementEnumeration enums, SciStatementVisitor visitor) {
            while (enums.hasMoreElements()) {
                enums.nextSciStatement().accept(visitor);
            }
        }
        public static void acceptToAll(SciExpressionEnumeration enums, SciExpressionVisitor visitor) {
            while (enums.hasMoreElements()) {
                enums.nextSciExpression().accept(visitor);
            }
        }
        public static object acceptUntilStop(SciElementEnumeration enums, SciElementVisitor visitor) {
            while (enums.hasMoreElements()) {
                // The comparison is by reference, so only the STOP instance ends the loop and any
                // other result, null included, continues it. With three elements where the second
                // returns STOP, the third is never visited and stays in the enumeration.
                if (SciVisitorUtil.STOP == enums.nextSciElement().accept(visitor)) {
                    return SciVisitorUtil.STOP;
                }
            }
            // This is reached only when every item was visited and none returned STOP.
            return null;
        }
        public static object acceptUntilStop(SciReferenceEnumeration enums, SciReferenceVisitor visitor) {
            while (enums.hasMoreElements()) {
                if (SciVisitorUtil.STOP == visitor.visitReference(enums.nextSciReference())) {
                    return SciVisitorUtil.STOP;
                }
            }
            return null;
        }
        public static object acceptUntilStop(SciStatementEnumeration enums, SciStatementVisitor visitor) {
            while (enums.hasMoreElements()) {
                if (SciVisitorUtil.STOP == enums.nextSciStatement().accept(visitor)) {
                    return SciVisitorUtil.STOP;
                }
            }
            return null;
        }
        public static object acceptUntilStop(SciExpressionEnumeration enums, SciExpressionVisitor visitor) {
            while (enums.hasMoreElements()) {
                if (SciVisitorUtil.STOP == enums.nextSciExpression().accept(visitor)) {
                    return SciVisitorUtil.STOP;
                }
            }
            return null;
        }
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        /// <summary>
        /// This is the shared sentinel. Stop is a private class, so code outside SciVisitorUtil can
        /// only get this instance, and a visitor stops a loop by returning this field.
        /// </summary>
        public static readonly System.Object STOP = new SciVisitorUtil.Stop();
        [com.ms.vjsharp.cor.JavaFlags(42)]
        private class Stop {
            [com.ms.vjsharp.cor.JavaFlags(2)]
            public Stop() {
            }
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override System.String ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
