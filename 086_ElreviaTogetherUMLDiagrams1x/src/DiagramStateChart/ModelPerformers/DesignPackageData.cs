/*
 * Metadata for the design namespace package, built on the design-namespace metafile, type string
 * and arc constants, listing six state-chart element types it may hold.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	class DesignPackageData : NodeMetaData
	{
		public DesignPackageData()
			: base(DefinesDG.METAFILE_NAMESPACE_D, "mt:design:Namespace", DefinesDG.MET_PACKAGE, DefinesDG.METARC_NAMESPACE_D)
		{
			addChild(DefinesDG.MET_STATE);
			addChild(DefinesDG.MET_START_STATE);
			addChild(DefinesDG.MET_END);
			addChild(DefinesDG.MET_SYNC_BAR);
			// Objects and notes are allowed here as well as state elements; history, internal
			// transitions and deferred events are not.
			addChild(DefinesDG.MET_OBJECT);
			addChild(DefinesDG.MET_NOTE);
		}
	}
}
