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

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TCoolBandMaximize : byte
	{
		/// <summary>
		/// Doesn't make its toolbar maximized
		/// </summary>
		bmNone = 0,

		/// <summary>
		/// Makes its toolbar maximized when you click on it
		/// </summary>
		bmClick = 1,

		/// <summary>
		/// Makes its toolbar maximized when you double-click on it
		/// </summary>
		bmDblClick = 2
	}

	/// <summary>
	/// Declared under a different unit name than its neighbours; the unit name comes from the
	/// attribute, not from this file.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ExtCtrls")]
	public enum TCornerEdge : byte
	{
		/// <summary>
		/// No corner edge
		/// </summary>
		ceNone = 0,

		ceSmall = 1,

		ceMedium = 2,

		ceLarge = 3
	}
	/// <summary>
	/// Seven states from 0 to 6; the pending states lie between the settled ones.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.SvcMgr")]
	public enum TCurrentStatus : byte
	{
		/// <summary>
		/// Service is stopped
		/// </summary>
		csStopped = 0,

		/// <summary>
		/// Service is trying to start
		/// </summary>
		csStartPending = 1,

		/// <summary>
		/// Service is trying to stop
		/// </summary>
		csStopPending = 2,

		/// <summary>
		/// Service is running
		/// </summary>
		csRunning = 3,

		/// <summary>
		/// Service is trying to resume from pause
		/// </summary>
		csContinuePending = 4,

		/// <summary>
		/// Service is trying to pause
		/// </summary>
		csPausePending = 5,

		/// <summary>
		/// Service is paused
		/// </summary>
		csPaused = 6
	}

	/// <summary>
	/// Defines the drawing stage during a custom draw event.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TCustomDrawStage : byte
	{
		/// <summary>
		/// Drawing cycle begins
		/// </summary>
		cdPrePaint = 0,

		/// <summary>
		/// Drawing cycle finished
		/// </summary>
		cdPostPaint = 1,

		/// <summary>
		/// Item erase cycle begins
		/// </summary>
		cdPreErase = 2,

		/// <summary>
		/// Item erase cycle completed
		/// </summary>
		cdPostErase = 3
	}

	/// <summary>
	/// TCustomDrawState reflects the drawing state of the item that is to be or has been custom-drawn.
	/// </summary>
	[Serializable]
	[TSetElementTypeAttribute(typeof(TCustomDrawStateElement))]
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	[Flags]
	public enum TCustomDrawState : ushort
	{
		/// <summary>
		/// Item is selected.
		/// </summary>
		cdsSelected = 1 << 0,

		/// <summary>
		/// Item is grayed.
		/// </summary>
		cdsGrayed = 1 << 1,

		/// <summary>
		/// Item is disabled.
		/// </summary>
		cdsDisabled = 1 << 2,

		/// <summary>
		/// Item is checked
		/// </summary>
		cdsChecked = 1 << 3,

		/// <summary>
		/// Item has the focus
		/// </summary>
		cdsFocused = 1 << 4,

		/// <summary>
		/// Item is the default item
		/// </summary>
		cdsDefault = 1 << 5,

		/// <summary>
		/// Item is hot-tracked
		/// </summary>
		cdsHot = 1 << 6,

		/// <summary>
		/// Item is marked
		/// </summary>
		cdsMarked = 1 << 7,

		/// <summary>
		/// Item is indeterminate
		/// </summary>
		cdsIndeterminate = 1 << 8
	}

	/// <summary>
	/// TCustomDrawTarget reflects the part of the item that is being custom-drawn.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TCustomDrawTarget : byte
	{
		/// <summary>
		/// Entire control is drawn
		/// </summary>
		dtControl = 0,

		/// <summary>
		/// The item itself is drawn.
		/// </summary>
		dtItem = 1,

		/// <summary>
		/// A sub-item of the item is drawn.
		/// </summary>
		dtSubItem = 2
	}

	/// <summary>
	/// Specifies the alignment of the drop-down calendar with respect to the edit box of a TDateTimePicker.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TDTCalAlignment : byte
	{
		/// <summary>
		/// The drop-down calendar is aligned with the left edge of the edit box
		/// </summary>
		dtaLeft = 0,

		/// <summary>
		/// The drop-down calendar is aligned with the right edge of the edit box.
		/// </summary>
		dtaRight = 1
	}

	/// <summary>
	/// Indicates whether the date/time picker uses a long or short date format.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TDTDateFormat : byte
	{
		/// <summary>
		/// The date will be displayed in its short version.
		/// </summary>
		dfShort = 0,

		/// <summary>
		/// The date will be displayed in its long version.
		/// </summary>
		dfLong = 1
	}

	/// <summary>
	/// Specifies how date values are displayed in the date/time picker.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TDTDateMode : byte
	{
		/// <summary>
		/// Displays a drop-down calendar in which the user can make an appropriate date selection.
		/// </summary>
		dmComboBox = 0,

		/// <summary>
		/// Displays date values in response to arrow button clicks.
		/// </summary>
		dmUpDown = 1
	}

	/// <summary>
	/// TDTParseInputEvent replaces the DateAndTime parameter with a specific DateTime value represented by the string provided by the UserString parameter.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public delegate void TDTParseInputEvent(object Sender, string UserString, ref TDateTime DateAndTime, ref bool AllowChange);

	/// <summary>
	/// Specifies the value of a TDateTimePicker.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TDateTimeKind : byte
	{
		/// <summary>
		/// The value is interpreted as a date and reflects only the day, month, and year. Time information (hours, minutes, seconds, fractions of seconds) is excluded.
		/// </summary>
		dtkDate = 0,

		/// <summary>
		/// <para>
		/// The value is interpreted as a time and reflects only the hours, minutes, seconds, and fractions of seconds.
		/// Day, month, and year information is excluded.
		/// </para>
		/// </summary>
		dtkTime = 1
	}

	/// <summary>
	/// Picks which rectangle of an item is asked for; the values are ordinals, not flags.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TDisplayCode : byte
	{
		drBounds = 0,
		drIcon = 1,
		drLabel = 2,
		drSelectBounds = 3
	}

	/// <summary>
	/// Ordered from least to most severe, so a larger value means a more serious error.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.SvcMgr")]
	public enum TErrorSeverity : byte
	{
		esIgnore = 0,
		esNormal = 1,
		esSevere = 2,
		esCritical = 3
	}

	/// <summary>
	/// Says how the layout grows when more controls are added than it has cells.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ExtCtrls")]
	public enum TExpandStyle : byte
	{
		emAddRows = 0,
		emAddColumns = 1,
		emFixedSize = 2
	}

	/// <summary>
	/// Each name gives the horizontal order first, then the vertical one; values 0 to 7 cover all
	/// eight combinations.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ExtCtrls")]
	public enum TFlowStyle : byte
	{
		fsLeftRightTopBottom = 0,
		fsRightLeftTopBottom = 1,
		fsLeftRightBottomTop = 2,
		fsRightLeftBottomTop = 3,
		fsTopBottomLeftRight = 4,
		fsBottomTopLeftRight = 5,
		fsTopBottomRightLeft = 6,
		fsBottomTopRightLeft = 7
	}

	/// <summary>
	/// Ordinal form of one modifier combination; THKInvalidKeys holds a set of these.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum THKInvalidKey : byte
	{
		hcNone = 0,
		hcShift = 1,
		hcCtrl = 2,
		hcAlt = 3,
		hcShiftCtrl = 4,
		hcShiftAlt = 5,
		hcCtrlAlt = 6,
		hcShiftCtrlAlt = 7
	}

	/// <summary>
	/// Bit n stands for the THKInvalidKey value n, so hcNone, ordinal 0, is bit 0 (value 1) and not
	/// zero; an empty set is 0.
	/// </summary>
	[Serializable]
	[TSetElementTypeAttribute(typeof(THKInvalidKey))]
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	[Flags]
	public enum THKInvalidKeys : byte
	{
		hcNone = 1 << 0,
		hcShift = 1 << 1,
		hcCtrl = 1 << 2,
		hcAlt = 1 << 3,
		hcShiftCtrl = 1 << 4,
		hcShiftAlt = 1 << 5,
		hcCtrlAlt = 1 << 6,
		hcShiftCtrlAlt = 1 << 7
	}

	/// <summary>
	/// Single modifier ordinal; THKModifiers below is its set form.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum THKModifier : byte
	{
		hkShift = 0,
		hkCtrl = 1,
		hkAlt = 2,
		hkExt = 3
	}

	/// <summary>
	/// Bit n matches THKModifier value n, for example hkAlt is ordinal 2 and bit value 4.
	/// </summary>
	[Serializable]
	[TSetElementTypeAttribute(typeof(THKModifier))]
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	[Flags]
	public enum THKModifiers : byte
	{
		hkShift = 1 << 0,
		hkCtrl = 1 << 1,
		hkAlt = 1 << 2,
		hkExt = 1 << 3
	}

	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum THeaderSectionStyle : byte
	{
		hsText = 0,
		hsOwnerDraw = 1
	}

	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum THeaderStyle : byte
	{
		hsButtons = 0,
		hsFlat = 1
	}

	/// <summary>
	/// Ordinal of one hit-test result; THitTests combines them.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum THitTest : byte
	{
		htAbove = 0,
		htBelow = 1,
		htNowhere = 2,
		htOnItem = 3,
		htOnButton = 4,
		htOnIcon = 5,
		htOnIndent = 6,
		htOnLabel = 7,
		htOnRight = 8,
		htOnStateIcon = 9,
		htToLeft = 10,
		htToRight = 11
	}

	/// <summary>
	/// Needs ushort because twelve elements exceed a byte; htToRight is ordinal 11 and bit value
	/// 2048.
	/// </summary>
	[Serializable]
	[TSetElementTypeAttribute(typeof(THitTest))]
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	[Flags]
	public enum THitTests : ushort
	{
		htAbove = 1 << 0,
		htBelow = 1 << 1,
		htNowhere = 1 << 2,
		htOnItem = 1 << 3,
		htOnButton = 1 << 4,
		htOnIcon = 1 << 5,
		htOnIndent = 1 << 6,
		htOnLabel = 1 << 7,
		htOnRight = 1 << 8,
		htOnStateIcon = 1 << 9,
		htToLeft = 1 << 10,
		htToRight = 1 << 11
	}

	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public enum TIconArrangement : byte
	{
		iaTop = 0,
		iaLeft = 1
	}
}
