using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.ModelBasics.BasicUpdaters;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Update
{
	/// <summary>
	/// A class 2.0 on a class or package diagram: placed as any node, its reference showing its
	/// members and ports (ClassShape20 draws them on its outline) but not its parts and
	/// collaboration occurrences, which the composite structure diagram's updater shows. Written
	/// from its callers (the class 2.0 model provider) and its composite structure sibling
	/// DesignClassCSReferenceUdater20.
	/// </summary>
	public class DesignClassReferenceUdater20 : NodeReferenceUpdater
	{
		private static readonly string[] compositeStructureMetaclasses = { "Part20", "CollaborationOccurrence20" };

		public override EntityEnumeration getChildReferenceEntities(Reference reference, ReferenceCollection refColl)
		{
			EntityEnumeration children = base.getChildReferenceEntities(reference, refColl);
			if (children == null)
				return null;
			ArrayList shown = new ArrayList();
			while (children.hasMoreElements())
			{
				Entity child = children.next();
				if (System.Array.IndexOf(compositeStructureMetaclasses, child.getUniqueName().getMetaclass()) < 0)
					shown.Add(child);
			}
			return EnumerationConverter.CreateEntityEnumeration(shown);
		}
	}

	/// <summary>
	/// Gives an element no reference on the diagram (parts and collaboration occurrences on class
	/// and package diagrams): no parent reference is valid and it shows no children. Written from
	/// its callers (the class 2.0 model provider).
	/// </summary>
	public class EmptyNodeReferenceUpdater : NodeReferenceUpdater
	{
		public override bool isValidParentReference(Entity origin, ReferenceCollection refColl, Reference parentRef, Reference template)
		{
			return false;
		}

		public override EntityEnumeration getChildReferenceEntities(Reference reference, ReferenceCollection refColl)
		{
			return null;
		}
	}
}
