/*
 * Wraps the native date-time picker window as a component. Property setters store values in fields
 * and then do one of three things: edit the live window style in place, recreate the window so
 * CreateParams rebuilds its style bits, or send a message to the existing handle. Notifications
 * the window reflects back arrive in CNNotify, which keeps FSysTime, FTime, FDroppedDown and
 * FChecked in step with what the user picks and raises the OnDropDown, OnCloseUp, OnUserInput and
 * OnChange callbacks. CreateWnd reapplies the checked state and custom format each time a window
 * is built, so values set before a handle exists are not lost. Most remaining members forward
 * inherited properties and events to the base class, and the nested meta class builds the
 * component from its class reference.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ComStrs;
namespace Elrevia.Vcl
{
	namespace ComCtrls
	{
		public partial class TDateTimePicker : TCommonCalendar
		{
			/// <summary>
			/// Sizes the control to its font. The height becomes the text height of this.Font plus
			/// eight times system metric 6, so the control grows and shrinks with the font.
			/// Example: with tmHeight 16 and a metric of 1, Height = 16 + (1 &lt;&lt; 3) = 24.
			/// </summary>
			internal void SetFontAndHeight()
			{
				// Borrows the screen device context (window 0) only to measure text. The finally
				// block hands it back with ReleaseDC even if a metrics call throws.
				uint DC = Elrevia.Vcl.Windows.Unit.GetDC(0);
				uint oldFont;
				tagTEXTMETRIC stm;
				tagTEXTMETRIC currstm;
				try
				{
					Elrevia.Vcl.Windows.Unit.GetTextMetrics(DC, out stm);
					// The font must be selected into the DC before GetTextMetrics can report its
					// height. The previously selected object is put back at once, so the shared
					// screen DC is left as it was found.
					oldFont = Elrevia.Vcl.Windows.Unit.SelectObject(DC, this.Font.Handle);
					Elrevia.Vcl.Windows.Unit.GetTextMetrics(DC, out currstm);
					Elrevia.Vcl.Windows.Unit.SelectObject(DC, oldFont);
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.ReleaseDC(0, DC);
				}
				// Shifting left by 3 multiplies the metric by 8.
				int extra = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(6) << 3;
				this.Height = currstm.tmHeight + extra;
			}
			
			/// <summary>
			/// Returns the cached FTime field rather than reading the window. CNNotify refreshes
			/// this field while the calendar is dropped down.
			/// </summary>
			[return: Elrevia.Vcl.Controls.TTime()]
			internal TDateTime GetTime()
			{
				return FTime;
			}
			
			/// <summary>
			/// Setting the current value does nothing. At design time only the field changes and
			/// CreateParams picks it up later. At run time DTS_RIGHTALIGN is switched on the
			/// existing window through UpdateStyleElements instead of recreating the window.
			/// </summary>
			internal void SetCalAlignment(TDTCalAlignment Value)
			{
				if (FCalAlignment != Value)
				{
					FCalAlignment = Value;
					if ((this.ComponentState & TComponentState.csDesigning) == 0)
					{
						Unit.UpdateStyleElements(this, Elrevia.Vcl.CommCtrl.Unit.DTS_RIGHTALIGN, (FCalAlignment == TDTCalAlignment.dtaRight));
					}
				}
			}
			
			/// <summary>
			/// The field is always stored, but the window is touched only while the checkbox is
			/// shown. CreateWnd calls this method to restore the state on every new window.
			/// </summary>
			internal void SetChecked(bool Value)
			{
				FChecked = Value;
				if (FShowCheckbox)
				{
					// Checking pushes the cached FTime back through SetDateTime. Unchecking sends
					// DateTime_SetSystemTime with flag 1 and a zeroed _SYSTEMTIME. Either way the
					// control is repainted.
					if (Value)
						SetDateTime((Elrevia.Delphi.TDateTime)FTime);
					else
						Elrevia.Vcl.CommCtrl.Unit.DateTime_SetSystemTime(this.Handle, 1, new _SYSTEMTIME());
					this.Invalidate();
				}
			}
			
			/// <summary>
			/// DateMode, DateFormat, Kind and ShowCheckbox all feed style bits that only
			/// CreateParams computes, so their setters recreate the window rather than patch it.
			/// The equality test skips the recreate when the value is unchanged.
			/// </summary>
			internal void SetDateMode(TDTDateMode Value)
			{
				if (FDateMode != Value)
				{
					FDateMode = Value;
					// In CreateParams, dmUpDown is the only mode that adds a style bit
					// (DTS_UPDOWN).
					this.RecreateWnd();
				}
			}
			
			/// <summary>
			/// DateFormat is used in CreateParams to index DateFormatStyles, and only when Kind is
			/// not dtkTime.
			/// </summary>
			internal void SetFormat(TDTDateFormat Value)
			{
				if (FFormat != Value)
				{
					FFormat = Value;
					this.RecreateWnd();
				}
			}
			
			/// <summary>
			/// Kind chooses between DTS_TIMEFORMAT and a DateFormatStyles entry in CreateParams. In
			/// CNNotify it also decides whether a picked value goes to base.SetDate or to SetTime.
			/// </summary>
			internal void SetKind(TDateTimeKind Value)
			{
				if (FKind != Value)
				{
					FKind = Value;
					this.RecreateWnd();
				}
			}
			
			/// <summary>
			/// Patched in place like CalAlignment. DTS_APPCANPARSE is toggled only at run time; at
			/// design time the field waits for CreateParams.
			/// </summary>
			internal void SetParseInput(bool Value)
			{
				if (FParseInput != Value)
				{
					FParseInput = Value;
					if ((this.ComponentState & TComponentState.csDesigning) == 0)
					{
						Unit.UpdateStyleElements(this, Elrevia.Vcl.CommCtrl.Unit.DTS_APPCANPARSE, Value);
					}
				}
			}
			
			/// <summary>
			/// ShowCheckbox maps to DTS_SHOWNONE. It also decides whether SetChecked, SetTime,
			/// CheckEmptyDate, MsgSetDateTime and CNNotify touch FChecked, so toggling it rebuilds
			/// the window.
			/// </summary>
			internal void SetShowCheckbox(bool Value)
			{
				if (FShowCheckbox != Value)
				{
					FShowCheckbox = Value;
					this.RecreateWnd();
				}
			}
			
			/// <summary>
			/// Compares only the absolute fractional parts of the old and new values; when they
			/// match, nothing happens even if the whole-day parts differ. Example: FTime 10.25 and
			/// Value 3.25 both give 0.25, so no change. Value 3.75 differs, so NewTime starts at
			/// 3.75 and ReplaceDate merges in FTime before the result is applied.
			/// </summary>
			internal void SetTime([Elrevia.Vcl.Controls.TTime() ]TDateTime Value)
			{
				// A non-finite fraction is rejected with OverflowException before any state
				// changes. The same check guards the incoming value two lines below.
				double oldFraction = System.Math.Abs(Elrevia.Delphi.Units.System.Frac((double)(FTime)));
				if (double.IsInfinity(oldFraction) || double.IsNaN(oldFraction))
					throw new OverflowException();
				double newFraction = System.Math.Abs(Elrevia.Delphi.Units.System.Frac((double)(Value)));
				if (double.IsInfinity(newFraction) || double.IsNaN(newFraction))
					throw new OverflowException();
				if (oldFraction != newFraction)
				{
					TDateTime NewTime = Value;
					Elrevia.Vcl.Units.SysUtils.ReplaceDate(ref NewTime, FTime);
					// A merged result of exactly 0.0 counts as "no time". With the checkbox shown,
					// it unchecks and repaints without writing to the window. Otherwise it raises
					// EDateTimeError with the sNeedAllowNone resource.
					if (NewTime == 0.0)
					{
						if (!FShowCheckbox)
						{
							throw new EDateTimeError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), @"Elrevia.Vcl.ComStrs:sNeedAllowNone"));
						}
						FChecked = false;
						this.Invalidate();
					}
					else
					{
						// Any other merged value is applied through SetDateTime.
						SetDateTime(NewTime);
					}
				}
			}
			
			/// <summary>
			/// Color change: after the base handling, the whole client area is invalidated with
			/// erase (the LongBool is non-zero), so the window repaints in the new color.
			/// </summary>
			[MessageMethodAttribute(45069)]
			public virtual void CMColorChanged(ref TMessage Message)
			{
				base.CMColorChanged(ref Message);
				Elrevia.Vcl.Windows.Unit.InvalidateRect(this.Handle, System.IntPtr.Zero, (LongBool) (-1));
			}
			
			/// <summary>
			/// The base handling runs first, then SetFontAndHeight resizes the control to the new
			/// font, and only then is the window repainted.
			/// </summary>
			[MessageMethodAttribute(45070)]
			public virtual void CMFontChanged(ref TMessage Message)
			{
				base.CMFontChanged(ref Message);
				SetFontAndHeight();
				Elrevia.Vcl.Windows.Unit.InvalidateRect(this.Handle, System.IntPtr.Zero, (LongBool) (-1));
			}
			
			/// <summary>
			/// Handles notifications that the picker window reflects back to the control. Result is
			/// reset to 0 first, so every handled branch replies 0. Codes not listed fall to
			/// DefaultHandler in the default branch.
			/// </summary>
			[MessageMethodAttribute(48206)]
			public virtual void CNNotify(ref TWMNotifyDT Message)
			{
				// ADate starts at 0.0. In the typed-text branch this is the value that reaches the
				// handler and the structure when parsing fails.
				TDateTime ADate = 0.0;
				bool AllowChange = false;
				string ADateStr = "";
				tagNMDATETIMESTRING dateTimeString;
				tagNMHDR notifyHeader = Message.NMHdr;
				Message.Result = 0;
				switch (notifyHeader.code)
				{
					// Close-up: FDroppedDown is cleared, then the value tracked in FSysTime while
					// the calendar was open is committed through base.SetDate, and OnCloseUp fires
					// last.
					case -753:
						FDroppedDown = false;
						base.SetDate(Elrevia.Vcl.Units.SysUtils.SystemTimeToDateTime(FSysTime));
						if (FOnCloseUp != null)
							FOnCloseUp(this);
						break;
					// Typed-text notification, handled the same way under both codes. The text is
					// parsed with StrToDateTime. Text that does not parse is left to FOnUserInput;
					// with no FOnUserInput the parse failure throws before the struct is written
					// back.
					case -745:
					case -758:
						dateTimeString = Message.NMDateTimeString;
						// Reads the typed text from the native string pointer carried in the
						// notification.
						ADateStr = Marshal.PtrToStringAuto(dateTimeString.pszUserString);
						try
						{
							ADate = Elrevia.Vcl.Units.SysUtils.StrToDateTime(ADateStr);
						}
						catch (EConvertError) when (FOnUserInput != null)
						{
						}
						// The handler may rewrite ADate and may veto. AllowChange starts true, and
						// a false result sets dwFlags to 1; otherwise dwFlags is 0. Without a
						// handler dwFlags is always 0.
						if (FOnUserInput != null)
						{
							AllowChange = true;
							FOnUserInput(this, ADateStr, ref ADate, ref AllowChange);
							dateTimeString.dwFlags = (uint) (!AllowChange ? 1 : 0);
						}
						else
						{
							dateTimeString.dwFlags = 0;
						}
						// Whatever ADate ends up as is converted into the st field, including 0.0
						// after a rejected parse. The edited structure is then assigned back into
						// Message so the window receives it.
						Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime(ADate, ref dateTimeString.st);
						Message.NMDateTimeString = dateTimeString;
						break;
					// Drop-down: the current Date is snapshotted into FSysTime before FDroppedDown
					// is set. If the user closes without picking, close-up commits this same
					// value. OnDropDown fires last.
					case -754:
						Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime(this.Date, ref FSysTime);
						FDroppedDown = true;
						if (FOnDropDown != null)
							FOnDropDown(this);
						break;
					// Value change, tested in order. While dropped down with dwFlags 0, the pick
					// only updates FSysTime and FTime, and the Date is committed later at
					// close-up. Otherwise, a blank time with the checkbox shown unchecks.
					// Otherwise, with dwFlags 0, the value is routed by Kind.
					case -759:
					{
						tagNMDATETIMECHANGE change = Message.NMDateTimeChange;
						if (FDroppedDown && change.dwFlags == 0)
						{
							FSysTime = change.st;
							FTime = Elrevia.Vcl.Units.SysUtils.SystemTimeToDateTime(FSysTime);
						}
						else if (FShowCheckbox && Unit.IsBlankSysTime(change.st))
						{
							FChecked = false;
						}
						else if (change.dwFlags == 0)
						{
							FSysTime = change.st;
							ADate = Elrevia.Vcl.Units.SysUtils.SystemTimeToDateTime(change.st);
							// Date-kind pickers commit through base.SetDate. Time-kind pickers go
							// through SetTime, so a pick with the same time of day as FTime
							// changes nothing.
							if (FKind == TDateTimeKind.dtkDate)
								base.SetDate(ADate);
							else
								this.SetTime(ADate);
							// A valid pick re-checks the checkbox, undoing an earlier blank.
							if (FShowCheckbox)
								FChecked = true;
						}
						// Change() runs after every change notification, including when none of
						// the three cases matched.
						Change();
						break;
					}
					default:
						// DefaultHandler takes its message as ref object. The message passes
						// through a local and is cast back with as, so a replacement object made
						// by the handler ends up in Message.
						object messageObject = Message as object;
						this.DefaultHandler(ref messageObject);
						Message = messageObject as TWMNotifyDT;
						break;
				}
			}
			
			/// <summary>
			/// Null and empty count as equal in the ordinal comparison, so switching between them
			/// sends nothing. Any other change is stored and sent to the window immediately through
			/// this.Handle.
			/// </summary>
			internal void SetCustomFormat([InAttribute()]string Value)
			{
				if (string.CompareOrdinal(FCustomFormat ?? "", Value ?? "") != 0)
				{
					FCustomFormat = Value;
					Elrevia.Vcl.CommCtrl.Unit.DateTime_SetFormat(this.Handle, FCustomFormat);
				}
			}
			
			/// <summary>
			/// Empty-date check. Without the checkbox it raises EDateTimeError with sNeedAllowNone.
			/// With the checkbox, the control is unchecked and repainted instead, and nothing is
			/// written to the window.
			/// </summary>
			protected internal override void CheckEmptyDate()
			{
				if (!FShowCheckbox)
					throw new EDateTimeError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), @"Elrevia.Vcl.ComStrs:sNeedAllowNone"));
				FChecked = false;
				this.Invalidate();
			}
			
			/// <summary>
			/// Rebuilds the style on every window creation. Example: Kind dtkDate, DateFormat
			/// dfShort, DateMode dmUpDown and ShowCheckbox true add DTS_UPDOWN,
			/// DateFormatStyles[(int)dfShort] and DTS_SHOWNONE to the base style.
			/// </summary>
			protected internal override void CreateParams(ref TCreateParams Params)
			{
				base.CreateParams(ref Params);
				// Subclasses the common-controls SysDateTimePick32 window class. The native
				// control then does the drawing and sends the notifications that CNNotify handles.
				CreateSubClass(ref Params, @"SysDateTimePick32");
				if (FDateMode == TDTDateMode.dmUpDown)
					Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.DTS_UPDOWN;
				if (FKind == TDateTimeKind.dtkTime)
					Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.DTS_TIMEFORMAT;
				else
					Params.Style = Params.Style | Unit.DateFormatStyles[(int) FFormat];
				TDTCalAlignment LAlignment = FCalAlignment;
				// Under right-to-left alignment the calendar side is mirrored: dtaLeft becomes
				// dtaRight, and any other value becomes dtaLeft. The mirrored value is what
				// decides DTS_RIGHTALIGN.
				if (this.UseRightToLeftAlignment())
				{
					if (LAlignment == TDTCalAlignment.dtaLeft)
						LAlignment = TDTCalAlignment.dtaRight;
					else
						LAlignment = TDTCalAlignment.dtaLeft;
				}
				if (LAlignment == TDTCalAlignment.dtaRight)
					Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.DTS_RIGHTALIGN;
				if (FParseInput)
					Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.DTS_APPCANPARSE;
				if (FShowCheckbox)
					Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.DTS_SHOWNONE;
				// Clearing CS_VREDRAW and CS_HREDRAW stops Windows from invalidating the whole
				// window whenever its height or width changes.
				Params.WindowClass.style = Params.WindowClass.style & ~(uint) (Elrevia.Vcl.Windows.Unit.CS_VREDRAW | Elrevia.Vcl.Windows.Unit.CS_HREDRAW);
			}
			
			/// <summary>
			/// Both the checked state and the custom format live only in fields, while a new window
			/// starts with defaults. So after the base creates the handle, both are pushed to it.
			/// </summary>
			protected internal override void CreateWnd()
			{
				base.CreateWnd();
				// With the checkbox shown and FChecked true, this resends the cached FTime; with
				// FChecked false, it blanks the new window.
				SetChecked(FChecked);
				// Only a non-empty format is sent, so a null or empty Format leaves the
				// style-based format in force.
				if ((FCustomFormat != null) && (FCustomFormat.Length > 0))
					Elrevia.Vcl.CommCtrl.Unit.DateTime_SetFormat(this.Handle, FCustomFormat);
			}
			
			/// <summary>
			/// Raises OnChange if one is assigned. The method is virtual, so a descendant can react
			/// to every change notification CNNotify reports.
			/// </summary>
			protected internal virtual void Change()
			{
				if (FOnChange != null)
					FOnChange(this);
			}
			
			[return: Elrevia.Vcl.Windows.HWND()]
			protected internal override uint GetCalendarHandle()
			{
				// Asks the picker window for its month-calendar child handle.
				return Elrevia.Vcl.CommCtrl.Unit.DateTime_GetMonthCal(this.Handle);
			}
			
			/// <summary>
			/// Without a handle it reports success without sending anything. With a handle it fails
			/// only when DateTime_SetMonthCalColor returns the all-ones value 4294967295
			/// (uint.MaxValue).
			/// </summary>
			protected internal override bool MsgSetCalColors(int ColorIndex, TColor ColorValue)
			{
				bool Result = true;
				if (this.HandleAllocated())
				{
					Result = !(Elrevia.Vcl.CommCtrl.Unit.DateTime_SetMonthCalColor(this.Handle, (uint) ColorIndex, (uint) ColorValue) == 4294967295U);
				}
				return Result;
			}
			
			/// <summary>
			/// FSelfSending blocks re-entry: a nested call made while the message is being sent
			/// returns true without sending again. The finally block resets the flag even if the
			/// call throws.
			/// </summary>
			protected internal override bool MsgSetDateTime(_SYSTEMTIME Value)
			{
				bool Result = true;
				if (this.HandleAllocated() && (!FSelfSending))
				{
					FSelfSending = true;
					try
					{
						// Success means a non-zero reply to DateTime_SetSystemTime with GDT_VALID.
						Result = (Elrevia.Vcl.CommCtrl.Unit.DateTime_SetSystemTime(this.Handle, Elrevia.Vcl.CommCtrl.Unit.GDT_VALID, Value) != 0);
						// Outside of loading, with the checkbox shown, the checked state follows
						// whether the window accepted the value. During loading FChecked keeps its
						// streamed value.
						if (FShowCheckbox && ((this.ComponentState & TComponentState.csLoading) == 0))
							FChecked = Result;
					}
					finally
					{
						FSelfSending = false;
					}
				}
				return Result;
			}
			
			/// <summary>
			/// The array is cloned first, so the native call works on its own copy. With no handle,
			/// or with Flags 0, the call is skipped and success is reported. Otherwise success
			/// means a non-zero result from DateTime_SetRange.
			/// </summary>
			protected internal override bool MsgSetRange(int Flags, _SYSTEMTIME[] SysTime)
			{
				SysTime = (_SYSTEMTIME[]) SysTime.Clone();
				bool Result = true;
				if (this.HandleAllocated() && Flags != 0)
					Result = (Elrevia.Vcl.CommCtrl.Unit.DateTime_SetRange(this.Handle, (uint) Flags, SysTime) != 0);
				return Result;
			}
			
			/// <summary>
			/// Defaults set here: no checkbox but checked, left-aligned, short date format,
			/// combo-box mode, date kind, no input parsing, width 186, and a font-derived height.
			/// FChecked starting true means that turning ShowCheckbox on later recreates a window
			/// that CreateWnd fills with the cached FTime rather than blanking it.
			/// </summary>
			public TDateTimePicker(System.ComponentModel.Component AOwner) : base(AOwner)
			{
				FCalExceptionClass = EDateTimeError.MetaEDateTimeError.Instance;
				FSelfSending = false;
				// Seeds FSysTime from FTime's initial value, so FSysTime holds a converted value
				// before any notification updates it.
				Elrevia.Vcl.Units.SysUtils.DateTimeToSystemTime(FTime, ref FSysTime);
				FShowCheckbox = false;
				FChecked = true;
				ControlStyle = ControlStyle | Elrevia.Vcl.Controls.TControlStyle.csFixedHeight | Elrevia.Vcl.Controls.TControlStyle.csReflector;
				this.Color = (Elrevia.Vcl.Graphics.TColor) (-16777211);
				this.ParentColor = false;
				this.TabStop = true;
				this.Width = 186;
				// Height is computed after Width is set and before the remaining fields take their
				// defaults; it depends only on the current Font.
				SetFontAndHeight();
				FCalAlignment = TDTCalAlignment.dtaLeft;
				FFormat = TDTDateFormat.dfShort;
				FDateMode = TDTDateMode.dmComboBox;
				FKind = TDateTimeKind.dtkDate;
				FParseInput = false;
			}
			
			/// <summary>
			/// Browsable(false) keeps DateTime out of the property browser. Reads and writes go
			/// straight to the base.
			/// </summary>
			[BrowsableAttribute(false)]
			public Elrevia.Delphi.TDateTime DateTime
			{
				get
				{
					return (Elrevia.Delphi.TDateTime) base.DateTime;
				}
				set
				{
					base.DateTime = value;
				}
			}
			
			/// <summary>
			/// Read-only view of FDroppedDown. It is true between the drop-down and close-up
			/// notifications handled in CNNotify.
			/// </summary>
			[BrowsableAttribute(false)]
			public bool DroppedDown
			{
				get
				{
					return this.FDroppedDown;
				}
			}
			
			/// <summary>
			/// The Anchors accessor pair and its stored_ check are plain pass-throughs to the base;
			/// the BiDiMode, Enabled, Font, ShowHint and Visible trios below follow the same shape.
			/// </summary>
			[System.Runtime.CompilerServices.SpecialName]
			public TAnchors get_Anchors()
			{
				return base.Anchors;
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public void set_Anchors(TAnchors Value)
			{
				base.Anchors = Value;
			}
			
			public bool stored_Anchors()
			{
				return base.stored_Anchors();
			}
			
			/// <summary>
			/// The Bevel properties are republished with Browsable(true) and their default values;
			/// all logic stays in the base.
			/// </summary>
			[BrowsableAttribute(true)]
			[DefaultValueAttribute((Int16) 0xF)]
			public TBevelEdges BevelEdges
			{
				get
				{
					return base.BevelEdges;
				}
				[param: InAttribute()]
				set
				{
					base.BevelEdges = value;
				}
			}
			
			[BrowsableAttribute(true)]
			[DefaultValueAttribute((Int16) 2)]
			public TBevelCut BevelInner
			{
				get
				{
					return base.BevelInner;
				}
				[param: InAttribute()]
				set
				{
					base.BevelInner = value;
				}
			}
			
			[DefaultValueAttribute((Int16) 1)]
			[BrowsableAttribute(true)]
			public TBevelCut BevelOuter
			{
				get
				{
					return base.BevelOuter;
				}
				[param: InAttribute()]
				set
				{
					base.BevelOuter = value;
				}
			}
			
			[DefaultValueAttribute((Int16) 0)]
			[BrowsableAttribute(true)]
			public TBevelKind BevelKind
			{
				get
				{
					return base.BevelKind;
				}
				[param: InAttribute()]
				set
				{
					base.BevelKind = value;
				}
			}
			
			[BrowsableAttribute(true)]
			[DefaultValueAttribute(1)]
			public TBevelWidth BevelWidth
			{
				get
				{
					return base.BevelWidth;
				}
				[param: InAttribute()]
				set
				{
					base.BevelWidth = value;
				}
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public TBiDiMode get_BiDiMode()
			{
				return base.BiDiMode;
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public void set_BiDiMode(TBiDiMode Value)
			{
				base.BiDiMode = Value;
			}
			
			public bool stored_BiDiMode()
			{
				return base.stored_BiDiMode();
			}
			
			/// <summary>
			/// Reads the field directly; writes go through SetCalAlignment, which skips unchanged
			/// values.
			/// </summary>
			[BrowsableAttribute(true)]
			[DefaultValueAttribute((Int16) 0)]
			public TDTCalAlignment CalAlignment
			{
				get
				{
					return this.FCalAlignment;
				}
				set
				{
					SetCalAlignment(value);
				}
			}
			
			[BrowsableAttribute(true)]
			public TMonthCalColors CalColors
			{
				get
				{
					return base.CalColors;
				}
				set
				{
					base.CalColors = value;
				}
			}
			
			[BrowsableAttribute(true)]
			public Elrevia.Vcl.Controls.TSizeConstraints Constraints
			{
				get
				{
					return base.Constraints;
				}
				[param: InAttribute()]
				set
				{
					base.Constraints = value;
				}
			}
			
			/// <summary>
			/// Date forwards to the base. While the calendar is open, picks are held in FSysTime
			/// and FTime and reach this value only at close-up.
			/// </summary>
			[BrowsableAttribute(true)]
			[TDate()]
			public Elrevia.Delphi.TDateTime Date
			{
				[return: TDate()]
				get
				{
					return (Elrevia.Delphi.TDateTime) base.Date;
				}
				[param: TDate()]
				set
				{
					base.Date = (TDateTime) value;
				}
			}
			
			/// <summary>
			/// Returns the raw FCustomFormat, which may be null; writes go through SetCustomFormat.
			/// </summary>
			[BrowsableAttribute(true)]
			public string Format
			{
				get
				{
					return this.FCustomFormat;
				}
				[param: InAttribute()]
				set
				{
					SetCustomFormat(value);
				}
			}
			
			/// <summary>
			/// Reads the cached FTime through GetTime and writes through SetTime, so a write that
			/// keeps the same time of day is ignored.
			/// </summary>
			[TTime()]
			[BrowsableAttribute(true)]
			public Elrevia.Delphi.TDateTime Time
			{
				[return: TTime()]
				get
				{
					return (Elrevia.Delphi.TDateTime) this.GetTime();
				}
				[param: TTime()]
				set
				{
					SetTime((TDateTime) value);
				}
			}
			
			[BrowsableAttribute(true)]
			[DefaultValueAttribute((Int16) 0)]
			public bool ShowCheckbox
			{
				get
				{
					return this.FShowCheckbox;
				}
				set
				{
					SetShowCheckbox(value);
				}
			}
			
			/// <summary>
			/// Writes go through SetChecked, which changes the window only while ShowCheckbox is
			/// true.
			/// </summary>
			[DefaultValueAttribute((Int16) (-1))]
			[BrowsableAttribute(true)]
			public bool Checked
			{
				get
				{
					return this.FChecked;
				}
				set
				{
					SetChecked(value);
				}
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public TColor get_Color()
			{
				return base.Color;
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public void set_Color(TColor Value)
			{
				base.Color = Value;
			}
			
			/// <summary>
			/// Always returns true, unlike the other stored_ methods that defer to the base.
			/// </summary>
			public bool stored_Color()
			{
				return true;
			}
			
			[BrowsableAttribute(true)]
			[DefaultValueAttribute((Int16) 0)]
			public TDTDateFormat DateFormat
			{
				get
				{
					return this.FFormat;
				}
				set
				{
					SetFormat(value);
				}
			}
			
			[DefaultValueAttribute((Int16) 0)]
			[BrowsableAttribute(true)]
			public TDTDateMode DateMode
			{
				get
				{
					return this.FDateMode;
				}
				set
				{
					SetDateMode(value);
				}
			}
			
			[BrowsableAttribute(true)]
			[DefaultValueAttribute((Int16) (-12))]
			public TCursor DragCursor
			{
				get
				{
					return base.DragCursor;
				}
				set
				{
					base.DragCursor = value;
				}
			}
			
			[DefaultValueAttribute((Int16) 0)]
			[BrowsableAttribute(true)]
			public Elrevia.Vcl.Controls.TDragKind DragKind
			{
				get
				{
					return base.DragKind;
				}
				set
				{
					base.DragKind = value;
				}
			}
			
			[BrowsableAttribute(true)]
			[DefaultValueAttribute((Int16) 0)]
			public Elrevia.Vcl.Controls.TDragMode DragMode
			{
				get
				{
					return base.DragMode;
				}
				set
				{
					base.DragMode = value;
				}
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public bool get_Enabled()
			{
				return base.Enabled;
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public void set_Enabled(bool Value)
			{
				base.Enabled = Value;
			}
			
			public bool stored_Enabled()
			{
				return base.stored_Enabled();
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public TFont get_Font()
			{
				return base.Font;
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public void set_Font(TFont Value)
			{
				base.Font = Value;
			}
			
			public bool stored_Font()
			{
				return base.stored_Font();
			}
			
			[DefaultValueAttribute((Int16) 3)]
			[BrowsableAttribute(true)]
			public Elrevia.Vcl.Controls.TImeMode ImeMode
			{
				get
				{
					return base.ImeMode;
				}
				set
				{
					base.ImeMode = value;
				}
			}
			
			[TImeName()]
			[BrowsableAttribute(true)]
			public string ImeName
			{
				[return: TImeName()]
				get
				{
					return base.ImeName;
				}
				[param: TImeName()]
				set
				{
					base.ImeName = value;
				}
			}
			
			[DefaultValueAttribute((Int16) 0)]
			[BrowsableAttribute(true)]
			public TDateTimeKind Kind
			{
				get
				{
					return this.FKind;
				}
				set
				{
					SetKind(value);
				}
			}
			
			/// <summary>
			/// MaxDate and MinDate forward to the base, adding only the TDate marker on the value.
			/// </summary>
			[System.Runtime.CompilerServices.SpecialName]
			[return: TDate()]
			public Elrevia.Delphi.TDateTime get_MaxDate()
			{
				return (Elrevia.Delphi.TDateTime) base.MaxDate;
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public void set_MaxDate([TDate()]TDateTime Value)
			{
				base.MaxDate = (TDateTime) Value;
			}
			
			public bool stored_MaxDate()
			{
				return base.stored_MaxDate();
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			[return: TDate()]
			public Elrevia.Delphi.TDateTime get_MinDate()
			{
				return (Elrevia.Delphi.TDateTime) base.MinDate;
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public void set_MinDate([TDate()]TDateTime Value)
			{
				base.MinDate = (TDateTime) Value;
			}
			
			public bool stored_MinDate()
			{
				return base.stored_MinDate();
			}
			
			[BrowsableAttribute(true)]
			[DefaultValueAttribute((Int16) 0)]
			public bool ParseInput
			{
				get
				{
					return this.FParseInput;
				}
				set
				{
					SetParseInput(value);
				}
			}
			
			[BrowsableAttribute(true)]
			[DefaultValueAttribute((Int16) (-1))]
			public bool ParentBiDiMode
			{
				get
				{
					return base.ParentBiDiMode;
				}
				set
				{
					base.ParentBiDiMode = value;
				}
			}
			
			[BrowsableAttribute(true)]
			[DefaultValueAttribute((Int16) 0)]
			public bool ParentColor
			{
				get
				{
					return base.ParentColor;
				}
				set
				{
					base.ParentColor = value;
				}
			}
			
			[DefaultValueAttribute((Int16) (-1))]
			[BrowsableAttribute(true)]
			public bool ParentFont
			{
				get
				{
					return base.ParentFont;
				}
				set
				{
					base.ParentFont = value;
				}
			}
			
			[BrowsableAttribute(true)]
			[DefaultValueAttribute((Int16) (-1))]
			public bool ParentShowHint
			{
				get
				{
					return base.ParentShowHint;
				}
				set
				{
					base.ParentShowHint = value;
				}
			}
			
			[BrowsableAttribute(true)]
			public TPopupMenu PopupMenu
			{
				get
				{
					return base.PopupMenu;
				}
				set
				{
					base.PopupMenu = value;
				}
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public bool get_ShowHint()
			{
				return base.ShowHint;
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public void set_ShowHint(bool Value)
			{
				base.ShowHint = Value;
			}
			
			public bool stored_ShowHint()
			{
				return base.stored_ShowHint();
			}
			
			[DefaultValueAttribute((Int16) (-1))]
			[BrowsableAttribute(true)]
			public TTabOrder TabOrder
			{
				get
				{
					return base.TabOrder;
				}
				set
				{
					base.TabOrder = value;
				}
			}
			
			[DefaultValueAttribute((Int16) (-1))]
			[BrowsableAttribute(true)]
			public bool TabStop
			{
				get
				{
					return base.TabStop;
				}
				set
				{
					base.TabStop = value;
				}
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public bool get_Visible()
			{
				return base.Visible;
			}
			
			[System.Runtime.CompilerServices.SpecialName]
			public void set_Visible(bool Value)
			{
				base.Visible = Value;
			}
			
			public bool stored_Visible()
			{
				return base.stored_Visible();
			}
			
			/// <summary>
			/// Synchronized locks on the instance for each accessor call. Base-backed events such
			/// as OnClick stay multicast through the base add and remove.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Classes.TNotifyEvent get_OnClick()
			{
				return (Elrevia.Vcl.Classes.TNotifyEvent) base.get_OnClick();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
			{
				base.set_OnClick(Value);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public bool stored_OnClick()
			{
				return base.stored_OnClick();
			}
			
			public event Elrevia.Vcl.Classes.TNotifyEvent OnClick
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnClick += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnClick -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Classes.TNotifyEvent get_OnCloseUp()
			{
				return FOnCloseUp;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnCloseUp(Elrevia.Vcl.Classes.TNotifyEvent Value)
			{
				FOnCloseUp = Value;
			}
			
			/// <summary>
			/// OnCloseUp holds a single handler. Add replaces whatever was set, and remove clears
			/// it only when the same delegate reference is passed; removing any other delegate
			/// leaves it in place.
			/// </summary>
			public event Elrevia.Vcl.Classes.TNotifyEvent OnCloseUp
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					set_OnCloseUp(value);
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					if ((object) get_OnCloseUp() == (object) value)
						set_OnCloseUp(null);
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Classes.TNotifyEvent get_OnChange()
			{
				return (Elrevia.Vcl.Classes.TNotifyEvent) this.FOnChange;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnChange(Elrevia.Vcl.Classes.TNotifyEvent Value)
			{
				this.FOnChange = Value;
			}
			
			/// <summary>
			/// OnChange follows the same single-handler rule as OnCloseUp. The stored handler is
			/// the one Change() invokes.
			/// </summary>
			public event Elrevia.Vcl.Classes.TNotifyEvent OnChange
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					set_OnChange(value);
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					if ((object) get_OnChange() == (object) value)
						set_OnChange(null);
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup()
			{
				return (Elrevia.Vcl.Controls.TContextPopupEvent) base.get_OnContextPopup();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value)
			{
				base.set_OnContextPopup(Value);
			}
			
			public event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnContextPopup += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnContextPopup -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Classes.TNotifyEvent get_OnDropDown()
			{
				return FOnDropDown;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnDropDown(Elrevia.Vcl.Classes.TNotifyEvent Value)
			{
				FOnDropDown = Value;
			}
			
			/// <summary>
			/// Single-handler event, fired by CNNotify after the drop-down snapshot is taken.
			/// </summary>
			public event Elrevia.Vcl.Classes.TNotifyEvent OnDropDown
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					set_OnDropDown(value);
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					if ((object) get_OnDropDown() == (object) value)
						set_OnDropDown(null);
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Classes.TNotifyEvent get_OnDblClick()
			{
				return (Elrevia.Vcl.Classes.TNotifyEvent) base.get_OnDblClick();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnDblClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
			{
				base.set_OnDblClick(Value);
			}
			
			public event Elrevia.Vcl.Classes.TNotifyEvent OnDblClick
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnDblClick += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnDblClick -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop()
			{
				return (Elrevia.Vcl.Controls.TDragDropEvent) base.get_OnDragDrop();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value)
			{
				base.set_OnDragDrop(Value);
			}
			
			public event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnDragDrop += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnDragDrop -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver()
			{
				return (Elrevia.Vcl.Controls.TDragOverEvent) base.get_OnDragOver();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value)
			{
				base.set_OnDragOver(Value);
			}
			
			public event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnDragOver += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnDragOver -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock()
			{
				return (Elrevia.Vcl.Controls.TEndDragEvent) base.get_OnEndDock();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value)
			{
				base.set_OnEndDock(Value);
			}
			
			public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnEndDock += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnEndDock -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag()
			{
				return (Elrevia.Vcl.Controls.TEndDragEvent) base.get_OnEndDrag();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value)
			{
				base.set_OnEndDrag(Value);
			}
			
			public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnEndDrag += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnEndDrag -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter()
			{
				return (Elrevia.Vcl.Classes.TNotifyEvent) base.get_OnEnter();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value)
			{
				base.set_OnEnter(Value);
			}
			
			public event Elrevia.Vcl.Classes.TNotifyEvent OnEnter
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnEnter += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnEnter -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Classes.TNotifyEvent get_OnExit()
			{
				return (Elrevia.Vcl.Classes.TNotifyEvent) base.get_OnExit();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value)
			{
				base.set_OnExit(Value);
			}
			
			public event Elrevia.Vcl.Classes.TNotifyEvent OnExit
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnExit += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnExit -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Controls.TKeyEvent get_OnKeyDown()
			{
				return (Elrevia.Vcl.Controls.TKeyEvent) base.get_OnKeyDown();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnKeyDown(Elrevia.Vcl.Controls.TKeyEvent Value)
			{
				base.set_OnKeyDown(Value);
			}
			
			public event Elrevia.Vcl.Controls.TKeyEvent OnKeyDown
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnKeyDown += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnKeyDown -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Controls.TKeyPressEvent get_OnKeyPress()
			{
				return (Elrevia.Vcl.Controls.TKeyPressEvent) base.get_OnKeyPress();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnKeyPress(Elrevia.Vcl.Controls.TKeyPressEvent Value)
			{
				base.set_OnKeyPress(Value);
			}
			
			public event Elrevia.Vcl.Controls.TKeyPressEvent OnKeyPress
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnKeyPress += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnKeyPress -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Controls.TKeyEvent get_OnKeyUp()
			{
				return (Elrevia.Vcl.Controls.TKeyEvent) base.get_OnKeyUp();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnKeyUp(Elrevia.Vcl.Controls.TKeyEvent Value)
			{
				base.set_OnKeyUp(Value);
			}
			
			public event Elrevia.Vcl.Controls.TKeyEvent OnKeyUp
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnKeyUp += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnKeyUp -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock()
			{
				return (Elrevia.Vcl.Controls.TStartDockEvent) base.get_OnStartDock();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value)
			{
				base.set_OnStartDock(Value);
			}
			
			public event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnStartDock += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnStartDock -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag()
			{
				return (Elrevia.Vcl.Controls.TStartDragEvent) base.get_OnStartDrag();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value)
			{
				base.set_OnStartDrag(Value);
			}
			
			public event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					base.OnStartDrag += value;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					base.OnStartDrag -= value;
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public TDTParseInputEvent get_OnUserInput()
			{
				return this.FOnUserInput;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void set_OnUserInput(TDTParseInputEvent Value)
			{
				this.FOnUserInput = Value;
			}
			
			/// <summary>
			/// Single-handler event, consulted in the typed-text branch of CNNotify. With no
			/// handler, text that fails to parse raises there.
			/// </summary>
			public event TDTParseInputEvent OnUserInput
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
				{
					set_OnUserInput(value);
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
				{
					if ((object) get_OnUserInput() == (object) value)
						set_OnUserInput(null);
				}
			}
			/// <summary>
			/// Forces Unit's class constructor to run before this type's static setup completes, so
			/// Unit's static state is ready before any picker member uses it.
			/// </summary>
			static TDateTimePicker()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
			}
			
			[CLSCompliantAttribute(false)]
			[ComVisibleAttribute(false)]
			public partial class MetaTDateTimePicker : TCommonCalendar.MetaTCommonCalendar 
			{
				/// <summary>
				/// Records the instance type handle and names TCommonCalendar's meta class as the
				/// parent.
				/// </summary>
				public MetaTDateTimePicker()
				{
					FInstanceTypeHandle = typeof(TDateTimePicker).TypeHandle;
					FClassParent = TCommonCalendar.MetaTCommonCalendar.Instance;
				}
				
				/// <summary>
				/// Builds a new picker for the given owner and returns it as object.
				/// </summary>
				public override object Create(System.ComponentModel.Component AOwner)
				{
					return new TDateTimePicker(AOwner);
				}
				/// <summary>
				/// Publishes the singleton Instance first, then makes sure TDateTimePicker's own
				/// static constructor has run.
				/// </summary>
				static MetaTDateTimePicker()
				{
					Instance = new TDateTimePicker.MetaTDateTimePicker();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDateTimePicker).TypeHandle);
				}
			}
		}
	}
}
