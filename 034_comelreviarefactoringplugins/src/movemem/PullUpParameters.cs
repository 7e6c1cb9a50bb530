/*
 * Pull-up parameters whose inheritance tree is the ancestor tree of the source class. With no
 * tree, or a tree whose root has no children, there is nothing to pull up into, so a
 * RefactoringException with a localized message is thrown.
 */
using com.ms.vjsharp.util;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.inheritance;
using com.elrevia.refactoring.plugins.searcher.inheritance;

using com.elrevia.refactoring.plugins.@base;

namespace com.elrevia.refactoring.plugins.movemem
{
    public class PullUpParameters : UpDownParameters
    {
        public PullUpParameters(SciMember[] members) : base(members)
        {
        }

        public override InheritanceNode createInheritanceTree()
        {
            AncestorsSearcher searcher = new AncestorsSearcher(false);
            InheritanceNode tree = searcher.getAncestorsTree(getSrcClass());
            if (tree == null || !tree.getChildNodes().hasNext())
            {
                throw new RefactoringException(I18n.getInstance().loadString("PullUp.no.ancestors"));
            }
            return tree;
        }
    }
}
