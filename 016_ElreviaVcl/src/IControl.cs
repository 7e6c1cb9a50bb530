/*
 * Declares a control contract with a drag mode, event hooking by event name and delegate, message
 * handling by reference, restoring the window procedure, and a mouse-capture flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for IControl.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Controls")]
	public interface IControl
	{
		[Browsable(false)]
		TDragMode DragMode
		{
			get;
			set;
		}
	
		/// <summary>
		/// The event is picked by a string, so the compiler cannot check that the name exists.
		/// </summary>
		void HookDelegate(string EventName, MulticastDelegate Handler);
		void UnhookDelegate(string EventName, MulticastDelegate Handler);
		/// <summary>
		/// Msg is passed by ref, so the handler's changes to the message reach the caller.
		/// </summary>
		void WndProc(ref TMessage Msg);
		void RestoreWndProc();

		[Browsable(false)]
		bool MouseCapture
		{
			// A LinkDemand checks only the immediate caller's AllWindows UI permission, once at
			// link time.
			[UIPermission(SecurityAction.LinkDemand,Window=UIPermissionWindow.AllWindows)]
			get;

			[UIPermission(SecurityAction.LinkDemand,Window=UIPermissionWindow.AllWindows)]
			set;
		}
	
	}
	

}
