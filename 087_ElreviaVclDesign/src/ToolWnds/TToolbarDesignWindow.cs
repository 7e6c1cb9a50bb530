/*
 * Design window with a toolbar that switches between small icon-only buttons and large captioned
 * buttons. The layout follows the toolbar height: the splitter snaps drags to the small or large
 * height, and after a move the buttons are resized to match. The text-labels action sets
 * LargeButtons directly. Reading LargeButtons checks the current height, while writes go through
 * ResizeButtons, which uses FLargeButtons to skip a layout already applied. The Update handlers
 * keep the toolbar and text-label actions checked in step with the toolbar's visibility and
 * layout.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.ToolWnds
{
	public partial class TToolbarDesignWindow : Elrevia.Vcl.Design.DesignWindows.TDesignWindow
	{
		public TToolbarDesignWindow(Component AOwner, int Dummy = 0, Elrevia.Vcl.Forms.va provider = default(Elrevia.Vcl.Forms.va)) : base(AOwner, Dummy, provider)
        {
		}

		public TToolbarDesignWindow(Component AOwner) : base(AOwner)
        {
		}

		public Elrevia.Vcl.ComCtrls.TToolBar ToolBar1;
		
		public Elrevia.Vcl.ExtCtrls.TSplitter Splitter1;
		
		public Elrevia.Vcl.ActnPopup.TPopupActionBar PopupMenu1;
		
		public Elrevia.Vcl.ActnList.TActionList ActionList1;
		
		public Elrevia.Vcl.ActnList.TAction ToolbarCmd;
		
		public Elrevia.Vcl.ActnList.TAction TextLabelsCmd;
		
		public Elrevia.Vcl.Menus.TMenuItem Toolbar2;
		
		public Elrevia.Vcl.ActnPopup.TPopupActionBar PopupMenu2;
		
		public Elrevia.Vcl.Menus.TMenuItem TextLabels1;

		/// <summary>
		/// Records which layout ResizeButtons last applied. This can differ from LargeButtons,
		/// which reads the toolbar height instead.
		/// </summary>
		internal bool FLargeButtons;

		public void FormCreate(System.Object Sender)
		{
			// Setting FLargeButtons to the opposite of the layout read from the height makes the
			// guard in ResizeButtons pass, so the matching layout is really applied. For example,
			// a toolbar taller than SmallToolbarSize reads as large, FLargeButtons becomes false,
			// and assigning true then lays out large buttons.
			FLargeButtons = !LargeButtons;
			LargeButtons = !FLargeButtons;
		}

		public void Splitter1Moved(System.Object Sender)
		{
			// A toolbar at least Unit.LargeToolbarSize tall counts as large after the splitter moves.
			ResizeButtons(ToolBar1.Height >= Unit.LargeToolbarSize);
		}

		public void Splitter1CanResize(System.Object Sender, ref int NewSize, ref bool Accept)
		{
			Elrevia.Vcl.ComCtrls.TToolBar toolbar;

			toolbar = ToolBar1;
			// Snaps the drag to one of two heights, Unit.SmallToolbarSize or Unit.LargeToolbarSize: from large, only a drag to
			// Unit.SmallToolbarSize or less goes small; from small, only a drag to Unit.LargeToolbarSize or more goes large.
			if (toolbar.Height >= Unit.LargeToolbarSize)
			{
				if (NewSize <= Unit.SmallToolbarSize)
					NewSize = Unit.SmallToolbarSize;
				else
					NewSize = Unit.LargeToolbarSize;
			}
			else
			if (NewSize >= Unit.LargeToolbarSize)
				NewSize = Unit.LargeToolbarSize;
			else
				NewSize = Unit.SmallToolbarSize;
		}

		public void ToolbarCmdExecute(System.Object Sender)
		{
			Elrevia.Vcl.ActnList.TAction action;

			action = ToolbarCmd;
			// The splitter is placed directly under the toolbar before visibility changes.
			Splitter1.Top = ToolBar1.Top + ToolBar1.Height;
			// ToolbarCmdUpdate keeps Checked equal to ToolBar1.Visible, so this inverts the
			// toolbar's visibility, and the splitter follows it.
			ToolBar1.Visible = !action.Checked;
			Splitter1.Visible = ToolBar1.Visible;
		}

		public void TextLabelsCmdExecute(System.Object Sender)
		{
			Elrevia.Vcl.ActnList.TAction action;

			action = TextLabelsCmd;
			// TextLabelsCmdUpdate keeps Checked equal to LargeButtons, so this switches to the
			// other layout.
			LargeButtons = !action.Checked;
		}

		public void ToolbarCmdUpdate(System.Object Sender)
		{
			((Elrevia.Vcl.ActnList.TAction)(Sender)).Checked = ToolBar1.Visible;
		}

		public void TextLabelsCmdUpdate(System.Object Sender)
		{
			((Elrevia.Vcl.ActnList.TAction)(Sender)).Checked = LargeButtons;
		}

		internal bool GetLargeButtons()
		{
			// Anything taller than the small height Unit.SmallToolbarSize is read as large.
			return ToolBar1.Height > Unit.SmallToolbarSize;
		}

		internal void SetLargeButtons(bool Value)
		{
			ResizeButtons(Value);
		}

		protected internal virtual void ResizeButtons(bool Large)
		{
			// Does nothing when the requested layout is already applied.
			if (Large != FLargeButtons)
			{
				Elrevia.Vcl.ComCtrls.TToolBar tb;
				tb = ToolBar1;
				// The Perform calls with 0 and then 1 bracket all property changes. The finally
				// block always sends the second call and repaints, even if a step throws.
				tb.Perform(11, 0, 0);
				try
				{
					if (Large)
					{
						int w;
						int h;

						// Scales for screen DPI; at 120 DPI MulDiv(13, 120, 96) is 16, so the
						// height grows by 3 over Unit.LargeButtonHeight.
						w = Elrevia.Vcl.Windows.Unit.MulDiv(Unit.LargeButtonWidth, PixelsPerInch, 96);
						h = Unit.LargeButtonHeight + Elrevia.Vcl.Windows.Unit.MulDiv(13, PixelsPerInch, 96) - 13;
						tb.ShowCaptions = true;
						tb.ButtonWidth = w;
						tb.ButtonHeight = h;
						// The large toolbar is 8 pixels taller than its buttons.
						tb.Height = tb.ButtonHeight + 8;
						tb.ShowHint = false;
					}
					else
					{
						tb.ShowCaptions = false;
						tb.ButtonWidth = Unit.SmallButtonWidth;
						tb.ButtonHeight = Unit.SmallButtonHeight;
						tb.Height = Unit.SmallToolbarSize;
						tb.ShowHint = true;
					}
				}
				finally
				{
					tb.Perform(11, 1, 0);
					tb.Invalidate();
				}
				// Updated only after a real change, so a repeat request for the same layout is
				// skipped.
				FLargeButtons = Large;
			}
		}

		[Browsable(false)]

		public bool LargeButtons
		{
			get
			{
				return GetLargeButtons();
			}
			set
			{
				SetLargeButtons(value);
			}
		}

		static TToolbarDesignWindow()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
