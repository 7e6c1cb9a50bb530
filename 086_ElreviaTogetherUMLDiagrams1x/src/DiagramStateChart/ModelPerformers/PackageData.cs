/*
 * Metadata for the plain namespace package, using the non-design metafile, type string and arc
 * constants, with the same six children as the design package.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	class PackageData : NodeMetaData
	{
		public PackageData()
			: base(DefinesDG.METAFILE_NAMESPACE, "mt:Namespace", DefinesDG.MET_PACKAGE, DefinesDG.METARC_NAMESPACE)
		{
			addChild(DefinesDG.MET_STATE);
			addChild(DefinesDG.MET_START_STATE);
			addChild(DefinesDG.MET_END);
			addChild(DefinesDG.MET_SYNC_BAR);
			addChild(DefinesDG.MET_OBJECT);
			addChild(DefinesDG.MET_NOTE);
		}
	}
}
