using System;
using System.Drawing;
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
	/// <summary>
	/// Wnd is the native handle of the dialog window.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public delegate void TFDApplyEvent(object Sender, [THandle] IntPtr Wnd);

	/// <summary>
	/// Clear CanClose to keep the dialog open.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public delegate void TFileDialogCloseEvent(object Sender, ref bool CanClose);

	/// <summary>
	/// Clear CanChange to keep the dialog from moving to another folder.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public delegate void TFileDialogFolderChangingEvent(object Sender, ref bool CanChange);

	/// <summary>
	/// Describes the characteristics of a TFileDialog.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public enum TFileDialogOption : byte
	{
		/// <summary>
		/// When this option is used, it causes the Save As dialog box to display a message box to prompt if the
		/// user enters the name of an existing file.
		/// </summary>
		fdoOverWritePrompt = 0,

		/// <summary>
		/// Enforces the file types in the filter on the chosen name.
		/// </summary>
		fdoStrictFileTypes = 1,

		fdoNoChangeDir = 2,

		/// <summary>
		/// Specifies that the Open or Save dialog box should display only folders, not non-folder files.
		/// </summary>
		fdoPickFolders = 3,

		/// <summary>
		/// Specifies that the returned items must be file system items.
		/// </summary>
		fdoForceFileSystem = 4,

		fdoAllNonStorageItems = 5,

		fdoNoValidate = 6,

		/// <summary>
		/// Specifies that the Open or Save dialog box should contain a multi-select list box where the user can enter or select the names of multiple files.
		/// </summary>
		fdoAllowMultiSelect = 7,

		fdoPathMustExist = 8,

		/// <summary>
		/// Specifies that only the paths and file names of existing files should be accepted.
		/// </summary>
		fdoFileMustExist = 9,

		/// <summary>
		/// When this option is used and the user enters name of a file that do not exist, it will display a message box to prompt for file creation.
		/// </summary>
		fdoCreatePrompt = 10,

		fdoShareAware = 11,

		/// <summary>
		/// Specifies that any returned file is guaranteed to not be read-only.
		/// </summary>
		fdoNoReadOnlyReturn = 12,

		fdoNoTestFileCreate = 13,

		/// <summary>
		/// Specifies that the MRU folder list control, which is the top list control, should not be displayed.
		/// </summary>
		fdoHideMRUPlaces = 14,

		/// <summary>
		/// Specifies that the pinned places list control, which is the bottom list control, should not be displayed.
		/// </summary>
		fdoHidePinnedPlaces = 15,

		fdoNoDereferenceLinks = 16,

		/// <summary>
		/// Specifies that the saved or opened item should not be added or displayed in the MRU file or folder lists.
		/// </summary>
		fdoDontAddToRecent = 17,

		fdoForceShowHidden = 18,

		fdoDefaultNoMiniMode = 19,

		/// <summary>
		/// Specifies that the preview pane should always show when the dialog box opens.
		/// </summary>
		fdoForcePreviewPaneOn = 20
	}

	/// <summary>
	/// Bit n matches TFileDialogOption value n; with 21 elements the top bit is 1u &lt;&lt; 20, so
	/// the set needs a 32-bit base.
	/// </summary>
	[Serializable]
	[Flags]
	[TSetElementTypeAttribute(typeof(TFileDialogOption))]
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public enum TFileDialogOptions : uint
	{
		fdoOverWritePrompt = 1u << 0,
		fdoStrictFileTypes = 1u << 1,
		fdoNoChangeDir = 1u << 2,
		fdoPickFolders = 1u << 3,
		fdoForceFileSystem = 1u << 4,
		fdoAllNonStorageItems = 1u << 5,
		fdoNoValidate = 1u << 6,
		fdoAllowMultiSelect = 1u << 7,
		fdoPathMustExist = 1u << 8,
		fdoFileMustExist = 1u << 9,
		fdoCreatePrompt = 1u << 10,
		fdoShareAware = 1u << 11,
		fdoNoReadOnlyReturn = 1u << 12,
		fdoNoTestFileCreate = 1u << 13,
		fdoHideMRUPlaces = 1u << 14,
		fdoHidePinnedPlaces = 1u << 15,
		fdoNoDereferenceLinks = 1u << 16,
		fdoDontAddToRecent = 1u << 17,
		fdoForceShowHidden = 1u << 18,
		fdoDefaultNoMiniMode = 1u << 19,
		fdoForcePreviewPaneOn = 1u << 20
	}

	/// <summary>
	/// Response starts as passed and the handler may replace it.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public delegate void TFileDialogOverwriteEvent(object Sender, ref TFileDialogOverwriteResponse Response);

	/// <summary>
	/// forDefault leaves the decision to the dialog's default behaviour.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public enum TFileDialogOverwriteResponse : byte
	{
		forDefault = 0,

		forAccept = 1,

		forRefuse = 2
	}

	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public delegate void TFileDialogShareViolationEvent(object Sender, ref TFileDialogShareViolationResponse Response);

	/// <summary>
	/// fsrDefault leaves the decision to the dialog's default behaviour.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public enum TFileDialogShareViolationResponse : byte
	{
		fsrDefault = 0,

		fsrAccept = 1,

		fsrRefuse = 2
	}
	/// <summary>
	/// Chooses between a plain edit box and a combo box for the file name.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public enum TFileEditStyle : byte
	{
		fsEdit = 0,

		fsComboBox = 1
	}

	/// <summary>
	/// The two polygon fill rules: alternate and winding.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Graphics")]
	public enum TFillMode : byte
	{
		fmAlternate = 0,
		fmWinding = 1
	}

	[TUnitNameAttribute("Elrevia.Vcl.Graphics")]
	public enum TFillStyle : byte
	{
		fsSurface = 0,
		fsBorder = 1
	}

	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public enum TFindOption : byte
	{
		/// <summary>
		/// Specifies that the downward direction button be selected initially.
		/// </summary>
		frDown = 0,

		/// <summary>
		/// Initiates a find operation.
		/// </summary>
		frFindNext = 1,

		/// <summary>
		/// Hides the Match Case check box.
		/// </summary>
		frHideMatchCase = 2,

		/// <summary>
		/// Hides the Match Whole Word Only check box.
		/// </summary>
		frHideWholeWord = 3,

		/// <summary>
		/// Hides the Up or Down direction buttons.
		/// </summary>
		frHideUpDown = 4,

		/// <summary>
		/// Specifies that the Match Case check box be checked initially.
		/// </summary>
		frMatchCase = 5,

		/// <summary>
		/// Disables the Match Case check box.
		/// </summary>
		frDisableMatchCase = 6,

		/// <summary>
		/// Disables the Up or Down direction buttons.
		/// </summary>
		frDisableUpDown = 7,

		/// <summary>
		/// Disables the Match Whole Word Only check box.
		/// </summary>
		frDisableWholeWord = 8,

		/// <summary>
		/// Indicates a replace operation
		/// </summary>
		frReplace = 9,

		/// <summary>
		/// Replace all occurrences of the search string with the replacement string.
		/// </summary>
		frReplaceAll = 10,

		/// <summary>
		/// Specifies that the Match Whole Word Only check box be checked initially.
		/// </summary>
		frWholeWord = 11,

		/// <summary>
		/// Causes the dialog box to display the Help button.
		/// </summary>
		frShowHelp = 12
	}

	/// <summary>
	/// Bit n matches TFindOption value n; 13 elements need a ushort, frShowHelp being 1 &lt;&lt; 12
	/// = 4096.
	/// </summary>
	[Serializable]
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	[TSetElementTypeAttribute(typeof(TFindOption))]
	[Flags]
	public enum TFindOptions : ushort
	{
		frDown = 1 << 0,
		frFindNext = 1 << 1,
		frHideMatchCase = 1 << 2,
		frHideWholeWord = 1 << 3,
		frHideUpDown = 1 << 4,
		frMatchCase = 1 << 5,
		frDisableMatchCase = 1 << 6,
		frDisableUpDown = 1 << 7,
		frDisableWholeWord = 1 << 8,
		frReplace = 1 << 9,
		frReplaceAll = 1 << 10,
		frWholeWord = 1 << 11,
		frShowHelp = 1 << 12
	}

	/// <summary>
	/// Takes the find-replace record by reference and returns a native window handle.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	[return: THandle]
	public delegate IntPtr TFindReplaceFunc(ref tagFINDREPLACE FindReplace);

	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public enum TFontDialogDevice : byte
	{
		/// <summary>
		/// Show screen fonts only.
		/// </summary>
		fdScreen = 0,

		/// <summary>
		/// Show printer fonts only.
		/// </summary>
		fdPrinter = 1,

		/// <summary>
		/// Show both screen and printer fonts.
		/// </summary>
		fdBoth = 2
	}

	/// <summary>
	/// Controls the settings of a TFontDialog object at runtime, defining what the dialog box enumerates.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public enum TFontDialogOption : byte
	{
		/// <summary>
		/// Use ANSI font names to display fonts.
		/// </summary>
		fdAnsiOnly = 0,

		/// <summary>
		/// Display only TrueType fonts.
		/// </summary>
		fdTrueTypeOnly = 1,

		/// <summary>
		/// Show Effects controls (strikeout, underline, and color).
		/// </summary>
		fdEffects = 2,

		/// <summary>
		/// Display only fixed-pitch fonts.
		/// </summary>
		fdFixedPitchOnly = 3,

		/// <summary>
		/// Generates a message box if the user enters a nonexistent font name.
		/// </summary>
		fdForceFontExist = 4,

		/// <summary>
		/// Disables the font selection controls.
		/// </summary>
		fdNoFaceSel = 5,

		/// <summary>
		/// Exclude OEM fonts.
		/// </summary>
		fdNoOEMFonts = 6,

		/// <summary>
		/// Disables graphics device interface (GDI)-simulated font selection controls.
		/// </summary>
		fdNoSimulations = 7,

		/// <summary>
		/// Disables the size selection controls.
		/// </summary>
		fdNoSizeSel = 8,

		/// <summary>
		/// Disables the style selection controls.
		/// </summary>
		fdNoStyleSel = 9,

		/// <summary>
		/// Exclude vector fonts.
		/// </summary>
		fdNoVectorFonts = 10,

		/// <summary>
		/// Shows the Help button.
		/// </summary>
		fdShowHelp = 11,

		/// <summary>
		/// Shows only fonts available on both screen and printer.
		/// </summary>
		fdWysiwyg = 12,

		/// <summary>
		/// Restricts the font size.
		/// </summary>
		fdLimitSize = 13,

		/// <summary>
		/// Display only scalable fonts.
		/// </summary>
		fdScalableOnly = 14,

		/// <summary>
		/// Displays an Apply button.
		/// </summary>
		fdApplyButton = 15
	}

	/// <summary>
	/// Bit n matches TFontDialogOption value n; its 16 elements fill the ushort exactly,
	/// fdApplyButton being 1 &lt;&lt; 15, so adding an element would need a wider base type.
	/// </summary>
	[Serializable]
	[Flags]
	[TSetElementTypeAttribute(typeof(TFontDialogOption))]
	[TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public enum TFontDialogOptions : ushort
	{
		fdAnsiOnly = 1 << 0,
		fdTrueTypeOnly = 1 << 1,
		fdEffects = 1 << 2,
		fdFixedPitchOnly = 1 << 3,
		fdForceFontExist = 1 << 4,
		fdNoFaceSel = 1 << 5,
		fdNoOEMFonts = 1 << 6,
		fdNoSimulations = 1 << 7,
		fdNoSizeSel = 1 << 8,
		fdNoStyleSel = 1 << 9,
		fdNoVectorFonts = 1 << 10,
		fdShowHelp = 1 << 11,
		fdWysiwyg = 1 << 12,
		fdLimitSize = 1 << 13,
		fdScalableOnly = 1 << 14,
		fdApplyButton = 1 << 15
	}

	[TUnitNameAttribute("Elrevia.Vcl.Graphics")]
	public enum TFontPitch : byte
	{
		/// <summary>
		/// Default pitch.
		/// </summary>
		fpDefault = 0,

		/// <summary>
		/// Variable pitch.
		/// </summary>
		fpVariable = 1,

		/// <summary>
		/// Fixed pitch.
		/// </summary>
		fpFixed = 2
	}

	/// <summary>
	/// TFontStyle describes the style attributes that can be applied to text or toggled while the program is running.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Graphics")]
	public enum TFontStyle : byte
	{
		/// <summary>
		/// The text is boldface.
		/// </summary>
		fsBold = 0,

		/// <summary>
		/// The text is italic.
		/// </summary>
		fsItalic = 1,

		/// <summary>
		/// The text is underlined.
		/// </summary>
		fsUnderline = 2,

		/// <summary>
		/// The text has a line through it.
		/// </summary>
		fsStrikeOut = 3
	}

	/// <summary>
	/// Bit n matches TFontStyle value n, for example bold and italic give 1 | 2 = 3; an empty set
	/// means plain text.
	/// </summary>
	[Serializable]
	[TUnitNameAttribute("Elrevia.Vcl.Graphics")]
	[TSetElementTypeAttribute(typeof(TFontStyle))]
	[Flags]
	public enum TFontStyles : byte
	{
		fsBold = 1 << 0,
		fsItalic = 1 << 1,
		fsUnderline = 1 << 2,
		fsStrikeOut = 1 << 3
	}
}
