/*
 * Contract for a message dialog: set the caption, message and type, then call show.
 * UiUtils.messageBox makes these calls in that order.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;

namespace com.elrevia.refactoring.service.ui
{
    [JavaInterface()]
    public interface MessageBox
    {
        void setCaption(string caption);

        void setMessage(string message);

        void setType(MessageBox.Type type);

        void show();

        /// <summary>
        /// Closed set of three message kinds, ERROR, WARNING and INFO, compared by reference. The
        /// private constructor stops any code outside this class from creating other values, and
        /// ToString returns the id.
        /// </summary>
        [JavaFlags(41)]
        public class Type
        {
            private string id;

            public static readonly Type ERROR;

            public static readonly Type WARNING;

            public static readonly Type INFO;

            private Type(string id)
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
