/*
 * Push-down parameters whose inheritance tree is the source class's node in a descendants search
 * over the whole project. The searcher is built and run once on first use and then cached. A
 * missing node, or one with no children, means there is nowhere to push down to, so a
 * RefactoringException is thrown.
 */
using com.ms.vjsharp.util;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.inheritance;
using com.elrevia.refactoring.plugins.searcher.inheritance;

using com.elrevia.refactoring.plugins.@base;

namespace com.elrevia.refactoring.plugins.movemem
{
    public class PushDownParameters : UpDownParameters
    {
        private DescendantsSearcher m_searcher;

        public PushDownParameters(SciMember[] members) : base(members)
        {
        }

        public override InheritanceNode createInheritanceTree()
        {
            InheritanceNode tree = getDescendantsSearcher().findNode(getSrcClass());
            if (tree == null || !tree.getChildNodes().hasNext())
            {
                throw new RefactoringException(I18n.getInstance().loadString("PushDown.no.descendants"));
            }
            return tree;
        }

        public virtual DescendantsSearcher getDescendantsSearcher()
        {
            // The first call runs a search over the source class's entire project, and later calls
            // reuse its result.
            if (m_searcher == null)
            {
                m_searcher = new DescendantsSearcher(false);
                m_searcher.search(getSrcClass().getProject());
            }
            return m_searcher;
        }
    }
}
