/*
 * Applies renames and reference changes directly on the Sci model, with no deferred work: commit
 * is empty. For a reference it tries several strategies in order and reports the changed text
 * through a wrapper that reads offsets on demand. Name text for references comes from the
 * element's current name, through getNewElementName and getRefNameToChange.
 */
using System;
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.diagnostic;

namespace com.elrevia.refactoring.plugins.changer
{
    [JavaFlags(1056)]
    public abstract class DeepChangerImpl : ChangerBase
    {
        /// <summary>
        /// Tries three strategies in turn. First it binds the reference to el2change. Next it sets
        /// the reference text to getRefNameToChange. Last, for a reference expression, it replaces
        /// it with a new expression built from el2change.getName(), which ignores any override of
        /// getRefNameToChange. It returns null when none of these is allowed.
        /// </summary>
        public override com.elrevia.tg.sci.SciTextPositions changeReference(com.elrevia.tg.sci.SciReference @ref, com.elrevia.tg.sci.SciElement el2change)
        {
            if (@ref.canSetReferencedElement(el2change))
            {
                @ref.setReferencedElement(el2change);
                return new PositionsWrapper(@ref);
            }
            System.String newRefName = getRefNameToChange(@ref, el2change);

            if (@ref.canSetReferenceText(newRefName))
            {
                @ref.setReferenceText(newRefName);
                return new PositionsWrapper(@ref);
            }
            else if (@ref is com.elrevia.tg.sci.SciReferenceExpression)
            {
                com.elrevia.tg.sci.SciReferenceExpression rexp = (com.elrevia.tg.sci.SciReferenceExpression)@ref;
                try
                {
                    // A factory failure to parse the name falls through to the null result instead
                    // of propagating.
                    com.elrevia.tg.sci.SciExpression expression = el2change.getProject().getGenericFactory().newExpression(el2change.getName());
                    if (rexp.canReplace(expression))
                    {
                        com.elrevia.tg.sci.SciObject sciObj = rexp.replace(expression);
                        return new PositionsWrapper(sciObj);
                    }
                }
                catch (com.elrevia.tg.sci.SciGenericFactoryException)
                {
                    // then do nothing
                }
            }
            return null;
        }

        /// <summary>
        /// Returns false without renaming when the model refuses the name.
        /// </summary>
        public override bool renameElement(com.elrevia.tg.sci.SciElement element, System.String newName)
        {
            if (element.canSetName(newName))
            {
                element.setName(newName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Nothing is flushed here; each change above has already been applied when it was made.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public override void commit()
        {
        }

        [JavaFlags(4)]
        public override System.String getNewElementName(com.elrevia.tg.sci.SciElement element)
        {
            return element.getName();
        }
        /// <summary>
        /// The offsets are looked up again from the wrapped object on every call, so they follow
        /// later edits. A missing position or a negative offset reads as 0.
        /// </summary>
        private class PositionsWrapper : com.elrevia.tg.sci.SciTextPositions
        {
            internal PositionsWrapper(SciObject sciObj)
            {
                this.sciObject = sciObj;
            }
            public virtual int getStartOffset()
            {
                com.elrevia.tg.sci.SciTextPositions pos = SciTools.getSafePositions(sciObject);
                if (pos == null)
                {
                    return 0;
                }
                int offset = pos.getStartOffset();
                return (offset >= 0) ? offset : 0;
            }
            public virtual int getEndOffset()
            {
                com.elrevia.tg.sci.SciTextPositions pos = SciTools.getSafePositions(sciObject);
                if (pos == null)
                {
                    return 0;
                }

                int offset = pos.getEndOffset();
                return (offset >= 0) ? offset : 0;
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

            private com.elrevia.tg.sci.SciObject sciObject;
        }

        [JavaFlags(0)]
        public DeepChangerImpl() : base()
        {
        }
    }
}
