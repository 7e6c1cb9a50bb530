/*
 * Defines the events, flow direction and option flags of a category-button control. It has
 * delegates for category, button, copy and reorder notices, a collapse notice, and a hint hook
 * that can change the hint text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TCatButton.
	/// </summary>
	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public delegate void TCatButtonCategoryEvent(Object Sender, TButtonCategory Category);

	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public delegate void TCatButtonCopyEvent(Object Sender, TButtonItem SourceButton, TButtonItem CopiedButton);

	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public delegate void TCatButtonEvent(Object Sender, TButtonItem Button);

	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public enum TCatButtonFlow : byte
	{
		cbfVertical, 
		cbfHorizontal 
	}

	/// <summary>
	/// HintStr and Handled are ref, so a handler can replace the hint text and set Handled, and the
	/// caller reads both after the call.
	/// </summary>
	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public delegate void TCatButtonGetHint(Object Sender, TButtonItem Button, TButtonCategory Category,
		ref string HintStr, ref bool Handled);

	/// <summary>
	/// The nine options run from 1 to 256. The last one needs the ushort base type, because a byte
	/// holds at most 255.
	/// </summary>
	[Serializable]
	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	[TSetElementType(typeof(afg))]
	[Flags]
	public enum TCatButtonOptions : ushort 
	{ 
		boAllowReorder = 1,
		boAllowCopyingButtons = 2, 
		boFullSize = 4, 
		boGradientFill = 8,
		boShowCaptions = 16, 
		boVerticalCategoryCaptions = 32, 
		boBoldCaptions = 64,
		boUsePlusMinus = 128, 
		boCaptionOnlyBorder = 256 
	}

	/// <summary>
	/// Carries both the source and the target category, so a handler can tell a move between
	/// categories from one that stays inside a category.
	/// </summary>
	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public delegate void TCatButtonReorderEvent(Object Sender, TButtonItem Button, TButtonCategory SourceCategory,
		TButtonCategory TargetCategory);

	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public delegate void TCategoryCollapseEvent(Object Sender, TButtonCategory Category);

	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public delegate void TCategoryReorderEvent(Object Sender, TButtonCategory SourceCategory, TButtonCategory TargetCategory);
}
