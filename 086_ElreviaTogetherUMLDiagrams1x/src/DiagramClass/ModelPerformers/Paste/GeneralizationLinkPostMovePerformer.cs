using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Paste
{
	/// <summary>
	/// After a generalization or implementation link moves to another declaring element, moves the
	/// destination's entry in the extends or implements property from the old declaring element to
	/// the new one. Written from its callers (the class model providers, 052's
	/// GeneralizationLinkPostMovePerformer20).
	/// </summary>
	public class GeneralizationLinkPostMovePerformer : BasicPostMovePerformer
	{
		private readonly IGeneralizationLinkHelper helper;

		public GeneralizationLinkPostMovePerformer() : this(new GeneralizationLinkHelper())
		{
		}

		public GeneralizationLinkPostMovePerformer(IGeneralizationLinkHelper helper)
		{
			this.helper = helper;
		}

		protected override void PostMove(Entity link, string oldUin, Entity oldParent, Reference parentReference)
		{
			IDSElement newDeclaring = DMPerformerUtil.FindDSElement(link.getParent() as Element);
			IDSElement oldDeclaring = DMPerformerUtil.FindDSElement(oldParent);
			Element destination = ((Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Destination;
			if (newDeclaring == null || oldDeclaring == null || destination == null)
				return;
			string target = destination.getPropertyValue("$qualified_name");
			string propertyName = helper.GetDSPropertyName(link.getUniqueName().getMetaclass());
			foreach (IDSProperty property in oldDeclaring.GetProperties(propertyName))
			{
				if (property.Value == target)
				{
					property.Value = null;
					break;
				}
			}
			newDeclaring.addProperty(propertyName, target);
		}
	}
}
