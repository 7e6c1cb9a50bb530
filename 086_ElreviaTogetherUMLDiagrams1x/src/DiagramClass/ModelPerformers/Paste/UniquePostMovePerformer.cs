using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Paste
{
	/// <summary>
	/// After a classifier, member or namespace moves, its name stays unique in its new parent: when
	/// another child of the same metaclass there holds the name, the moved element takes the next
	/// free one of its metaclass ("Class2" ...), as its create performers name a new element (057's
	/// DSUtils). Written from its callers (the class model provider, "PostMove" of the classifiers,
	/// members and namespaces).
	/// </summary>
	public class UniquePostMovePerformer : BasicPostMovePerformer
	{
		protected override void PostMove(Entity movedEntity, string oldUin, Entity oldParent, Reference parentReference)
		{
			Entity parent = movedEntity == null ? null : movedEntity.getParent();
			if (parent == null)
				return;
			string name = movedEntity.getPropertyValue("$name");
			string metaclass = movedEntity.getUniqueName().getMetaclass();
			if (name == null || !HasNamesake(parent, movedEntity, name, metaclass))
				return;
			IDSElement dsParent = DMPerformerUtil.FindDSElement(parent);
			if (dsParent == null)
				return;
			try
			{
				movedEntity.setPropertyValue("$name", DSUtils.GenerateNewDSElementName(dsParent, metaclass.Substring(metaclass.LastIndexOf(':') + 1)));
			}
			catch (VetoException)
			{
			}
		}

		/// <summary>Another child of the parent, of the same metaclass, holds the name.</summary>
		private static bool HasNamesake(Entity parent, Entity entity, string name, string metaclass)
		{
			EntityEnumeration children = parent.childEntities();
			while (children.hasMoreElements())
			{
				Entity child = children.next();
				if (child != entity && !child.isDeleted() && child.getUniqueName().getMetaclass() == metaclass
					&& child.getPropertyValue("$name") == name)
					return true;
			}
			return false;
		}
	}
}
