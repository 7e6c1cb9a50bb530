/*
 * Defines five plain ordinal enums, for control state, control style, form state, scaling flags
 * and custom-draw state. Members count up from zero, and none of these types carries a unit-name
 * attribute.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Its 16 ordinals, 0 to 15, pair with TControlState, which is tagged with this type. There,
	/// each same-named member has the value 1 shifted by its ordinal here.
	/// </summary>
	public enum TControlStateElement : byte
	{
		csLButtonDown,
		csClicked,
		csPalette,
		csReadingState,
		csAlignmentNeeded,
		csFocusing,
		csCreating,
		csPaintCopy,
		csCustomPaint,
		csDestroyingHandle,
		csDocking,
		csDesignerHide,
		csPanning,
		csRecreating,
		csAligning,
		csGlassPaint
	}

	/// <summary>
	/// Has 21 members, ordinals 0 to 20, so a one-bit-per-member set over it would need more than
	/// 16 bits.
	/// </summary>
	public enum TControlStyleElement : byte
	{
		csAcceptsControls,
		csCaptureMouse,
		csDesignInteractive,
		csClickEvents,
		csFramed,
		csSetCaption,
		csOpaque,
		csDoubleClicks,
		csFixedWidth,
		csFixedHeight,
		csNoDesignVisible,
		csReplicatable,
		csNoStdEvents,
		csDisplayDragImage,
		csReflector,
		csActionClient,
		csMenuEvents,
		csNeedsBorderPaint,
		csParentBackground,
		csPannable,
		csAlignWithMargins
	}

	public enum TFormStateElement : byte
	{
		fsCreating,
		fsVisible,
		fsShowing,
		fsModal,
		fsCreatedMDIChild,
		fsActivated
	}

	public enum TScalingFlagElement : byte
	{
		sfLeft,
		sfTop,
		sfWidth,
		sfHeight,
		sfFont,
		sfDesignSize
	}

	public enum TCustomDrawStateElement : byte
	{
		cdsSelected,
		cdsGrayed,
		cdsDisabled,
		cdsChecked,
		cdsFocused,
		cdsDefault,
		cdsHot,
		cdsMarked,
		cdsIndeterminate
	}
}
