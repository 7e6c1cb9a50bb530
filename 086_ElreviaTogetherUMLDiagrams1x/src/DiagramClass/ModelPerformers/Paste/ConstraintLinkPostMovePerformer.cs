using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Paste
{
	/// <summary>
	/// After a constraint link moves (with its constraint, whose uin changes), the constrained
	/// element (the link's destination) keeps its @mod__constraintReferencedElement properties in
	/// step: references to elements no longer found are cleared, as the constraints property
	/// (ConstraintPropertyFactory) clears them, and the constraint's current uin is added unless it
	/// is held. Written from its callers (the class model provider) and the constraint link
	/// performers (ConstraintLinkPerformer, ConsraintLinkPostDeletePerformer).
	/// </summary>
	public class ConstraintLinkPostMovePerformer : BasicPostMovePerformer
	{
		protected override void PostMove(Entity movedEntity, string oldUin, Entity oldParent, Reference parentReference)
		{
			Elrevia.Together.OpenAPI3.Model.Elements.Link link = movedEntity as Elrevia.Together.OpenAPI3.Model.Elements.Link;
			if (link == null || link.Source == null || link.Destination == null)
				return;
			string uin = link.Source.getUniqueName().getUin();
			bool held = false;
			PropertyEnumeration references = ((PropertyMap)link.Destination).properties(ConstraintLinkCreatePerformer.REFERENCE_PROPERTY);
			while (references != null && references.hasMoreElements())
			{
				Property reference = references.next();
				string value = reference.getValue();
				if (value == uin)
				{
					held = true;
				}
				else if (value != null && value.Length != 0 && ModelAccess.getInstance().findElement(value) == null)
				{
					try
					{
						reference.setValue(null);
					}
					catch (VetoException)
					{
					}
				}
			}
			if (!held)
			{
				try
				{
					((PropertyMap)link.Destination).addProperty(ConstraintLinkCreatePerformer.REFERENCE_PROPERTY, uin);
				}
				catch (VetoException)
				{
				}
			}
			// persistent properties of the constrained element may have changed
			((PropertyCache)(object)link.Destination).ClearPropertyCache(null, true);
			PerformerUtils.RefreshDepedantElements(movedEntity);
		}
	}
}
