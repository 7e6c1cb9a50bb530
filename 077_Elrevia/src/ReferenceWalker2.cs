/*
 * Finds references to a given element by asking each file scope of a project to report them to a
 * visitor, recursing over nested classes. ReferenceEntry remembers a reference, its target and the
 * target's qualified name at capture time, so the target can be assigned again later.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.VS;

internal class ReferenceWalker2
{
    public static void VisitProjectReferences(SciProject aSciProject, SciElement sciElement, SciReferenceVisitor visitor)
    {
        // The cast comes first: null passes through it and is stopped by the check below, but a
        // non-null project that is not a ClsProject throws InvalidCastException.
        ClsProject clsProject = (ClsProject)aSciProject;
        if (aSciProject == null)
        {
            return;
        }
        foreach (SciScope scope in clsProject.GetFiles())
        {
            scope.VisitReferences(visitor, sciElement);
        }
    }

    public static void VisitClassReferences(SciProject aSciProject, SciClass sciClass, SciReferenceVisitor visitor)
    {
        VisitProjectReferences(aSciProject, (SciElement)sciClass, visitor);
        foreach (SciClass aClass in sciClass.Classes)
        {
            VisitClassReferences(aSciProject, aClass, visitor);
        }
    }

    protected class ReferenceEntry
    {
        private SciReference reference;
        private SciElement referencedElement;
        private string oldName;

        public ReferenceEntry(SciReference aRef, SciElement referencedElement)
        {
            this.reference = aRef;
            this.referencedElement = referencedElement;
            // Captured now, so GetQualifiedName returns the name from before any rename.
            this.oldName = referencedElement.QualifiedName;
        }

        public string GetQualifiedName()
        {
            return this.oldName;
        }

        public void UpdateReference(SciElement recoveredElement)
        {
            try
            {
                // With a null argument the original target is assigned; nothing is assigned unless
                // CanSetReferencedElement accepts, and any exception is swallowed.
                SciElement correctElement = recoveredElement != null ? recoveredElement : this.referencedElement;
                if (this.reference.CanSetReferencedElement(correctElement))
                {
                    this.reference.ReferencedElement = correctElement;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
