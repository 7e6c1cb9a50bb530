using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create
{
	/// <summary>
	/// After a constraint link is created, the constrained element (the link's destination) takes
	/// the constraint's (the source's) uin in a @mod__constraintReferencedElement property, the one
	/// ConsraintLinkPostDeletePerformer clears and ConstraintLinkPerformer moves. Written from those
	/// siblings and the class model provider.
	/// </summary>
	public class ConstraintLinkPostCreatePerformer : BasicPostCreatePerformer
	{
		protected override void PostCreate(Entity parent, Entity child, Entity template)
		{
			Elrevia.Together.OpenAPI3.Model.Elements.Link link = child as Elrevia.Together.OpenAPI3.Model.Elements.Link;
			if (link == null || link.Source == null || link.Destination == null)
				return;
			string uin = link.Source.getUniqueName().getUin();
			if (!ConstraintLinkCreatePerformer.IsReferenced((Entity)link.Destination, uin))
			{
				try
				{
					((PropertyMap)link.Destination).addProperty(ConstraintLinkCreatePerformer.REFERENCE_PROPERTY, uin);
				}
				catch (VetoException)
				{
				}
			}
			// persistent properties of the constrained element have changed
			((PropertyCache)(object)link.Destination).ClearPropertyCache(null, true);
			PerformerUtils.RefreshDepedantElements(child);
		}
	}
}
