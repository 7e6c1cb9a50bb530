/*
 * One match from a usage search. It gives the file and a time stamp, two sets of text positions,
 * the namespace and the referenced element, the kind of match, and the matched text.
 */
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.service.sfu
{
    [JavaInterface()]
    public interface SfuResult
    {
        SciFile getFile();

        long getTimeStamp();

        SciTextPositions getPositions();

        SciNamespace getNamespace();

        SciElement getReferencedElement();

        ResultKind getKind();

        string getText();

        SciTextPositions getTextPositions();

        /// <summary>
        /// Closed set of eight result kinds, compared by reference: expression, type, import,
        /// overridden, derived, inheritance, and implementation of an interface or an operation.
        /// The private constructor stops any code outside this class from creating other values,
        /// and ToString returns the id.
        /// </summary>
        [JavaFlags(41)]
        public class ResultKind
        {
            public static readonly ResultKind EXPRESSION;

            public static readonly ResultKind TYPE;

            public static readonly ResultKind IMPORT;

            public static readonly ResultKind OVERRIDEN;

            public static readonly ResultKind DERIVED;

            public static readonly ResultKind INHERITANCE;

            public static readonly ResultKind IMPLEMENTS_INTERFACE;

            public static readonly ResultKind IMPLEMENTS_OPERATION;

            private string id;

            private ResultKind(string id)
            {
                this.id = id;
            }

            public override string ToString()
            {
                return this.id;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone((object)this);
                return base.MemberwiseClone();
            }
        }
    }
}
