/*
 * Plugs the OCL module into the host in stages. Preload registers the metadata provider, load
 * registers the performers and the diagram provider, and postload initialises the parser log.
 * Install does nothing.
 */
using Elrevia.Together.Ocl.Model.ModelPerformers;
using Elrevia.Together.Ocl.Model.Shapes;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using com.tormera.modules.impl.ocl;
using com.tormera.modules.impl.ocl.cs;
using com.tormera.modules.impl.ocl.cs.haders;
using com.tormera.modules.impl.ocl.model.serialization;
using uk.ac.kent.cs.ocl20.semantics;
using uk.ac.kent.cs.ocl20.semantics.model.contexts;
using Elrevia.Together.Ocl;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.Ocl.Model
{
	class OclModule : TogetherPlugin
    {
        public override void OnPreload()
        {
            // Metadata for Constraint and SemanticLink is loaded in the earliest stage, ahead of
            // the performers that act on those elements in OnLoad.
            ExtensionManagerAccess.Manager.Load(
                new MDModelProvider("Module.Ocl")
            );
        }

		public override void OnInstall()
		{	

		}

        public override void OnLoad()
        {
			ExtensionManagerAccess.Manager.Load
            (
                new ModelProvider("Module.Ocl"),
				new DiagramProvider("Module.Ocl")
			);
	    }

        public override void OnPostload()
        {
			ParserLog.init();
        }
    }
}
