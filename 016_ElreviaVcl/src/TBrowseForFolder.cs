/*
 * Defines a folder-browser callback, sixteen browse options, and TBrowseOptions, a ushort flag set
 * where each option's value is 1 shifted by its ordinal. The callback receives window and
 * parameter handles as IntPtr and returns its answer through ref Result, which the caller reads
 * after the call.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TBrowseForFolderCallbackEvent.
	/// </summary>
	[TUnitName("Elrevia.Vcl.StdActns")]
	public delegate void TBrowseForFolderCallbackEvent(TBrowseForFolder Sender, [THandle] IntPtr Wnd,
		uint uMsg, [THandle] IntPtr lParam, [THandle] IntPtr lpData, ref int Result);

	[TUnitName("Elrevia.Vcl.StdActns")]
	public enum TBrowseForFolderOption : byte
	{
		bifBrowseForComputer,
		bifBrowseForPrinter,
		bifBrowseIncludeFiles,
		bifBrowseIncludeURLS,
		bifDontGoBelowDomain,
		bifEditBox,
		bifNewDialogStyle,
		bifNoNewFolderButton,
		bifNoTranslateTargets,
		bifReturnFSAncestors,
		bifReturnOnlyFSDirs,
		bifShareable,
		bifStatusText,
		bifUAHint,
		bifUseNewUI,
		bifValidate
	}

	/// <summary>
	/// The sixteen flags fill all 16 bits of the ushort. bifValidate is ordinal 15, so its flag is
	/// 32768, and another option would not fit without a wider base type.
	/// </summary>
	[Serializable]
	[TUnitName("Elrevia.Vcl.StdActns")]
	[TSetElementType(typeof(TBrowseForFolderOption))]
	[Flags]
	public enum TBrowseOptions : ushort
	{
		bifBrowseForComputer = 1,
		bifBrowseForPrinter = 2,
		bifBrowseIncludeFiles = 4,
		bifBrowseIncludeURLS = 8,
		bifDontGoBelowDomain = 16,
		bifEditBox = 32,
		bifNewDialogStyle = 64,
		bifNoNewFolderButton = 128,
		bifNoTranslateTargets = 256,
		bifReturnFSAncestors = 512,
		bifReturnOnlyFSDirs = 1024,
		bifShareable = 2048,
		bifStatusText = 4096,
		bifUAHint = 8192,
		bifUseNewUI = 16384,
		bifValidate = 32768
	}
	
}
