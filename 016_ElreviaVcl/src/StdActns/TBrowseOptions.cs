/*
 * Flag set over the sixteen folder browsing options, where each value is 1 shifted left by its
 * ordinal; bifValidate, ordinal 15, is 0x8000, so the set uses every bit of its ushort and all
 * options together make 0xFFFF.
 */
using System;
using RTL = Elrevia.Delphi;

namespace Elrevia.Vcl.StdActns {
	[Flags]
	[Serializable]
	[RTL.TSetElementType(typeof(TBrowseForFolderOption))]
	public enum TBrowseOptions : ushort {
		bifBrowseForComputer = 0x1,
		bifBrowseForPrinter = 0x2,
		bifBrowseIncludeFiles = 0x4,
		bifBrowseIncludeURLS = 0x8,
		bifDontGoBelowDomain = 0x10,
		bifEditBox = 0x20,
		bifNewDialogStyle = 0x40,
		bifNoNewFolderButton = 0x80,
		bifNoTranslateTargets = 0x100,
		bifReturnFSAncestors = 0x200,
		bifReturnOnlyFSDirs = 0x400,
		bifShareable = 0x800,
		bifStatusText = 0x1000,
		bifUAHint = 0x2000,
		bifUseNewUI = 0x4000,
		bifValidate = 0x8000,
	}
}
