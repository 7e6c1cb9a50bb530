/*
 * Byte-sized enumeration of sixteen folder browsing options, ordinals 0 to 15; each ordinal picks
 * one bit in TBrowseOptions, so declaration order matters.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.StdActns {
	public enum TBrowseForFolderOption : byte {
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
		bifValidate,
	}
}
