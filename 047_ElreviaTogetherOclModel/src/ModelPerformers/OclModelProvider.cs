/*
 * Provides two extension providers for the OCL module. MDModelProvider carries the Constraint and
 * SemanticLink metadata. ModelProvider routes a constraint's $body and @language properties, and
 * the linking, creation and deletion of SemanticLinks, to this module's performers. OclModule
 * loads the first during preload and the second during load.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.Ocl.Model.ModelPerformers
{
	public class MDModelProvider : ModelExtensionProvider
	{
		public MDModelProvider(string group)
			: base(group)
		{
			this.addMetaData(new ConstraintData());
			this.addMetaData(new SemanticLinkData());
        }
    }

    public class ModelProvider : ModelExtensionProvider
    {
        public ModelProvider(string group)
            : base(group)
        {
            this.AddPerformers();
        }

        private void AddPerformers()
        {
			this.addPerformer( "CProperty", "$body", new MacroBodyPropertyPerformer() );
			this.addPerformer( "CProperty", "@language", "Constraint", new ConstraintLanguagePropertyPerformer() );

			this.addPerformer( "Link", "SemanticLink", new DMLinkPerformer() );
			this.addPerformer( "Create", "SemanticLink", new SemanticLinkCreatePerformer() );
			this.addPerformer( "Delete", "SemanticLink", new SemanticLinkDeletePerformer() );
        }
    }
}
