/*
 * Registers the hyperlink model performers for "@url" properties, deletions, "$name" and "$Params"
 * changes and moves, then loads them together with the hyperlink actions and installs the global
 * HyperlinkManager. Code that reads HyperlinkManagerAccess.HyperlinkManager before OnLoad gets
 * null, and because that setter ignores later assignments once a manager is set, the first manager
 * stays in place.
 */
using System;

using Elrevia.Together.HyperLinks.Actions;
using Elrevia.Together.HyperLinks.ModelPerformers;
using Elrevia.Together.ModelPerformers.Properties;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;


namespace Elrevia.Together.HyperLinks
{
    public class HyperlinkModule : TogetherPlugin
    {
        public override void OnLoad()
        {
            ModelExtensionProvider provider = new ModelExtensionProvider("Module.HyperLinks");
            
			// hyperlink related model performers 
			provider.addPerformer("CProperty", "@url", "mf:SourceCodeOperation", new MultiTagPropertyPerformer());
			// Operations and attributes use the multi-tag performer for "@url", while classifiers
			// use the hyperlink-specific one.
			provider.addPerformer("CProperty", "@url", "mf:Attribute",           new MultiTagPropertyPerformer());
			provider.addPerformer("CProperty", "@url", "mf:Classifier",          new HyperlinkPropertiesPerformer());
			
			provider.addPerformer("PreDelete", new PreDeletePerformer());

			// One performer instance is shared across the four metaclasses; the move performer
			// below is shared the same way.
			SciPostNamePropertyPerformer sciPostNamePropertyPerformer;
			sciPostNamePropertyPerformer = new SciPostNamePropertyPerformer();
			provider.addPerformer("PostProperty", "$name", "mf:Classifier", sciPostNamePropertyPerformer);
			provider.addPerformer("PostProperty", "$name", "mf:SourceCodeOperation", sciPostNamePropertyPerformer);
			provider.addPerformer("PostProperty", "$name", "mf:Attribute", sciPostNamePropertyPerformer);
			provider.addPerformer("PostProperty", "$name", "mf:Namespace", sciPostNamePropertyPerformer);

			PostNamePropertyPerformer nameParamsPostPropertyPerformer;
			nameParamsPostPropertyPerformer = new PostNamePropertyPerformer();
			// Registered without a metaclass filter, unlike the name performers above.
			provider.addPerformer("PostProperty", "$Params", nameParamsPostPropertyPerformer);

			PostMovePerformer postMovePerformer;
			postMovePerformer = new PostMovePerformer();
			provider.addPerformer("PostMove", "mf:Classifier", postMovePerformer);
			provider.addPerformer("PostMove", "mf:SourceCodeOperation", postMovePerformer);
			provider.addPerformer("PostMove", "mf:Attribute", postMovePerformer);
			provider.addPerformer("PostMove", "mf:Namespace", postMovePerformer);

			// register all extensions
			ExtensionManagerAccess.Manager.Load(provider, new HyperLinkActionsExtensionProvider("Module.HyperLinks"));
        
			// init the the HyperlinkManager
			HyperlinkManagerAccess.HyperlinkManager = new HyperlinkManager();

        }

		public override void OnInstall()
		{
            // Installing loads only the action provider; the model performers and the manager are
            // added in OnLoad.
            ExtensionManagerAccess.Manager.Load(new HyperLinkActionsExtensionProvider("Module.HyperLinks"));
        }
    }
}
