/*
 * Tracks edits to a template's constraint clause for BaseChanges: the old text, the start offset
 * and the new text are all taken from or written to the template's constraints list. When the
 * template has no list, the old text is empty, the offset is -1, and new text is ignored.
 */
using System;
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.plugins.diagnostic;
using com.elrevia.refactoring.api;

namespace com.elrevia.refactoring.plugins.changer
{
	public class ConstraintChanges : BaseChanges
	{
        /// <summary>
        /// Set once in the constructor before init() runs, because init relies on the overrides
        /// below, which read it.
        /// </summary>
        private readonly com.elrevia.tg.sci.SciTemplate template;
		public  ConstraintChanges(com.elrevia.tg.sci.SciTemplate sciTempl)
		{
			template = sciTempl;
			init();
		}

		[JavaFlags(4)]
        public override System.String createOldText()
		{
			com.elrevia.tg.sci.SciTemplateConstraintsList csInt = template.getConstraintsList();
			// Gives an empty string when the template has no constraints list.
			return csInt != null ? csInt.getText() : "";
		}

		[JavaFlags(4)]
        public override int calculateBaseOffset()
		{
			// The offset is the smallest start among the constraints, whatever order they are
			// listed in; for example, starts of 40, 25 and 31 give 25. A list with no constraints
			// keeps -1, and a negative minimum is logged and becomes 0. A missing list returns -1
			// without logging.
			com.elrevia.tg.sci.SciTemplateConstraintsList csInt = template.getConstraintsList();
            if (csInt != null)
            {
                int returnValue = -1;
                bool first = true;
                com.elrevia.tg.sci.enums.SciTemplateConstraintEnumeration e = csInt.getConstraints();
                while (e.hasMoreElements())
                {
                    com.elrevia.tg.sci.SciTemplateConstraint t = e.nextSciTemplateConstraint();
                    int curStart = t.getPositions().getStartOffset();
                    if (first)
                    {
                        first = false;
                        returnValue = curStart;
                    }
                    else
                    {
                        if (returnValue > curStart)
                        {
                            returnValue = curStart;
                        }
                    }
                }
                if (returnValue < 0)
                {
                    Logger.getLogger().severe("TemplateConstraint has wrong (negative) start offset: " + template.getQualifiedName());
                    return 0;
                }
                return returnValue;
            }
            else
            {
				return -1;
			}
        }

		[JavaFlags(4)]
        public override void setNewText(java.lang.StringBuffer newText)
		{
			com.elrevia.tg.sci.SciTemplateConstraintsList csInt = this.template.getConstraintsList();
            // Without a constraints list the new text is dropped.
            if (csInt != null)
            {
                csInt.setText(newText.ToString());
            }
        }

        [JavaFlags(4)]
        public override SciObject getBase()
		{
            return this.template;
		}

        [JavaFlags(4)]
        public override void dumpBaseElement()
		{
            com.elrevia.refactoring.diagnostic.Diagnostic.trace("Template = " + SciDiagnostic.toString(getBase()));
        }
	}
}
