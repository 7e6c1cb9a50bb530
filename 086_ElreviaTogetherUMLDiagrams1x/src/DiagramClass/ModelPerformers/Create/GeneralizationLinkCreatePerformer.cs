using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create
{
	/// <summary>
	/// Creates a generalization or implementation link under the metaclass the helper gives for its
	/// ends; refuses a second link between the same ends and a link that would close an inheritance
	/// cycle. Written from its callers (the class model providers, 052's GeneralizationLinkCreatePerformer20).
	/// </summary>
	public class GeneralizationLinkCreatePerformer : DMCreateLinkPerformer
	{
		private readonly IGeneralizationLinkHelper helper;

		public GeneralizationLinkCreatePerformer() : this(new GeneralizationLinkHelper())
		{
		}

		public GeneralizationLinkCreatePerformer(IGeneralizationLinkHelper helper)
		{
			this.helper = helper;
		}

		protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
		{
			if (!base.CanCreate(parent, childMetaclass, template, source, destination))
				return false;
			if (destination == null)
				return true;
			return !helper.IsLinkExists(parent, source, destination) && !helper.IsInheritanceExists(destination, source);
		}

		protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
		{
			return base.Create(parent, helper.AdjustLinkMetaclass(source, destination, childMetaclass), template, source, destination);
		}
	}
}
