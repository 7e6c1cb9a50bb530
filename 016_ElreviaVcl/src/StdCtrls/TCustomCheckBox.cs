/*
 * Implements a three-state check box on top of TButtonControl, keeping alignment, the grayed
 * permission and the current state in bsr, bss and bst. State changes go through SetState, which
 * sends message 241 to any existing window and then calls Click, and Click calls Changed first.
 * Command notifications and accelerator keys both end in Toggle. Alignment and Ctl3D changes
 * recreate the window, and CreateWnd resends the stored state to the new one.
 */
#pragma warning disable 109
namespace Elrevia.Vcl.StdCtrls
{
	using System;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Menus;
	using Elrevia.Vcl.Windows;
	using Elrevia.Vcl.Messages;
	using Elrevia.Vcl.Forms;
	
	public partial class TCustomCheckBox : TButtonControl
	{
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class pk : TButtonControl.ko
		{
			public pk () : base()
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.StdCtrls.TCustomCheckBox).TypeHandle;
				FClassParent = TButtonControl.ko.cpl;
			}
			
			public static TCustomCheckBox.pk cue;
			static pk ()
			{
				cue = new TCustomCheckBox.pk();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.TCustomCheckBox).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307 (System.ComponentModel.Component AOwner) => new TCustomCheckBox(AOwner);
		}
		
		static TCustomCheckBox()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		internal void SetAlignment(Elrevia.Vcl.Classes.TLeftRight Value)
		{
			if (bsr != Value)
			{
				{
					bsr = Value;
					RecreateWnd();
				}
			}
		}
		
		internal void SetState(TCheckBoxState Value)
		{
			if (bst != Value)
			{
				{
					// bst is stored before the message and the Click, so handlers already read the
					// new State.
					bst = Value;
					if (HandleAllocated())
						Unit.SendMessage(Handle, 241U, (int) bst, 0);
					if (!ClicksDisabled)
					{
						Click();
					}
				}
			}
		}
		
		[MessageMethod(5)]
		public virtual void WMSize(ref TWMSize Message)
		{
			base.WMSize(ref Message);
			Invalidate();
		}
		
		[MessageMethod(45072)]
		public virtual void CMCtl3DChanged(ref TMessage Message) => RecreateWnd();
		
		[MessageMethod(45062)]
		public virtual void CMDialogChar(ref TWMKey Message)
		{
			if ((Elrevia.Vcl.Forms.Unit.IsAccel(Message.CharCode, Caption) && CanFocus()))
			{
				{
					SetFocus();
					// Toggle runs only if SetFocus actually moved the focus here, but Result is
					// set to 1 either way.
					if (Focused())
						Toggle();
					((TWMNoParams) Message).Result = 1;
				}
			}
			else
				base.CMDialogChar(ref Message);
		}
		
		[MessageMethod(48401)]
		public virtual void CNCommand(ref TWMCommand Message)
		{
			// Only notify code 0 toggles; any other code is ignored.
			if (Message.NotifyCode == 0)
				Toggle();
		}
		
		/// <summary>
		/// The cycle runs Unchecked to Checked to Unchecked, or Unchecked to Grayed to Checked when
		/// AllowGrayed is set.
		/// </summary>
		protected internal virtual void Toggle()
		{
			switch (State)
			{
				case TCheckBoxState.cbUnchecked:
				{
					{
						if (AllowGrayed)
							State = TCheckBoxState.cbGrayed;
						else
							State = TCheckBoxState.cbChecked;
					}
					break;
				}
				
				
				case TCheckBoxState.cbChecked:
				{
					{
						State = TCheckBoxState.cbUnchecked;
					}
					break;
				}
				
				
				case TCheckBoxState.cbGrayed:
				{
					{
						State = TCheckBoxState.cbChecked;
					}
					break;
				}
				
				
			}
		}
		
		public override void Click()
		{
			Changed();
			base.Click();
		}
		
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "BUTTON");
			// The row is 1 under right-to-left alignment and 0 otherwise; the column is the
			// ordinal of bsr.
			Params.Style = Params.Style | 5U | Unit.AlignmentStyles[(UseRightToLeftAlignment() ? 1 : 0), (int) bsr];
			{
				ref Elrevia.Vcl.Windows.TWndClassInfo WindowClass = ref Params.WindowClass;
				{
					WindowClass.style = WindowClass.style & ~3U;
				}
			}
		}
		
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			// A recreated window starts without the stored state, so bst is resent to it here.
			Unit.SendMessage(Handle, 241U, (int) bst, 0);
		}
		
		/// <summary>
		/// A grayed box reports false.
		/// </summary>
		protected internal override bool GetChecked() => State == TCheckBoxState.cbChecked;
		
		protected internal override void SetChecked(bool Value)
		{
			if (Value)
				State = TCheckBoxState.cbChecked;
			else
				State = TCheckBoxState.cbUnchecked;
		}
		
		protected internal Elrevia.Vcl.Classes.TLeftRight Alignment
		{
			get => bsr;
			set => SetAlignment(value);
		}
		
		protected internal bool AllowGrayed
		{
			get => bss;
			set => bss = value;
		}
		
		protected internal TCheckBoxState State
		{
			get => bst;
			set => SetState(value);
		}
		
		public TCustomCheckBox(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Width = 97;
			Height = 17;
			TabStop = true;
			// This assignment replaces any flags set by the base constructor instead of adding to
			// them.
			ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
			bsr = Elrevia.Vcl.Classes.TLeftRight.taRightJustify;
		}
		
		public override Elrevia.Vcl.Classes.TAlignment GetControlsAlignment()
		{
			// Without right-to-left alignment the result is always taRightJustify; with it, a
			// right-justified bsr gives taLeftJustify.
			if (!UseRightToLeftAlignment())
				return Elrevia.Vcl.Classes.TAlignment.taRightJustify;
			else if (bsr == Elrevia.Vcl.Classes.TLeftRight.taRightJustify)
				return Elrevia.Vcl.Classes.TAlignment.taLeftJustify;
			else
				return Elrevia.Vcl.Classes.TAlignment.taRightJustify;
		}
		
		[DefaultValue((short) (-1)), BrowsableAttribute(true)]
		public bool TabStop
		{
			get => base.TabStop;
			set => base.TabStop = value;
		}
	}
}
