/*
 * Defines standard actions for a VCL-style action list: help actions that send numeric commands to
 * the application's help system, a window action that arranges a form's icons, and file actions
 * bound to an open dialog. Every class here forces the StdActns unit's static constructor to run
 * first, so unit-level initialization comes before any use. THelpAction supplies the enable rules
 * that the three help-command classes and the context-help class inherit; each subclass overrides
 * ExecuteTarget, and the context-help class also overrides UpdateTarget. TFileOpenWith keeps its
 * own file name apart from the dialog's and falls back to the inherited execution only when that
 * name is empty or names a missing file, then hands the file to the shell's open-with handler.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ShellAPI;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ActnList;

namespace Elrevia.Vcl.StdActns
{
	public class THelpAction : Elrevia.Vcl.ActnList.TAction
	{
		static THelpAction()
		{
			// Runs the unit's static initialization before this class is first used; each class
			// below repeats the same call.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		}
		public THelpAction(System.ComponentModel.Component AOwner) :
			base(AOwner)
		{
			DisableIfNoHandler = false;
			// Enabled starts true only when the component is being designed; at run time it stays
			// false until UpdateTarget finds an Application.
			Enabled = ((Elrevia.Vcl.Classes.TComponentState.csDesigning & Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this)) != 0);
		}
		public override bool HandlesTarget(System.Object Target)
		{
			// Claims every target, including null, so the action never depends on which control
			// has focus.
			return true;
		}
		public override void UpdateTarget(System.Object Target)
		{
			// Enables whenever the global Application exists, whatever Target is.
			Enabled = ((Elrevia.Vcl.Forms.Unit.Application != null));
		}
	}

	public partial class THelpContents : Elrevia.Vcl.StdActns.THelpAction
	{
		static THelpContents()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		}
		public THelpContents(System.ComponentModel.Component AOwner) :
			base(AOwner)
		{
		}
		public override void ExecuteTarget(System.Object Target)
		{
			// Sends help command 11 with a zero data argument.
			Elrevia.Vcl.Forms.Unit.Application.HelpCommand(11, 0);
		}
	}

	public partial class THelpTopicSearch : Elrevia.Vcl.StdActns.THelpAction
	{
		static THelpTopicSearch()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		}
		public THelpTopicSearch(System.ComponentModel.Component AOwner) :
			base(AOwner)
		{
		}
		public override void ExecuteTarget(System.Object Target)
		{
			IntPtr h;
			// Marshals an empty string to an unmanaged buffer whose address becomes the command's
			// data argument; the finally block frees it even when HelpCommand throws.
			h = Marshal.StringToHGlobalAuto("");
			try
			{
				Elrevia.Vcl.Forms.Unit.Application.HelpCommand(0x0105, h.ToInt32());
			}
			finally
			{
				Marshal.FreeHGlobal(h);
			}
		}
	}

	public partial class THelpOnHelp : Elrevia.Vcl.StdActns.THelpAction
	{
		static THelpOnHelp()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		}
		public THelpOnHelp(System.ComponentModel.Component AOwner) :
			base(AOwner)
		{
		}
		public override void ExecuteTarget(System.Object Target)
		{
			IntPtr h;
			h = Marshal.StringToHGlobalAuto("");
			try
			{
				// Same buffer pattern as THelpTopicSearch, but with command 4.
				Elrevia.Vcl.Forms.Unit.Application.HelpCommand(4, h.ToInt32());
			}
			finally
			{
				Marshal.FreeHGlobal(h);
			}
		}
	}

	public partial class THelpContextAction : Elrevia.Vcl.StdActns.THelpAction
	{
		static THelpContextAction()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		}
		public THelpContextAction(System.ComponentModel.Component AOwner) :
			base(AOwner)
		{
		}
		public override void ExecuteTarget(System.Object Target)
		{
			// Sends command 1 with the focused control's HelpContext; Screen and ActiveControl
			// must be non-null here, which UpdateTarget checks before enabling.
			Elrevia.Vcl.Forms.Unit.Application.HelpCommand(1, (int) Elrevia.Vcl.Forms.Unit.Screen.ActiveControl.HelpContext);
		}
		public override void UpdateTarget(System.Object Target)
		{
			int i;
			// Short-circuit order matters: Screen is tested before ActiveControl, and
			// ActiveControl before its HelpContext. For example, a focused control with
			// HelpContext 0 gives i = 0 and disables the action, while HelpContext 120 gives i = 1
			// and enables it.
			if (Elrevia.Vcl.Forms.Unit.Screen == null || Elrevia.Vcl.Forms.Unit.Screen.ActiveControl == null || Elrevia.Vcl.Forms.Unit.Screen.ActiveControl.HelpContext == 0)
				i = 0;
			else
				i = 1;
			Enabled = (0 != i);
		}
	}

	public partial class TWindowArrange : Elrevia.Vcl.StdActns.TWindowAction
	{
		static TWindowArrange()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		}
		public TWindowArrange(System.ComponentModel.Component AOwner) :
			base(AOwner)
		{
		}
		public override void ExecuteTarget(System.Object Target)
		{
			// GetForm resolves Target to a form, whose ArrangeIcons does the work.
			GetForm(Target).ArrangeIcons();
		}
	}

	public class TFileAction : Elrevia.Vcl.StdActns.TCommonDialogAction
	{
		/// <summary>
		/// Reads and writes go straight to the dialog, so the action stores no name of its own.
		/// </summary>
		protected internal string FileName
		{
			[return: Elrevia.Vcl.SysUtils.TFileName]
			get
			{
				return GetFileName();
			}
			[param: In]
			[param: Elrevia.Vcl.SysUtils.TFileName]
			set
			{
				SetFileName(value);
			}
		}
		static TFileAction()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		}
		public TFileAction(System.ComponentModel.Component AOwner) :
			base(AOwner)
		{
		}
		[return: Elrevia.Vcl.SysUtils.TFileName]
		internal string GetFileName()
		{
			return GetDialog().FileName;
		}
		internal void SetFileName([In] [Elrevia.Vcl.SysUtils.TFileName] string value)
		{
			GetDialog().FileName = value;
		}
		protected internal Elrevia.Vcl.Dialogs.TOpenDialog GetDialog()
		{
			// The as cast yields null when FDialog is not a TOpenDialog, and then any FileName
			// access throws NullReferenceException.
			return FDialog as Elrevia.Vcl.Dialogs.TOpenDialog;
		}
	}

	public partial class TFileOpenWith : Elrevia.Vcl.StdActns.TFileOpen
	{
		/// <summary>
		/// Kept separate from Dialog.FileName; a name that refers to an existing file lets
		/// ExecuteTarget skip the inherited execution.
		/// </summary>
		internal string FFileName;
		internal Elrevia.Vcl.Classes.TNotifyEvent FAfterOpen;
		[Elrevia.Vcl.SysUtils.TFileName]
		[Browsable(true)]
		public string FileName
		{
			[return: Elrevia.Vcl.SysUtils.TFileName]
			get
			{
				return FFileName;
			}
			[param: Elrevia.Vcl.SysUtils.TFileName]
			set
			{
				FFileName = value;
			}
		}
		/// <summary>
		/// These help properties pass the inherited values through unchanged, adding only Browsable
		/// and default-value attributes.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(0)]
		public Elrevia.Vcl.Classes.THelpContext HelpContext
		{
			get
			{
				return base.HelpContext;
			}
			set
			{
				base.HelpContext = value;
			}
		}
		[Browsable(true)]
		public string HelpKeyword
		{
			get
			{
				return base.HelpKeyword;
			}
			[param: In]
			set
			{
				base.HelpKeyword = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short) 0)]
		public Elrevia.Vcl.Classes.THelpType HelpType
		{
			get
			{
				return base.HelpType;
			}
			set
			{
				base.HelpType = value;
			}
		}
		/// <summary>
		/// Synchronized locks on this instance; these accessors and the BeforeExecute event forward
		/// to the base.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_BeforeExecute()
		{
			return base.get_BeforeExecute();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeExecute(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_BeforeExecute(Value);
		}
		public event Elrevia.Vcl.Classes.TNotifyEvent BeforeExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeExecute += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeExecute -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_AfterOpen()
		{
			return FAfterOpen;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterOpen(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			FAfterOpen = Value;
		}
		public event Elrevia.Vcl.Classes.TNotifyEvent AfterOpen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Holds a single handler: adding one replaces any previous handler, and removing
				// clears it only when the same delegate is passed.
				FAfterOpen = value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (((object) FAfterOpen)
				  ==
				  ((object) value))
					FAfterOpen = null;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate()
		{
			return base.get_OnUpdate();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdate(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}
		public event Elrevia.Vcl.Classes.TNotifyEvent OnUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnUpdate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnUpdate -= value;
			}
		}
		static TFileOpenWith()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
		}
		public TFileOpenWith(System.ComponentModel.Component AOwner) :
			base(AOwner)
		{
		}
		public override void ExecuteTarget(System.Object Target)
		{
			// With no usable name, runs the inherited execution and then copies the dialog's name
			// into FFileName, whatever the outcome. With an existing file, that step is skipped
			// and Accepted is forced true.
			if ((FFileName == null || FFileName.Length == 0) || !Elrevia.Vcl.Units.SysUtils.FileExists(FFileName))
			{
				base.ExecuteTarget(Target);
				FFileName = Dialog.FileName;
			}
			else
				Accepted = true;
			// For a name of notes.txt, the rundll32 parameters become shell32.dll,OpenAs_RunDLL
			// notes.txt.
			if (Accepted)
				Elrevia.Vcl.ShellAPI.Unit.ShellExecute(0, "open", "rundll32.exe", Elrevia.Vcl.Units.SysUtils.Format("shell32.dll,OpenAs_RunDLL %s", new System.Object[] { FFileName }), IntPtr.Zero, 5);
			// AfterOpen fires even when nothing was accepted and no shell call was made.
			if (FAfterOpen != null)
				FAfterOpen(this);
		}
	}
}
