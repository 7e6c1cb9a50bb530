/*
 * Wraps the Windows month-calendar common control as a TCommonCalendar descendant. Most members
 * redeclare inherited events and properties and forward every call to the base, so each can carry
 * its own attributes. The real work is in window setup and message handling. CreateParams builds
 * the window on the SysMonthCal32 class. CNNotify copies selection dates into fields and lets a
 * handler fill per-day state. The Msg* overrides send colour, date and range settings to the
 * control only once a handle exists, and CanAutoSize and ConstrainedResize both size from the
 * control's minimum required rectangle.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;

namespace Elrevia.Vcl.ComCtrls
{
	public partial class TMonthCalendar : TCommonCalendar
	{
		#region Events

		/// <summary>
		/// Each event in this region is exposed as get_/set_ accessor methods plus a C# event whose
		/// add and remove forward to the base event. Synchronized makes every one of these members
		/// lock on this calendar instance, so concurrent callers on the same calendar run one at a
		/// time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnClick()
		{
			return base.get_OnClick();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}

		/// <summary>
		/// Whether the click handler is persisted is left wholly to the base. OnClick is the only
		/// event in this region with such a stored_ check.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			return base.stored_OnClick();
		}

		/// <summary>
		/// 'new' hides the inherited event, but add and remove go straight to base.OnClick. A
		/// handler attached here is therefore kept by the base event, not by a separate list.
		/// </summary>
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnClick += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnClick -= value; }
		}

		/// <summary>
		/// Forwarded to the base exactly like the click accessors.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup()
		{
			return base.get_OnContextPopup();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}

		public new event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnContextPopup += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnContextPopup -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnDblClick()
		{
			return base.get_OnDblClick();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDblClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}

		public new event Elrevia.Vcl.Classes.TNotifyEvent OnDblClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnDblClick += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnDblClick -= value; }
		}

		/// <summary>
		/// Drag-and-drop events forward unchanged to the base.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop()
		{
			return base.get_OnDragDrop();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}

		public new event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnDragDrop += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnDragDrop -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver()
		{
			return base.get_OnDragOver();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}

		public new event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnDragOver += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnDragOver -= value; }
		}

		/// <summary>
		/// OnEndDock uses the same TEndDragEvent delegate type as OnEndDrag below, so one handler
		/// method can be attached to both.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock()
		{
			return base.get_OnEndDock();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}

		public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnEndDock += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnEndDock -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag()
		{
			return base.get_OnEndDrag();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}

		public new event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnEndDrag += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnEndDrag -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter()
		{
			return base.get_OnEnter();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}

		public new event Elrevia.Vcl.Classes.TNotifyEvent OnEnter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnEnter += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnEnter -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnExit()
		{
			return base.get_OnExit();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}

		public new event Elrevia.Vcl.Classes.TNotifyEvent OnExit
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnExit += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnExit -= value; }
		}

		/// <summary>
		/// The month-info event is forwarded to the base like the others. Only the base decides
		/// when it is raised.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.ComCtrls.TOnGetMonthInfoEvent get_OnGetMonthInfo()
		{
			return base.get_OnGetMonthInfo();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnGetMonthInfo(Elrevia.Vcl.ComCtrls.TOnGetMonthInfoEvent Value)
		{
			base.set_OnGetMonthInfo(Value);
		}

		public new event Elrevia.Vcl.ComCtrls.TOnGetMonthInfoEvent OnGetMonthInfo
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnGetMonthInfo += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnGetMonthInfo -= value; }
		}

		/// <summary>
		/// OnKeyDown and OnKeyUp share the TKeyEvent delegate type, while OnKeyPress uses
		/// TKeyPressEvent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TKeyEvent get_OnKeyDown()
		{
			return base.get_OnKeyDown();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(Elrevia.Vcl.Controls.TKeyEvent Value)
		{
			base.set_OnKeyDown(Value);
		}

		public new event Elrevia.Vcl.Controls.TKeyEvent OnKeyDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnKeyDown += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnKeyDown -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TKeyPressEvent get_OnKeyPress()
		{
			return base.get_OnKeyPress();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(Elrevia.Vcl.Controls.TKeyPressEvent Value)
		{
			base.set_OnKeyPress(Value);
		}

		public new event Elrevia.Vcl.Controls.TKeyPressEvent OnKeyPress
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnKeyPress += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnKeyPress -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TKeyEvent get_OnKeyUp()
		{
			return base.get_OnKeyUp();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(Elrevia.Vcl.Controls.TKeyEvent Value)
		{
			base.set_OnKeyUp(Value);
		}

		public new event Elrevia.Vcl.Controls.TKeyEvent OnKeyUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnKeyUp += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnKeyUp -= value; }
		}

		/// <summary>
		/// Dock and drag start events forward to the base unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock()
		{
			return base.get_OnStartDock();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}

		public new event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnStartDock += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnStartDock -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag()
		{
			return base.get_OnStartDrag();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}

		public new event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { base.OnStartDrag += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { base.OnStartDrag -= value; }
		}

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// The base constructor runs first, so the assignments below override whatever the base set
		/// for the exception class and size.
		/// </summary>
		public TMonthCalendar(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			// Calendar errors raised through the base are built from this meta-class instance
			// rather than a fixed exception type.
			CalExceptionClass = EMonthCalError.MetaEMonthCalError.Instance;
			// The default size is 191 by 154. CanAutoSize and ConstrainedResize may replace it
			// with the control's measured minimum once a handle exists.
			Width = 191;
			Height = 154;
		}

		#endregion

		#region Methods

		/// <summary>
		/// The base handles the font change first, and the calendar then processes a size message.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(45070)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			base.CMFontChanged(ref Message);
			// The size message is sent only when a window exists. Before creation there is nothing
			// to resize.
			if (HandleAllocated())
			{
				// A size message with zero width and height parameters is pushed through Perform,
				// so the control handles a resize after the font change.
				Perform(Messages.Unit.WM_SIZE, 0, 0);
			}
		}

		/// <summary>
		/// Handles notifications from the control. Selection codes copy dates into fields, and
		/// day-state requests collect per-day styles from brv. The message is then always passed to
		/// DefaultHandler, including for codes the switch does not match.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(48206)]
		public virtual void CNNotify(ref TWMNotifyMC Message)
		{
			uint[] cellstyles;
			int i;
			int n;
			int j;
			tagNMDAYSTATE dayState;
			tagNMSELCHANGE selChange;
			_SYSTEMTIME LParam_0;
			object copyOfMessage;

			// Both MCN_SELCHANGE and MCN_SELECT share one branch, so a change in progress and a
			// final selection update the same fields.
			switch (Message.NMHdr.code)
			{
				case CommCtrl.Unit.MCN_SELCHANGE:
				case CommCtrl.Unit.MCN_SELECT:
				{
					selChange = Message.NMSelChange;
					LParam_0 = selChange.stSelStart;

					// A null start time leaves brk at its previous value rather than overwriting
					// it.
					if (!Unit.SystemTimeIsNull(LParam_0))
					{
						brk = Elrevia.Vcl.Units.SysUtils.SystemTimeToDateTime(LParam_0);
					}

					// The end of the range is read only when brr is true. Otherwise brl is left
					// untouched even if the notification carries an end time.
					if (brr)
					{
						LParam_0 = selChange.stSelEnd;
						if (!Unit.SystemTimeIsNull(LParam_0))
						{
							brl = Elrevia.Vcl.Units.SysUtils.SystemTimeToDateTime(LParam_0);
						}
					}
					break;
				}
				// The control asks for styles covering cDayState consecutive months, starting at
				// stStart.
				case CommCtrl.Unit.MCN_GETDAYSTATE:
				{
					dayState = Message.NmDayState;
					// Max(0, …) keeps a negative count from throwing. A count of zero gives an
					// empty array and the loop below does nothing.
					cellstyles = new uint[System.Math.Max(0, dayState.cDayState)];

					// Without brv no styles are read or computed, but the zero-filled array is
					// still written back below. Every requested month therefore receives zero
					// styles.
					if ((brv != null))
					{
						// The control's native buffer is first copied into the array, so brv sees
						// and can modify the current value for each month.
						cellstyles = WinUtils.Unit.NativeBufToArray(dayState.prgDayState, cellstyles) as uint[];
						// n is the first requested month, 1 to 12, and each later index is an
						// offset from it.
						n = dayState.stStart.wMonth;
						for (i = 0; i < dayState.cDayState; i++)
						{
							// Month numbers wrap once past December. For example, with a start
							// month of 11 and three months, j runs 11, 12, then 13 becomes 1.
							j = n + i;
							if ((j > 12))
							{
								j = (j - 12);
							}
							// brv receives the month number and a reference to that month's slot,
							// so it sets the styles by assigning to cellstyles[i].
							brv(this, (uint)j, ref cellstyles[i]);
						}
					}
					// The array is copied back into the native buffer and the updated struct is
					// stored in the message. Without this the control would never see the styles.
					dayState.prgDayState = WinUtils.Unit.ArrayToNativeBuf(cellstyles, dayState.prgDayState);
					Message.NmDayState = dayState;
					break;
				}
			}

			// The message is boxed because DefaultHandler takes an object by reference. The result
			// is cast back, so any replacement made by the handler reaches the caller.
			copyOfMessage = (object)Message;
			((Elrevia.Vcl.Controls.TWinControl)this).DefaultHandler(ref copyOfMessage);
			Message = copyOfMessage as TWMNotifyMC;
		}


		/// <summary>
		/// Reports the control's minimum required size as the auto-size target.
		/// </summary>
		protected internal override bool CanAutoSize(ref Int32 NewWidth, ref Int32 NewHeight)
		{
			bool Result;
			TRect MonthRect;
			object RectObject;
			// Without a handle the control cannot be asked, so false is returned and NewWidth and
			// NewHeight are left as passed.
			if (HandleAllocated())
			{
				Result = true;
				MonthRect = new TRect();
				RectObject = (object)MonthRect;
				// The rectangle is boxed so Perform can fill it through its object reference, then
				// unboxed to read the result.
				Perform((uint)CommCtrl.Unit.MCM_GETMINREQRECT, 0, ref RectObject);
				MonthRect = (TRect)RectObject;
				// Size is taken from the rectangle's extents. For example, Left 0, Right 180, Top
				// 0, Bottom 160 gives 180 by 160.
				NewWidth = (MonthRect.Right - MonthRect.Left);
				NewHeight = (MonthRect.Bottom - MonthRect.Top);
			}
			else
			{
				// Returning false lets the caller keep its own sizing when the window does not
				// exist yet.
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// The minimum limits are only ever raised, never lowered, and the maximums pass through
		/// untouched.
		/// </summary>
		protected internal override void ConstrainedResize(ref Int32 MinWidth, ref Int32 MinHeight, ref Int32 MaxWidth, ref Int32 MaxHeight)
		{
			Int32 W;
			Int32 H;
			TRect R = new TRect();
			if (HandleAllocated())
			{
				// The minimum required rectangle is asked for directly on the handle.
				CommCtrl.Unit.MonthCal_GetMinReqRect(Handle, ref R);
				H = (R.Bottom - R.Top);
				W = (R.Right - R.Left);
				// For example, with MinHeight 100 and a required height of 154, MinHeight becomes
				// 154. A MinHeight of 200 stays 200.
				if (MinHeight < H)
				{
					MinHeight = H;
				}
				if (MinWidth < W)
				{
					MinWidth = W;
				}
			}
			// The base runs last, so it sees the raised minimums.
			base.ConstrainedResize(ref MinWidth, ref MinHeight, ref MaxWidth, ref MaxHeight);
		}

		/// <summary>
		/// The base fills the creation parameters first, and this method adjusts them afterwards.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// The window is created on the Windows SysMonthCal32 control class.
			CreateSubClass(ref Params, "SysMonthCal32");
			// The calendar's style bits are ORed in, so style bits already set by the base are
			// kept.
			Params.Style = Params.Style | GetCalStyles();
			// Clears the two lowest window-class style bits and sets the bit with value 8, leaving
			// all other class-style bits as the base set them.
			Params.WindowClass.style = (Params.WindowClass.style & ~3u) | 8u;
		}

		/// <summary>
		/// The calendar is this control's own window, so its handle is returned with no separate
		/// child window.
		/// </summary>
		[return: HWND]
		protected internal override uint GetCalendarHandle()
		{
			return Handle;
		}

		/// <summary>
		/// Before a handle exists, success is reported without sending anything.
		/// </summary>
		protected internal override bool MsgSetCalColors(int ColorIndex, TColor ColorValue)
		{
			bool Result;
			Result = true;
			if (HandleAllocated())
			{
				// Only a return of uint.MaxValue counts as failure. The colour's int value is
				// reinterpreted as unsigned, keeping its bits.
				Result = (Elrevia.Vcl.CommCtrl.Unit.MonthCal_SetColor(Handle, ColorIndex, (uint)(int)ColorValue) != uint.MaxValue);
			}
			return Result;
		}

		/// <summary>
		/// Before a handle exists, success is reported without sending anything.
		/// </summary>
		protected internal override bool MsgSetDateTime(_SYSTEMTIME Value)
		{
			bool Result;
			Result = true;
			if (HandleAllocated())
			{
				// Any nonzero result from setting the current selection counts as success.
				Result = (Elrevia.Vcl.CommCtrl.Unit.MonthCal_SetCurSel(Handle, Value) != (LongBool)0);
			}
			return Result;
		}

		/// <summary>
		/// Sends the range only when a handle exists and at least one flag bit is set. Otherwise
		/// true is returned with no call.
		/// </summary>
		protected internal override bool MsgSetRange(int Flags, _SYSTEMTIME[] SysTime)
		{
			// The array is cloned first, so the call works on a copy and not on the caller's
			// array.
			SysTime = (_SYSTEMTIME[])SysTime.Clone();
			bool Result;
			Result = true;
			if ((HandleAllocated() && (Flags != 0)))
			{
				Result = (Elrevia.Vcl.CommCtrl.Unit.Monthcal_SetRange(Handle, (uint)Flags, SysTime) != (LongBool)0);
			}
			return Result;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Each property in this region redeclares an inherited one, mostly with Browsable and
		/// DefaultValue attributes. Getters and setters do nothing but forward to the base.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public Elrevia.Vcl.Controls.TAlign Align
		{
			get { return base.Align; }
			set { base.Align = value; }
		}

		/// <summary>
		/// SpecialName marks these accessors, and persistence is decided by the matching stored_
		/// method below.
		/// </summary>
		public Elrevia.Vcl.Controls.TAnchors Anchors
		{
			[System.Runtime.CompilerServices.SpecialName]
			get { return base.Anchors; }
			[System.Runtime.CompilerServices.SpecialName]
			set { base.Anchors = value; }
		}

		/// <summary>
		/// Forwards the decision on whether Anchors is persisted.
		/// </summary>
		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public bool AutoSize
		{
			get { return base.AutoSize; }
			set { base.AutoSize = value; }
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(0)]
		public Elrevia.Vcl.Controls.TBorderWidth BorderWidth
		{
			get { return base.BorderWidth; }
			set { base.BorderWidth = value; }
		}

		public Elrevia.Vcl.Classes.TBiDiMode BiDiMode
		{
			[System.Runtime.CompilerServices.SpecialName]
			get { return base.BiDiMode; }
			[System.Runtime.CompilerServices.SpecialName]
			set { base.BiDiMode = value; }
		}

		public bool stored_BiDiMode()
		{
			return base.stored_BiDiMode();
		}

		/// <summary>
		/// Calendar colours come straight from the base. Setting them on a live control ends in
		/// MsgSetCalColors above.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TMonthCalColors CalColors
		{
			get { return base.CalColors; }
			set { base.CalColors = value; }
		}

		/// <summary>
		/// Size constraints forwarded to the base. ConstrainedResize above raises the minimums to
		/// what the control needs.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TSizeConstraints Constraints
		{
			get { return base.Constraints; }
			[param: System.Runtime.InteropServices.In]
			set { base.Constraints = value; }
		}

		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool MultiSelect
		{
			get { return base.MultiSelect; }
			set { base.MultiSelect = value; }
		}

		/// <summary>
		/// The selected date. The base handles conversion, and when a handle exists it reaches the
		/// control through MsgSetDateTime.
		/// </summary>
		[Elrevia.Vcl.Controls.TDate]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Delphi.TDateTime Date
		{
			[return: Elrevia.Vcl.Controls.TDate]
			get { return base.Date; }
			[param: Elrevia.Vcl.Controls.TDate]
			set { base.Date = value; }
		}

		[System.ComponentModel.DefaultValueAttribute((short)(-12))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TCursor DragCursor
		{
			get { return base.DragCursor; }
			set { base.DragCursor = value; }
		}

		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TDragKind DragKind
		{
			get { return base.DragKind; }
			set { base.DragKind = value; }
		}

		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TDragMode DragMode
		{
			get { return base.DragMode; }
			set { base.DragMode = value; }
		}

		public bool Enabled
		{
			[System.Runtime.CompilerServices.SpecialName]
			get { return base.Enabled; }
			[System.Runtime.CompilerServices.SpecialName]
			set { base.Enabled = value; }
		}

		public bool stored_Enabled()
		{
			return base.stored_Enabled();
		}

		/// <summary>
		/// Unlike most properties here, the range end goes through the base's get_EndDate and
		/// set_EndDate methods, with stored_EndDate deciding persistence.
		/// </summary>
		public Elrevia.Delphi.TDateTime EndDate
		{
			[System.Runtime.CompilerServices.SpecialName]
			[return: Elrevia.Vcl.Controls.TDate]
			get { return base.get_EndDate(); }
			[System.Runtime.CompilerServices.SpecialName]
			[param: Elrevia.Vcl.Controls.TDate]
			set { base.set_EndDate(value); }
		}

		public bool stored_EndDate()
		{
			return base.stored_EndDate();
		}

		/// <summary>
		/// The declared default for the first day of the week is 7.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)7)]
		public TCalDayOfWeek FirstDayOfWeek
		{
			get { return base.FirstDayOfWeek; }
			set { base.FirstDayOfWeek = value; }
		}

		public Elrevia.Vcl.Graphics.TFont Font
		{
			[System.Runtime.CompilerServices.SpecialName]
			get { return base.Font; }
			[System.Runtime.CompilerServices.SpecialName]
			set { base.Font = value; }
		}

		public bool stored_Font()
		{
			return base.stored_Font();
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)3)]
		public Elrevia.Vcl.Controls.TImeMode ImeMode
		{
			get { return base.ImeMode; }
			set { base.ImeMode = value; }
		}

		[Elrevia.Vcl.Controls.TImeName]
		[System.ComponentModel.BrowsableAttribute(true)]
		public string ImeName
		{
			[return: Elrevia.Vcl.Controls.TImeName]
			get { return base.ImeName; }
			[param: Elrevia.Vcl.Controls.TImeName]
			set { base.ImeName = value; }
		}

		/// <summary>
		/// MaxDate and MinDate below both forward to explicit base accessor methods. Any change
		/// that reaches a live control does so through MsgSetRange.
		/// </summary>
		public Elrevia.Delphi.TDateTime MaxDate
		{
			[System.Runtime.CompilerServices.SpecialName]
			[return: Elrevia.Vcl.Controls.TDate]
			get { return base.get_MaxDate(); }
			[System.Runtime.CompilerServices.SpecialName]
			[param: Elrevia.Vcl.Controls.TDate]
			set { base.set_MaxDate(value); }
		}

		public bool stored_MaxDate()
		{
			return base.stored_MaxDate();
		}

		/// <summary>
		/// The declared default maximum selection length is 31.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(31)]
		public int MaxSelectRange
		{
			get { return base.MaxSelectRange; }
			set { base.MaxSelectRange = value; }
		}

		public Elrevia.Delphi.TDateTime MinDate
		{
			[System.Runtime.CompilerServices.SpecialName]
			[return: Elrevia.Vcl.Controls.TDate]
			get { return base.get_MinDate(); }
			[System.Runtime.CompilerServices.SpecialName]
			[param: Elrevia.Vcl.Controls.TDate]
			set { base.set_MinDate(value); }
		}

		public bool stored_MinDate()
		{
			return base.stored_MinDate();
		}

		/// <summary>
		/// ParentBiDiMode, ParentFont, ParentShowHint, ShowToday, ShowTodayCircle and TabOrder all
		/// declare a DefaultValue of (short)(-1).
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public bool ParentBiDiMode
		{
			get { return base.ParentBiDiMode; }
			set { base.ParentBiDiMode = value; }
		}

		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentFont
		{
			get { return base.ParentFont; }
			set { base.ParentFont = value; }
		}

		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentShowHint
		{
			get { return base.ParentShowHint; }
			set { base.ParentShowHint = value; }
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Menus.TPopupMenu PopupMenu
		{
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}

		public bool ShowHint
		{
			[System.Runtime.CompilerServices.SpecialName]
			get { return base.ShowHint; }
			[System.Runtime.CompilerServices.SpecialName]
			set { base.ShowHint = value; }
		}

		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ShowToday
		{
			get { return base.ShowToday; }
			set { base.ShowToday = value; }
		}

		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ShowTodayCircle
		{
			get { return base.ShowTodayCircle; }
			set { base.ShowTodayCircle = value; }
		}

		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TTabOrder TabOrder
		{
			get { return base.TabOrder; }
			set { base.TabOrder = value; }
		}

		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool TabStop
		{
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}

		/// <summary>
		/// Visibility forwarded to the base, with persistence decided by stored_Visible.
		/// </summary>
		public bool Visible
		{
			[System.Runtime.CompilerServices.SpecialName]
			get { return base.Visible; }
			[System.Runtime.CompilerServices.SpecialName]
			set { base.Visible = value; }
		}

		public bool stored_Visible()
		{
			return base.stored_Visible();
		}

		/// <summary>
		/// Week-number display forwarded to the base, with a declared default of (short)0.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool WeekNumbers
		{
			get { return base.WeekNumbers; }
			set { base.WeekNumbers = value; }
		}

		#endregion

		/// <summary>
		/// Forces the static constructor of Unit to run before this class is used.
		/// </summary>
		static TMonthCalendar()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Unit ).TypeHandle );
		}

		#region Nested Types

		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class MetaTMonthCalendar : TCommonCalendar.MetaTCommonCalendar
		{
			// Its own instance: without it Instance is the calendar base's, and this static
			// constructor set that one.
			public static new MetaTMonthCalendar Instance;

			/// <summary>
			/// Records the described type and links to the common-calendar meta class as the
			/// parent.
			/// </summary>
			public MetaTMonthCalendar()
			{
				FInstanceTypeHandle = typeof(TMonthCalendar).TypeHandle;
				// The parent is read from the base meta class's static Instance when this
				// constructor runs.
				FClassParent = TCommonCalendar.MetaTCommonCalendar.Instance;
			}

			/// <summary>
			/// Creates the singleton first and then forces the calendar's own static constructor,
			/// so Unit is initialised too.
			/// </summary>
			static MetaTMonthCalendar()
			{
				Instance = new TMonthCalendar.MetaTMonthCalendar();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMonthCalendar).TypeHandle);
			}
			/// <summary>
			/// Builds a new calendar for the given owner, letting code that holds only the meta
			/// class create instances.
			/// </summary>
			public override object Create(Component AOwner)
			{
				return new TMonthCalendar(AOwner);
			}
		}

		#endregion
	}
}
