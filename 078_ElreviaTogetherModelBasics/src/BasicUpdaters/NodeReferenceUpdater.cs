using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Update;

namespace Elrevia.Together.ModelBasics.BasicUpdaters
{
	/// <summary>
	/// Places a node's reference in a diagram (085's reference collection) after the model's own
	/// structure: a node is shown inside the reference of its parent entity, or at the top of the
	/// diagram when its parent is the diagram or the diagram's owner; a reference's children are its
	/// entity's children. In no file; written from its subclasses in 086 and 052, which narrow
	/// these rules, as ReferenceCollectionUpdater is for the diagram itself.
	/// </summary>
	public class NodeReferenceUpdater : INodeReferenceUpdater
	{
		#region INodeReferenceUpdater Members
		public virtual void resolveParentReference(Entity origin, ReferenceCollection refColl, ref Reference draftParent, Reference template)
		{
			// The proposed parent reference stands.
		}

		public virtual bool isValidParentReference(Entity origin, ReferenceCollection refColl, Reference parentRef, Reference template)
		{
			if (parentRef == null)
				return false;
			Entity parent = getParentReferenceEntity(origin, refColl);
			if ((object)parentRef == (object)refColl)
				return (object)parent == (object)refColl || (object)parent == (object)refColl.getParent();
			return (object)parentRef.getEntity() == (object)parent;
		}

		public virtual EntityEnumeration getChildReferenceEntities(Reference reference, ReferenceCollection refColl)
		{
			Container container = reference.getEntity() as Container;
			return container == null ? null : container.childEntities();
		}

		public virtual Entity getParentReferenceEntity(Entity origin, ReferenceCollection refColl)
		{
			return origin.getParent();
		}
		#endregion
	}
}
