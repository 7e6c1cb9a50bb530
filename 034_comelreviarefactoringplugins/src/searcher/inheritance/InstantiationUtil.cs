/*
 * Follows a chain of template instantiations and child instantiations back to the class they were
 * made from, and stops at the first class that is neither kind.
 */
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.searcher.inheritance
{
    public class InstantiationUtil
    {
        public static SciClass getRealTemplate(SciClass sciClass)
        {
            SciClass current = sciClass;
            while (true)
            {
                // Each pass removes one layer. A plain class, including the input itself, is
                // returned unchanged. Each step's result is cast to SciClass, so a non-class
                // result throws InvalidCastException.
                if (current is SciTemplateInstantiation)
                {
                    SciTemplateInstantiation instantiation = (SciTemplateInstantiation)current;
                    current = (SciClass)instantiation.getInstantiatedTemplate();
                }
                else if (current is SciTemplateChildInstantiation)
                {
                    SciTemplateChildInstantiation instantiation = (SciTemplateChildInstantiation)current;
                    current = (SciClass)instantiation.getInstantiatedObject();
                }
                else
                {
                    break;
                }
            }
            return current;
        }
    }
}
