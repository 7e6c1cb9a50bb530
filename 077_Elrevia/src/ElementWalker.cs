/*
 * Walks a namespace tree depth-first and calls one visitor on the namespace, then on each of its
 * classes, then on each child namespace. With includeMembers it also descends into each class's
 * objects, visiting those that are elements and recursing into nested classes. Null arguments
 * return without visiting anything.
 */
using Elrevia.SCI;

internal class ElementWalker
{
    public delegate void ElementVisitor(SciElement sciElement);

    public static void WalkNamespace(SciNamespace sciNamespace, ElementVisitor visitor, bool includeMembers)
    {
        if (sciNamespace == null || visitor == null)
        {
            return;
        }
        visitor(sciNamespace);
        foreach (SciElement element in sciNamespace.Classes)
        {
            visitor(element);
            if (includeMembers)
            {
                // For a non-class entry, element as SciClass yields null, and WalkClass then
                // returns at once.
                WalkClass(element as SciClass, visitor);
            }
        }
        foreach (SciNamespace child in sciNamespace.Namespaces)
        {
            WalkNamespace(child, visitor, includeMembers);
        }
    }

    public static void WalkClass(SciClass sciClass, ElementVisitor visitor)
    {
        if (sciClass == null || visitor == null)
        {
            return;
        }
        foreach (SciObject sciObject in ((SciContainer)sciClass).Objects)
        {
            if (sciObject is SciElement)
            {
                visitor(sciObject as SciElement);
                if (sciObject is SciClass)
                {
                    WalkClass(sciObject as SciClass, visitor);
                }
            }
        }
    }
}
