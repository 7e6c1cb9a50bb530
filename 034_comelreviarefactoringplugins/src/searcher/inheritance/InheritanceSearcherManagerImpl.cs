/*
 * Builds a hierarchy searcher for the one class, struct or interface selected in a refactoring
 * invocation. The manager validates the selection and passes the class to a private searcher. That
 * searcher's constructor runs the descendant search right away over every namespace that
 * SciHelper.getProjectsToSearchIn returns, so roots and descendant trees are ready when it is
 * returned. Ancestor trees come from a second searcher, which is created only when the first
 * ancestor tree is requested.
 */
using com.elrevia.refactoring.service.inheritance;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;


namespace com.elrevia.refactoring.plugins.searcher.inheritance
{
    public class InheritanceSearcherManagerImpl : InheritanceSearcherManager
    {
        public override InheritanceSearcher getDescendantsSearcher(RefactoringInvocationContext context)
        {
            SciObject [] sciObjects = RefactoringUtils.getSciObjectsFromContext(context);

            // A null selection, an empty or multi-object selection, or a selected object that is
            // not a class all skip this block and reach the exception below.
            if (sciObjects != null && sciObjects.Length == 1 && sciObjects[0] is SciClass)
            {
                SciClass cls = (SciClass)sciObjects[0];

                // Only these three kinds produce a searcher; a class of any other kind also falls
                // through to the exception.
                switch (cls.getKind())
                {
                    case com.elrevia.tg.sci.SciElementKind.CLASS:
                    case com.elrevia.tg.sci.SciElementKind.STRUCT:
                    case com.elrevia.tg.sci.SciElementKind.INTERFACE:
                        {
                            InheritanceSearcherImpl searcher = new InheritanceSearcherImpl(this, cls);
                            return searcher;
                        }

                }
            }
    
            throw new RefactoringException("You should select a single class or interface to view hierarchy");
        }
    
        private class InheritanceSearcherImpl : InheritanceSearcher
        {  
            private DescendantsSearcher descendantsSearcher;
            private AncestorsSearcher ancestorsSearcher;
            private SciClass targetClass;

            public InheritanceSearcherImpl(InheritanceSearcherManagerImpl manager, SciClass cls)
            {
                this.targetClass = cls;
                // One searcher instance collects the results from every project searched in the
                // loop below, so getRoots sees all of them together.
                descendantsSearcher = new DescendantsSearcher(true);

                SciNamespaceEnumeration projectsToSearchIn = 
                    SciHelper.getProjectsToSearchIn(new SciClass[]{cls}, true);

                while (projectsToSearchIn.hasMoreElements())
                {
                    descendantsSearcher.search(projectsToSearchIn.nextSciNamespace());
                }
                        
            }

            public InheritanceNodeIterator getRoots()
            {
                return descendantsSearcher.getRoots();
            }

            /// <summary>
            /// Looks cls up in the tree the constructor already built; no new search runs here.
            /// </summary>
            public InheritanceNode getDescendantsTree(SciClass cls)
            {
                return descendantsSearcher.findNode(cls);
            }

            public SciClass getTargetClass()
            {
                return targetClass;
            }

            public InheritanceNode getAncestorsTree(SciClass cls)
            {
                return getAncestorsSearcher().getAncestorsTree(cls);
            }

            private AncestorsSearcher getAncestorsSearcher()
            {
                // The ancestor searcher is created on the first call only, so callers who only
                // view descendants never build one.
                if (ancestorsSearcher == null)
                {
                    ancestorsSearcher = new AncestorsSearcher(true);
                }
                return ancestorsSearcher;
            }

        }
    }
}
