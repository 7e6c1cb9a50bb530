/*
 * A predicate over SciReference values. The shared CLASSIFIER_FILTER accepts a reference only when
 * it resolves to an element whose kind is in a fixed set.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.searcher.references
{
    [JavaInterface]
    public interface ReferenceFilterCondition
    {
        /// <summary>
        /// One shared instance; ClassifierFilter has no fields, so a single object serves every
        /// caller.
        /// </summary>
        public static readonly ReferenceFilterCondition CLASSIFIER_FILTER = new ClassifierFilter();

        bool fulfilled(SciReference sciReference);

        [JavaInterfaces("1;com/elrevia/refactoring/plugins/searcher/references/ReferenceFilterCondition;")]
        [JavaFlags(40)]
        public class ClassifierFilter : ReferenceFilterCondition
        {
            public virtual bool fulfilled(SciReference sciReference)
            {
                if (sciReference == null)
                {
                    return false;
                }

                // A reference that resolves to no element is rejected here instead of being
                // dereferenced.
                SciElement referencedElement = sciReference.getReferencedElement();
                return referencedElement != null && isClassifierKind(referencedElement.getKind());
            }

            private bool isClassifierKind(int kind)
            {
                // Accepts exactly six kind codes: 1, 2, 3, 4, 5 and 25. Any other kind, for
                // example 6, returns false.
                if (kind != 1 && kind != 5 && kind != 4 && kind != 3 && kind != 2 && kind != 25)
                {
                    return false;
                }
                
                return true;
            }
        }
    }
}
