/*
 * Keeps DependencyCache in step with SemanticLinks. When a link is created, its destination ID is
 * mapped to its source ID just before commit. When a link is deleted, that destination ID's entry
 * is removed before the base deletion runs.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.Ocl.Model;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

namespace Elrevia.Together.Ocl.Model.ModelPerformers
{
	internal class SemanticLinkCreatePerformer : DMCreateLinkPerformer
	{
		public SemanticLinkCreatePerformer()
			: base()
		{
		}

		protected override void BeforeCommit(Entity newEntity, Entity template)
		{
			base.BeforeCommit(newEntity, template);
			DependencyCache.Instance.Put( newEntity.Destination.getUniqueName().getID(),
				                          newEntity.Source.getUniqueName().getID() );
		}
	}
}

namespace Elrevia.Together.Ocl.Model.ModelPerformers
{
	internal class SemanticLinkDeletePerformer : DMDeletePerformer
	{
		public SemanticLinkDeletePerformer()
			: base()
		{
		}

        protected override bool Delete(Entity entity)
        {
			// The entry is removed before the base call, so it is gone even if the base deletion
			// reports failure.
			DependencyCache.Instance.Remove( entity.Destination.getUniqueName().getID() );
			return base.Delete(entity);
        }
	}

}
