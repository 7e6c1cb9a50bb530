/*
 * Lets a design namespace hold eleven activity element kinds as children.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

	internal class DesignPackageData : NodeMetaData
	{
		/// <summary>
		/// Passes four explicit strings to the base rather than a metaclass constant; PackageData
		/// passes the matching non-design names.
		/// </summary>
		public DesignPackageData() : base("mf:design:Namespace", "mt:design:Namespace", "Package", "rc:design:Namespace")
		{
			// Same eleven children as PackageData and ProjectData; History, internal transitions
			// and deferred events are left out.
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
