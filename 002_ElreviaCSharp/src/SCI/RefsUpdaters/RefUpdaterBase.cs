/*
 * Gives reference updaters a way to save a reference with its target and re-apply it later. It
 * also collects references to an element by visiting them from the project's root namespace.
 */
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI.RefsUpdaters
{
	internal class RefUpdaterBase
	{
		protected class _RefPersist
		{
			SciReference     _ref;
			SciElement _referencedElement;

			public _RefPersist( SciReference aRef, SciElement referencedElement)
			{
				_ref               = aRef;
				_referencedElement = referencedElement;
			}
			public void UpdateRef()
			{
				// Writes the saved target back onto the reference.
				_ref.ReferencedElement = _referencedElement;
			}
		}
		public static void CollectReferences(SciProject proj, SciElement sciElementReferenced, SciReferenceVisitor visitor )
		{
			proj.RootNamespace.VisitReferences(visitor, sciElementReferenced );
		}
		public static void CollectReferencesToClassWithInnerClasses(SciClass sciClass, SciReferenceVisitor visitor )
		{
			CollectReferences(sciClass.Project, sciClass, visitor);
		}
	}
}
