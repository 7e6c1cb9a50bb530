using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// The picker's fields, which its file (src/TDateTimePicker.cs, written over the readable
	/// fields of another calendar version) reads and no file declared, and the window styles of
	/// its date formats.
	/// </summary>
	public partial class TDateTimePicker
	{
		internal TDTCalAlignment FCalAlignment;
		internal bool FChanging;
		internal bool FChecked;
		internal TDTDateFormat FDateFormat;
		internal TDTDateMode FDateMode;
		internal bool FDroppedDown;
		internal string FFormat;
		internal TDateTimeKind FKind;
		internal _SYSTEMTIME FLastChange;
		internal bool FParseInput;
		internal bool FShowCheckbox;
		internal TNotifyEvent FOnChange;
		internal TNotifyEvent FOnCloseUp;
		internal TNotifyEvent FOnDropDown;
		internal TDTParseInputEvent FOnUserInput;

		/// <summary>The style of each date format (dfShort, dfLong).</summary>
		internal static readonly uint[] FormatStyles = { CommCtrl.Unit.DTS_SHORTDATEFORMAT, CommCtrl.Unit.DTS_LONGDATEFORMAT };
	}
}
