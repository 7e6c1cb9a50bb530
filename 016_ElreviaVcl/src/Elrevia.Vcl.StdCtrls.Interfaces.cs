/*
 * Declares small enums and delegate signatures for dock captions, download progress, image-list
 * drawing, tool-window edges, tab edges, edit text case, ellipsis placement, text drawing, menu
 * item lookup and gradients. TEdgeBorders is the only [Flags] set here; its bits 0 to 3 match the
 * ordinals of TEdgeBorder.
 */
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
	[TUnitNameAttribute("Elrevia.Vcl.CaptionedDockTree")]
	public enum TDockCaptionOrientation : byte
	{
		dcoHorizontal = 0,
		dcoVertical = 1
	}

	[TUnitNameAttribute("Elrevia.Vcl.CaptionedDockTree")]
	public enum TDockCaptionPinButton : byte
	{
		dcpbNone = 0,
		dcpbUp = 1,
		dcpbDown = 2
	}

	/// <summary>
	/// Cancel is by reference so the handler can write a value back to the caller, alongside the
	/// Progress and ProgressMax counts and the status.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.ExtActns")]
	public delegate void TDownloadProgressEvent(TDownLoadURL Sender, uint Progress, uint ProgressMax, TURLDownloadStatus StatusCode, string StatusText, ref bool Cancel);

	[TUnitNameAttribute("Elrevia.Vcl.ImgList")]
	public enum TDrawingStyle : byte
	{
		dsFocus = 0,
		dsSelected = 1,
		dsNormal = 2,
		dsTransparent = 3
	}

	[TUnitNameAttribute("Elrevia.Vcl.ToolWin")]
	public enum TEdgeBorder : byte
	{
		ebLeft = 0,
		ebTop = 1,
		ebRight = 2,
		ebBottom = 3
	}

	/// <summary>
	/// All four sides together are 1 | 2 | 4 | 8 = 15, and no border at all is 0.
	/// </summary>
	[Serializable]
	[TUnitNameAttribute("Elrevia.Vcl.ToolWin")]
	[Flags]
	[TSetElementTypeAttribute(typeof(TEdgeBorder))]
	public enum TEdgeBorders : byte
	{
		ebLeft = 1 << 0,
		ebTop = 1 << 1,
		ebRight = 1 << 2,
		ebBottom = 1 << 3
	}

	[TUnitNameAttribute("Elrevia.Vcl.Tabs")]
	public enum TEdgePart : byte
	{
		epSelectedLeft = 0,
		epUnselectedLeft = 1,
		epSelectedRight = 2,
		epUnselectedRight = 3
	}

	[TUnitNameAttribute("Elrevia.Vcl.ToolWin")]
	public enum TEdgeStyle : byte
	{
		esNone = 0,
		esRaised = 1,
		esLowered = 2
	}

	[TUnitNameAttribute("Elrevia.Vcl.Tabs")]
	public enum TEdgeType : byte
	{
		etNone = 0,
		etFirstIsSel = 1,
		etFirstNotSel = 2,
		etLastIsSel = 3,
		etLastNotSel = 4,
		etNotSelToSel = 5,
		etSelToNotSel = 6,
		etNotSelToNotSel = 7
	}

	[TUnitNameAttribute("Elrevia.Vcl.StdCtrls")]
	public enum TEditCharCase : byte
	{
		ecNormal = 0,
		ecUpperCase = 1,
		ecLowerCase = 2
	}

	[TUnitNameAttribute("Elrevia.Vcl.StdCtrls")]
	public enum TEllipsisPosition : byte
	{
		epNone = 0,
		epPathEllipsis = 1,
		epEndEllipsis = 2,
		epWordEllipsis = 3
	}

	/// <summary>
	/// TextRect is by reference, so a handler may change the rectangle the caller sees after the
	/// call.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.StdCtrls")]
	public delegate void TFNDrawText([THandle] IntPtr DC, string Text, ref TRect TextRect, uint TextFlags);

	[TUnitNameAttribute("Elrevia.Vcl.Menus")]
	public enum TFindItemKind : byte
	{
		fkCommand = 0,
		fkHandle = 1,
		fkShortCut = 2
	}

	[TUnitNameAttribute("Elrevia.Vcl.GraphUtil")]
	public enum TGradientDirection : byte
	{
		gdHorizontal = 0,
		gdVertical = 1
	}
}
