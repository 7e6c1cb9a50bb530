/*
 * Holds the input for inlining one variable: the variable, the selection offsets, the file, and an
 * occurrence count that is set later and used to choose the confirmation message. getPositions
 * exposes the selection offsets through SciTextPositions by using an inner class that reads them
 * from this object. Because of that, later changes to the stored bounds are seen through positions
 * already handed out.
 */
using System.ComponentModel;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.elrevia.refactoring.plugins.inline
{
    public class InlineVariableParameters : RefactoringParameters
    {
        private SciVariable variable;
        private int selStart;
        private int selEnd;
        private SciFile file;
        /// <summary>
        /// Stays 0 until setOccurecnesCount is called, and is read only by getConfirmationText.
        /// </summary>
        private int occurrencesCount;

        public InlineVariableParameters(SciVariable var, int selStart, int selEnd, SciFile file)
        {
            this.variable = var;
            this.selStart = selStart;
            this.selEnd = selEnd;
            this.file = file;
        }

        public override SciProject getProject()
        {
            return null;
        }

        public virtual SciVariable getVariable()
        {
            return variable;
        }

        public virtual SciFile getFile()
        {
            return file;
        }

        public virtual SciTextPositions getPositions()
        {
            // A new view is created on each call; it holds no copy of the offsets and reads them
            // from this object when asked.
            return new SelectionPositions(this);
        }

        public virtual string getConfirmationText()
        {
            {
                // The singular message is chosen only for exactly one occurrence. Any other count,
                // including 0, uses the plural message, which has the count as a second argument.
                if (this.occurrencesCount == 1)
                {
                    return I18n.getInstance().loadString("InlineVariable.confirmationText.single", this.variable.getName());
                }
                return I18n.getInstance().loadString("InlineVariable.confirmationText.multy", this.variable.getName(), new java.lang.Integer(this.occurrencesCount));
            }
        }

        [JavaFlags(0)]
        public virtual void setOccurecnesCount(int occurecnesCount)
        {
            this.occurrencesCount = occurecnesCount;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public override object MemberwiseClone()
        {
            InlineVariableParameters jlo = (InlineVariableParameters)base.MemberwiseClone();
            return (object)jlo;
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        [InnerAttribute]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/elrevia/tg/sci/SciTextPositions;")]
        public class SelectionPositions : SciTextPositions
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private InlineVariableParameters owner;

            public virtual int getStartOffset()
            {
                // Returns the owner's current selStart, not a value captured when this view was
                // created.
                return this.owner.selStart;
            }

            public virtual int getEndOffset()
            {
                return this.owner.selEnd;
            }

            public virtual int getEndColumn()
            {
                throw new java.lang.RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getEndLine()
            {
                throw new java.lang.RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartColumn()
            {
                throw new java.lang.RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartLine()
            {
                throw new java.lang.RuntimeException("The method or operation is not implemented.");
            }

            public SelectionPositions(InlineVariableParameters owner)
            {
                this.owner = owner;
                {
                    if (owner == null) com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

        }

    }

}
