using System;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;

using Elrevia.Delphi;
using Elrevia.Delphi.System;

using Elrevia.Vcl;

namespace Elrevia.Vcl.Forms
{
	/// <summary>
	/// Specifies on which monitor a form is placed when the form is shown.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Forms")]
	public enum TDefaultMonitor : byte
	{
		/// <summary>
		/// The form is placed on the user's desktop.
		/// </summary>
		dmDesktop = 0,

		/// <summary>
		/// The form is placed on the user's primary monitor.
		/// </summary>
		dmPrimary = 1,

		/// <summary>
		/// The form is placed on the monitor that's in use by the application's main form.
		/// </summary>
		dmMainForm = 2,

		/// <summary>
		/// The form is placed on the monitor that's in use by the application's current active form.
		/// </summary>
		dmActiveForm = 3
	}

	/// <summary>
	/// Allows exception handling.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Forms")]
	public delegate void TExceptionEvent(object Sender, Exception E);

	/// <summary>
	/// Ordinal border kinds 0 to 5; bsNone is zero.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Forms")]
	public enum TFormBorderStyle : byte
	{
		bsNone = 0,
		bsSingle = 1,
		bsSizeable = 2,
		bsDialog = 3,
		bsToolWindow = 4,
		bsSizeToolWin = 5
	}

	/// <summary>
	/// Runtime state bits of a form; several may be set at once, for example a visible modal form
	/// has 2 | 8 = 10.
	/// </summary>
	[Serializable]
	[Flags]
	[TUnitNameAttribute("Elrevia.Vcl.Forms")]
	[TSetElementTypeAttribute(typeof(TFormStateElement))]
	public enum TFormState : byte
	{
		fsCreating = 1 << 0,
		fsVisible = 1 << 1,
		fsShowing = 1 << 2,
		fsModal = 1 << 3,
		fsCreatedMDIChild = 1 << 4,
		fsActivated = 1 << 5
	}

	/// <summary>
	/// Only one style applies at a time, unlike the flag sets.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Forms")]
	public enum TFormStyle : byte
	{
		fsNormal = 0,
		fsMDIChild = 1,
		fsMDIForm = 2,
		fsStayOnTop = 3
	}

	/// <summary>
	/// The handler writes the handle back through the reference parameter.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Forms")]
	public delegate void TGetHandleEvent([Elrevia.Vcl.Windows.THandle] ref IntPtr Handle);

	/// <summary>
	/// CallHelp tells whether the help system should still be called after the handler.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Forms")]
	public delegate bool THelpEvent(ushort Command, object Data, ref bool CallHelp);

	/// <summary>
	/// The OnIdle event occurs when the application has finished processing and is about to enter an idle state.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Forms")]
	public delegate void TIdleEvent(object Sender, ref bool Done);
}
