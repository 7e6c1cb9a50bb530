using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	/// <summary>
	/// Project-level metadata extends MetaData rather than NodeMetaData and passes a group, a
	/// metafile, a type string and the display name "Project".
	/// </summary>
	class ProjectData : MetaData
	{

		public ProjectData()
			: base(DefinesDG.GROUP_PROJECT, DefinesDG.METAFILE_PROJECT, "mt:Project", DefinesDG.MET_PROJECT, "Project")
		{
			// Same six element types as the packages may be placed at project level.
			addChild(DefinesDG.MET_STATE);
			addChild(DefinesDG.MET_START_STATE);
			addChild(DefinesDG.MET_END);
			addChild(DefinesDG.MET_SYNC_BAR);
			addChild(DefinesDG.MET_OBJECT);
			addChild(DefinesDG.MET_NOTE);
		}
	}
}
