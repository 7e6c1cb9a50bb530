/*
 * Turns a dock form into a popup tool window that holds one docked control and sizes itself around
 * it. Non-client hit testing is narrowed so that corners act as single edges and the client area
 * drags like a caption. A left button press on an edge records whether the drag is horizontal or
 * vertical. While that orientation is set, CanResize passes the new size through the first docked
 * control and accepts only what that control takes, and WMSize adds up the size changes in the
 * other direction. WMSysCommand zeroes those totals when a size command starts and clears the
 * orientation when the command ends.
 */
namespace Elrevia.Vcl.ToolWin
{
	using System;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	public partial class TToolDockForm: Elrevia.Vcl.Forms.TCustomDockForm
	{
		private const uint WS_POPUP = 0x80000000;
		private const int SM_CXFRAME = 32;
		private const int SM_CYFRAME = 33;
		private const int HTNOWHERE = 0;
		private const int HTCLIENT = 1;
		private const int HTCAPTION = 2;
		private const int HTGROWBOX = 4;
		private const int HTLEFT = 10;
		private const int HTRIGHT = 11;
		private const int HTTOP = 12;
		private const int HTTOPLEFT = 13;
		private const int HTTOPRIGHT = 14;
		private const int HTBOTTOM = 15;
		private const int HTBOTTOMLEFT = 16;
		private const int HTBOTTOMRIGHT = 17;
		private const int SC_SIZE = 0xF000;
		private const int SC_MINIMIZE = 0xF020;
		private const int SC_MAXIMIZE = 0xF030;
		private const int SC_RESTORE = 0xF120;
		private const int SC_TASKLIST = 0xF130;
		private const int SC_MASK = 0xFFF0;
		private const int MF_BYCOMMAND = 0;
		/// <summary>
		/// FPrevWidth and FPrevHeight hold the form size from just before the last redistribution
		/// in CanResize; WMSize subtracts them from the new size to add to FPrevDelta (height) or
		/// FHorzDelta (width).
		/// </summary>
		private int FPrevWidth;
		private int FPrevHeight;
		private int FPrevDelta;
		private int FHorzDelta;
		/// <summary>
		/// True only while CanResize is resizing the docked control, so any nested CanResize call
		/// passes through instead of redistributing again.
		/// </summary>
		private bool FAutoSizing;
		private TSizingOrientation FSizingOrient;
		public TToolDockForm(System.ComponentModel.Component AOwner): base(AOwner)
		{
			unchecked
			{
				// A one-pixel border width and poDesigned placement keep the form at the size and
				// position it is given.
				BorderWidth = (Elrevia.Vcl.Controls.TBorderWidth)1;
				Position = Elrevia.Vcl.Forms.TPosition.poDesigned;
			}
		}
		public TToolDockForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue((System.Int32)(0))] System.Int32 Dummy, [System.Runtime.InteropServices.DefaultParameterValue((Elrevia.Vcl.Forms.va)(0)), System.Runtime.InteropServices.InAttribute] Elrevia.Vcl.Forms.va AParams): base(AOwner, Dummy, AParams)
		{
		}
		/// <summary>
		/// Example: form 200x100 with its docked control at 190x90 gives a frame of 10x10; a
		/// horizontal drag to 250x100 with FPrevDelta 0 asks the control for 240x90. If the control
		/// stays 240 wide the form gets 250x100, and if the control clamps to 220 the form gets
		/// 230.
		/// </summary>
		protected internal override bool CanResize(ref int NewWidth, ref int NewHeight)
		{
			Elrevia.Vcl.Controls.TControl DockControl;
			int DeltaWidth;
			int DeltaHeight;
			unchecked
			{
				bool Result = true;
				// Only a user drag that set FSizingOrient, with at least one docked client, is
				// redistributed; anything else is accepted unchanged.
				if (!FAutoSizing && FSizingOrient != TSizingOrientation.soNone && DockClientCount != 0)
				{
					if (NewWidth != Width || NewHeight != Height)
					{
						int RequestedWidth = NewWidth;
						int RequestedHeight = NewHeight;
						switch (FSizingOrient)
						{
							case TSizingOrientation.soHorizontal:
								RequestedHeight += FPrevDelta;
								break;
							case TSizingOrientation.soVertical:
								RequestedWidth += FHorzDelta;
								break;
							default:
								return false;
						}
						FPrevWidth = Width;
						FPrevHeight = Height;
						// Only the first docked client is measured; the difference between its
						// size and the form's size is the frame added back afterwards.
						DockControl = this[0];
						DeltaWidth = Width - DockControl.Width;
						DeltaHeight = Height - DockControl.Height;
						FAutoSizing = true;
						try
						{
							DockControl.SetBounds(DockControl.Left, DockControl.Top, RequestedWidth - DeltaWidth, RequestedHeight - DeltaHeight);
						}
						finally
						{
							FAutoSizing = false;
						}
						// The size is read back from the control, not taken from the request, so
						// any limit the control applied carries over to the form.
						NewWidth = DockControl.Width + DeltaWidth;
						NewHeight = DockControl.Height + DeltaHeight;
						// Returns false when the final size equals the current size, so a drag the
						// control refuses does nothing.
						Result = (Width != NewWidth) || (Height != NewHeight);
					}
				}
				return Result;
			}
		}
		protected internal override void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params)
		{
			unchecked
			{
				base.CreateParams(ref Params);
				Params.Style = Params.Style | WS_POPUP;
			}
		}
		/// <summary>
		/// With alNone the client keeps its own size, and AutoSize lets the form wrap around it
		/// instead of stretching it.
		/// </summary>
		protected internal override void DoAddDockClient(Elrevia.Vcl.Controls.TControl Client, [System.Runtime.InteropServices.InAttribute] Elrevia.Vcl.Types.TRect ARect)
		{
			unchecked
			{
				base.DoAddDockClient(Client, ARect);
				Client.Align = Elrevia.Vcl.Controls.TAlign.alNone;
				AutoSize = true;
			}
		}
		/// <summary>
		/// Removes the task list, maximize, minimize and restore entries from the system menu, and
		/// only when the form has a border, shows a system menu and is not an MDI child.
		/// </summary>
		private static void AdjustSystemMenu([System.Runtime.InteropServices.InAttribute] TToolDockForm Form)
		{
			unchecked
			{
				if (Form.BorderStyle != Elrevia.Vcl.Forms.TFormBorderStyle.bsNone
					&& (Form.BorderIcons & Elrevia.Vcl.Forms.TBorderIcons.biSystemMenu) != 0
					&& Form.FormStyle != Elrevia.Vcl.Forms.TFormStyle.fsMDIChild)
				{
					uint Menu = Elrevia.Vcl.Windows.Unit.GetSystemMenu(Form.Handle, false);
					Elrevia.Vcl.Windows.Unit.DeleteMenu(Menu, SC_TASKLIST, MF_BYCOMMAND);
					Elrevia.Vcl.Windows.Unit.DeleteMenu(Menu, SC_MAXIMIZE, MF_BYCOMMAND);
					Elrevia.Vcl.Windows.Unit.DeleteMenu(Menu, SC_MINIMIZE, MF_BYCOMMAND);
					Elrevia.Vcl.Windows.Unit.DeleteMenu(Menu, SC_RESTORE, MF_BYCOMMAND);
				}
			}
		}
		[Elrevia.Delphi.MessageMethodAttribute((System.Int32)(129))]
		public virtual void WMNCCreate(ref Elrevia.Vcl.Messages.TWMNCCreate Message)
		{
			unchecked
			{
				base.WMNCCreate(ref Message);
				if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0)
				{
					AdjustSystemMenu(this);
				}
			}
		}
		[Elrevia.Delphi.MessageMethodAttribute((System.Int32)(132))]
		public virtual void WMNCHitTest(ref Elrevia.Vcl.Messages.TWMPosition Message)
		{
			unchecked
			{
				base.WMNCHitTest(ref Message);
				// R is the form's bounds shrunk by one sizing frame on each side, so a YPos above
				// R.Top or below R.Bottom lies in the top or bottom frame band.
				Elrevia.Vcl.Types.TRect R = BoundsRect;
				int FrameWidth = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(SM_CXFRAME);
				int FrameHeight = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(SM_CYFRAME);
				Elrevia.Vcl.Windows.Unit.InflateRect(ref R, -FrameWidth, -FrameHeight);
				// Corner hits become a single edge, chosen by whether the point is in the top or
				// bottom band; this keeps every drag on one axis, which the orientation logic
				// depends on.
				switch (Message.Result)
				{
					case HTTOPLEFT:
						if (Message.YPos < R.Top)
							Message.Result = HTTOP;
						else
							Message.Result = HTLEFT;
						break;
					case HTTOPRIGHT:
						if (Message.YPos < R.Top)
							Message.Result = HTTOP;
						else
							Message.Result = HTRIGHT;
						break;
					case HTCLIENT:
						// Reporting the client area as caption lets the user move the window by
						// dragging anywhere inside it.
						Message.Result = HTCAPTION;
						break;
					case HTBOTTOMLEFT:
						if (Message.YPos > R.Bottom)
							Message.Result = HTBOTTOM;
						else
							Message.Result = HTLEFT;
						break;
					case HTGROWBOX:
					case HTBOTTOMRIGHT:
						if (Message.YPos > R.Bottom)
							Message.Result = HTBOTTOM;
						else
							Message.Result = HTRIGHT;
						break;
					case HTNOWHERE:
						break;
				}
			}
		}
		[Elrevia.Delphi.MessageMethodAttribute((System.Int32)(161))]
		public virtual void WMNCLButtonDown(ref Elrevia.Vcl.Messages.TWMNCHitMessage Message)
		{
			unchecked
			{
				// Cleared first, so clicks on the caption or a corner leave CanResize and WMSize
				// idle.
				FSizingOrient = TSizingOrientation.soNone;
				switch (Message.HitTest)
				{
					case HTLEFT:
					case HTRIGHT:
						FSizingOrient = TSizingOrientation.soHorizontal;
						break;
					case HTTOP:
					case HTBOTTOM:
						FSizingOrient = TSizingOrientation.soVertical;
						break;
				}
				// The orientation is set before the base handler runs, so it is already in place
				// for any resizing that handler starts.
				base.WMNCLButtonDown(ref Message);
			}
		}
		[Elrevia.Delphi.MessageMethodAttribute((System.Int32)(5))]
		public virtual void WMSize(ref Elrevia.Vcl.Messages.TWMSize Message)
		{
			unchecked
			{
				base.WMSize(ref Message);
				switch (FSizingOrient)
				{
					case TSizingOrientation.soHorizontal:
						// Each WMSize adds only the change since the size CanResize last recorded.
						FPrevDelta += Height - FPrevHeight;
						break;
					case TSizingOrientation.soVertical:
						FHorzDelta += Width - FPrevWidth;
						break;
				}
			}
		}
		[Elrevia.Delphi.MessageMethodAttribute((System.Int32)(274))]
		public virtual void WMSysCommand(ref Elrevia.Vcl.Messages.TWMSysCommand Message)
		{
			unchecked
			{
				// The low four bits of CmdType are masked off before the comparison, so every
				// variant of the size command resets both totals.
				if ((Message.CmdType & SC_MASK) == SC_SIZE)
				{
					FHorzDelta = 0;
					FPrevDelta = 0;
				}
				base.WMSysCommand(ref Message);
				// Cleared after the base handler returns, so a finished command leaves no
				// orientation for later resizes.
				FSizingOrient = TSizingOrientation.soNone;
			}
		}
		#region Streaming support
		static TToolDockForm()
		{
			unchecked
			{
				// Forces the static initializer of Unit to run before this class is used.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
			}
		}
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public new partial class MetaTToolDockForm: Elrevia.Vcl.Forms.TCustomDockForm.gu
		{
			public MetaTToolDockForm()
			{
				FInstanceTypeHandle = typeof(TToolDockForm).TypeHandle;
				FClassParent = Elrevia.Vcl.Forms.TCustomDockForm.gu.clu;
			}
			static MetaTToolDockForm()
			{
				unchecked
				{
					// Creates the single Instance and then runs TToolDockForm's static
					// constructor.
					Instance = new TToolDockForm.MetaTToolDockForm();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TToolDockForm).TypeHandle);
				}
			}
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TToolDockForm(AOwner);
			}
			/// <summary>
			/// Passes all three arguments on unchanged to the matching TToolDockForm constructor.
			/// </summary>
			public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue((System.Int32)(0))] System.Int32 Dummy, [System.Runtime.InteropServices.DefaultParameterValue((Elrevia.Vcl.Forms.va)(0)), System.Runtime.InteropServices.InAttribute] Elrevia.Vcl.Forms.va AParams)
			{
				return new TToolDockForm(AOwner, Dummy, AParams);
			}
		}
		#endregion Streaming support
	}   
}
