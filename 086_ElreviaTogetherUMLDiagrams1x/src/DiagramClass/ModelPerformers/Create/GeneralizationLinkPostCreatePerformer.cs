using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create
{
	/// <summary>
	/// After a generalization or implementation link is created, adds the destination's qualified
	/// name to the declaring element's (the link's parent's) extends or implements property (the one the pre-delete and
	/// link performers clear). Written from its callers (the class model providers, 052's
	/// GeneralizationLinkPostCreatePerformer20).
	/// </summary>
	public class GeneralizationLinkPostCreatePerformer : BasicPostCreatePerformer
	{
		private readonly IGeneralizationLinkHelper helper;

		public GeneralizationLinkPostCreatePerformer() : this(new GeneralizationLinkHelper())
		{
		}

		public GeneralizationLinkPostCreatePerformer(IGeneralizationLinkHelper helper)
		{
			this.helper = helper;
		}

		protected override void PostCreate(Entity parent, Entity child, Entity template)
		{
			IDSElement declaringElement = DMPerformerUtil.FindDSElement((child.getParent() ?? parent) as Element);
			Element destination = ((Elrevia.Together.OpenAPI3.Model.Elements.Link)child).Destination;
			if (declaringElement == null || destination == null)
				return;
			string linkMetaclass = child.getUniqueName().getMetaclass();
			declaringElement.addProperty(helper.GetDSPropertyName(linkMetaclass), destination.getPropertyValue("$qualified_name"));
		}
	}
}
