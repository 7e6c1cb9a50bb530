/*
 * Lets a project hold the same eleven activity element kinds that the package data classes allow.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

	internal class ProjectData : MetaData
	{
		/// <summary>
		/// Extends MetaData rather than NodeMetaData and passes five strings to its base, one more
		/// than the package classes.
		/// </summary>
		public ProjectData() : base("Category_Project", "mf:Project", "mt:Project", "Project", "Project")
		{
			// This child list must stay in step with PackageData and DesignPackageData when
			// element kinds are added.
			this.addChild(DiagramActivityData.ACTIVITY_METACLASS);
			this.addChild(DiagramActivityData.ACCEPT_SIGNAL_ACTION_METACLASS);
			this.addChild(DiagramActivityData.SEND_SIGNAL_ACTION_METACLASS);
			this.addChild(DiagramActivityData.DECISION_METACLASS);
			this.addChild(DiagramActivityData.STATE_METACLASS);
			this.addChild(DiagramActivityData.START_STATE_METACLASS);
			this.addChild(DiagramActivityData.END_METACLASS);
			this.addChild(DiagramActivityData.SYNCHRONIZATION_METACLASS);
			this.addChild(DiagramActivityData.OBJECT_METACLASS);
			this.addChild(DiagramActivityData.STICKY_NOTE_METACLASS);
			this.addChild(DiagramActivityData.SWIMLANE_METACLASS);
			
		}
	}
}
