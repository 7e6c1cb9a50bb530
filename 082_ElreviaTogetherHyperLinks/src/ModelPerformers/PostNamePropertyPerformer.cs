using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.HyperLinks.ModelPerformers
{
	/// <summary>
	/// After a change that renames an element's unique name (its "$Params", its "$name"), the
	/// elements it links to still hold its old address: their link to it is dropped as dangling
	/// and linked again to the element as it is named now (HyperlinkModule registers it).
	/// </summary>
	public class PostNamePropertyPerformer : BasicPostPropertyPerformer
	{
		protected override void PostSetValue(Element element, string propName, string newValue, string oldValue)
		{
			if (element != null && !(element is Reference))
				Relink(element);
		}

		/// <summary>
		/// Links the element's link targets back to it; AddHyperlink keeps a side that holds the
		/// link, and GetHyperlinks has dropped the target's dangling one.
		/// </summary>
		internal static void Relink(Element element)
		{
			ElementEnumeration targets = HyperLinkUtils.GetHyperlinks(element);
			while (targets.hasMoreElements())
				HyperLinkUtils.AddHyperlink(element, targets.next());
		}
	}

	/// <summary>
	/// The rename of a source element (classifier, operation, attribute, namespace): the
	/// element's links and those of its content, whose unique names hold the new name, are
	/// linked again.
	/// </summary>
	public class SciPostNamePropertyPerformer : PostNamePropertyPerformer
	{
		protected override void PostSetValue(Element element, string propName, string newValue, string oldValue)
		{
			base.PostSetValue(element, propName, newValue, oldValue);
			RelinkContent(element as Entity);
		}

		internal static void RelinkContent(Entity entity)
		{
			if (entity == null)
				return;
			EntityEnumeration children = entity.childEntities();
			while (children.hasMoreElements())
			{
				Entity child = children.next();
				Relink(child);
				RelinkContent(child);
			}
		}
	}

	/// <summary>
	/// After a move, the moved element's unique name and its content's are new: their links are
	/// linked again.
	/// </summary>
	public class PostMovePerformer : BasicPostMovePerformer
	{
		protected override void PostMove(Entity movedEntity, string oldUin, Entity oldParent, Reference parentReference)
		{
			if (movedEntity == null)
				return;
			PostNamePropertyPerformer.Relink(movedEntity);
			SciPostNamePropertyPerformer.RelinkContent(movedEntity);
		}
	}

	/// <summary>
	/// Before an element is deleted, the links to it are removed from the elements it links to.
	/// </summary>
	public class PreDeletePerformer : BasicPreDeletePerformer
	{
		protected override void PreDelete(Entity entity)
		{
			ElementEnumeration targets = HyperLinkUtils.GetHyperlinks(entity);
			while (targets.hasMoreElements())
				HyperLinkUtils.RemoveHyperlink(entity, targets.next());
		}
	}

	/// <summary>
	/// A classifier's links ("@url"), kept as its source's doc-comment tags, as an operation's
	/// and an attribute's are (070's multi-tag performer).
	/// </summary>
	public class HyperlinkPropertiesPerformer : Elrevia.Together.ModelPerformers.Properties.MultiTagPropertyPerformer
	{
	}
}
