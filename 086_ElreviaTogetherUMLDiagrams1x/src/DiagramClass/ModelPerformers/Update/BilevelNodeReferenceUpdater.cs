using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.ModelBasics.BasicUpdaters;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update
{
	/// <summary>
	/// Places nodes on two levels only: a classifier at the top of the diagram, its members
	/// (operations, attributes, constructors, literals) inside the classifier's reference, and
	/// nothing deeper. Written from its callers (the class model providers register it for the
	/// classifiers and members of the class and package diagrams).
	/// </summary>
	public class BilevelNodeReferenceUpdater : NodeReferenceUpdater
	{
		public override bool isValidParentReference(Entity origin, ReferenceCollection refColl, Reference parentRef, Reference template)
		{
			if (!base.isValidParentReference(origin, refColl, parentRef, template))
				return false;
			return (object)parentRef == (object)refColl || (object)parentRef.getParentReference() == (object)refColl;
		}

		public override EntityEnumeration getChildReferenceEntities(Reference reference, ReferenceCollection refColl)
		{
			return (object)reference.getParentReference() == (object)refColl ? base.getChildReferenceEntities(reference, refColl) : null;
		}
	}
}
