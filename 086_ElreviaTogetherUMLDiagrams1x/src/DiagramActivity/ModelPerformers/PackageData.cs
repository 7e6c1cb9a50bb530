/*
 * Lets a namespace hold eleven activity element kinds as children, the same list DesignPackageData
 * and ProjectData use.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

	internal class PackageData : NodeMetaData
	{
		/// <summary>
		/// Four explicit strings go to the base, the non-design counterparts of those in
		/// DesignPackageData.
		/// </summary>
		public PackageData() : base("mf:Namespace", "mt:Namespace", "Package", "rc:Namespace")
		{
			// History, internal transitions and deferred events are not listed, matching the other
			// container classes.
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
