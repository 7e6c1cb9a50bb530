/*
 * Declares a COM-visible pair for form-editor notifications. An editor accepts an
 * IInternalFormEditorNotifier through SetInternalNotifier, and the notifier reports modification,
 * saving, activation, destruction and renames. Both interfaces carry fixed GUIDs, which give them
 * a stable COM identity.
 */
namespace Elrevia.Vcl.Design.ComponentDesigner
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[global::System.Runtime.InteropServices.GuidAttribute("A382BB7E-440A-4F1E-AA34-DCC52A1F98EF")]
	public interface IInternalFormEditorNotifier
	{
		void NotifyFormModified();
		void NotifyFormSaving();
		void NotifyActivate();
		void NotifyDestruct();
		/// <summary>
		/// The renamed component arrives as an IOTAComponent, with the old name before the new one.
		/// </summary>
		void NotifyRenamed([global::System.Runtime.InteropServices.InAttribute()] global::Elrevia.Studio.ToolsAPI.IOTAComponent Component, [global::System.Runtime.InteropServices.InAttribute()] string OldName, [global::System.Runtime.InteropServices.InAttribute()] string NewName);
	}

	[global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[global::System.Runtime.InteropServices.GuidAttribute("9F44707A-4662-4341-9B17-E0B7B063BF87")]
	public interface IInternalFormEditor
	{
		void SetInternalNotifier([global::System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.ComponentDesigner.IInternalFormEditorNotifier InternalFormEditorNofitier);
	}

}
