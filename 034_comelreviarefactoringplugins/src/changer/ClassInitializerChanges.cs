using System;
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.plugins.diagnostic;
using com.elrevia.refactoring.diagnostic;
using com.elrevia.refactoring.plugins.util.sci;

namespace com.elrevia.refactoring.plugins.changer
{
    /// <summary>
    /// Encapsulates changes over expression list in constructor initializer.
    /// </summary>
    public class ClassInitializerChanges : BaseChanges
    {
        private com.elrevia.tg.sci.SciExpressionList initializerList;
        private com.elrevia.tg.sci.SciOperation ownerConstructor;
        /// <summary>
        /// Creates a new instance of ClassInitializerChanges.
        /// </summary>
        /// <param name="">constructor - owner constructor for the initializers being changed</param>
        public ClassInitializerChanges(com.elrevia.tg.sci.SciOperation constructor)
        {
            // Kind 25 is the constructor kind this class requires; any other operation is refused.
            if (constructor.getKind() != 25)
            {
                // oops, someone has called with the wrong operation kind!
                throw new java.lang.IllegalArgumentException("Illegal argument, should be a constructor" + SciDiagnostic.toString(constructor));
            }
            ownerConstructor = constructor;
            // A constructor without an initializer list is refused here, before init runs.
            initializerList = constructor.getProject().getLanguageHelper().getConstructorInitializerList(constructor);
            if (initializerList == null)
            {
                // oops, no initializers in this operation!
                throw new java.lang.IllegalArgumentException("Illegal argument, constructor should have initializers list" + SciDiagnostic.toString(constructor));
            }
            // The base class must finish its init work.
            init();
        }

        [JavaFlags(4)]
        public override int calculateBaseOffset()
        {
            // The base offset is the start of the first expression. An empty list throws rather
            // than returning an offset.
            com.elrevia.tg.sci.enums.SciExpressionEnumeration list = initializerList.expressions();
            if (list.hasMoreElements())
            {
                com.elrevia.tg.sci.SciExpression expression = list.nextSciExpression();
                return expression.getPositions().getStartOffset();
            }
            throw new java.lang.IllegalArgumentException("Illegal argument, constructor initializers list shouldn't be empty" + SciDiagnostic.toString(ownerConstructor));
        }

        /// <summary>
        /// Copies the old text representation of all the items of the initializer list in the owner constructor
        /// </summary>
        /// <returns>the string representation of the contents of this initializer list.</returns>
        [JavaFlags(4)]
        public override System.String createOldText()
        {
            int expressionBaseOffset = getBaseOffset();
            com.elrevia.tg.sci.enums.SciExpressionEnumeration expressionsList = initializerList.expressions();
            while (expressionsList.hasMoreElements())
            {
                com.elrevia.tg.sci.SciExpression expression = expressionsList.nextSciExpression();
                // Ends with the end offset of the last expression; the substring takes one more
                // character, e.g. base 10 and end 19 gives 10 characters.
                expressionBaseOffset = expression.getPositions().getEndOffset();
            }
            System.String result = ((com.elrevia.tg.sci.SciObject)ownerConstructor.getContainingFile()).getText().Substring(getBaseOffset(), (expressionBaseOffset + 1) - getBaseOffset());
            return result;
        }

        [JavaFlags(4)]
        public override void setNewText(java.lang.StringBuffer newText)
        {
            string text = newText.ToString();
            if (text.Length > 0)
            {
                // A leading ':' is stripped so the list text does not keep the separator before
                // the initializers.
                if (text[0] == ':')
                {
                    // oops, the text contains the initializer separation token, delete it.
                    text = text.Substring(1);
                }
                // Whatever the last character is, it is cut when it is not ')', e.g. "a(1),b(2),"
                // becomes "a(1),b(2)".
                if (text[text.Length - 1] != ')')
                {
                    // oops, the text doesn't contain the initializer ending token, delete it.
                    text = text.Substring(0, text.Length - 1);
                }
            }
            initializerList.setText(text);
        }

        [JavaFlags(4)]
        public override SciObject getBase()
        {
            return ownerConstructor;
        }

        [JavaFlags(4)]
        public override void dumpBaseElement()
        {
            com.elrevia.refactoring.diagnostic.Diagnostic.trace("Routine=" + SciDiagnostic.toString(getBase()));
        }
    }

}
