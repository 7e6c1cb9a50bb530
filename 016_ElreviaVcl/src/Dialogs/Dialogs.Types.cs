using System;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Dialogs
{
	/// <summary>
	/// Draws one part of the page setup dialog's sample page (the full page, the margins, the
	/// text ...) on Canvas within PageRect; setting DoneDrawing keeps the dialog from drawing it.
	/// </summary>
	public delegate void TPaintPageEvent(object Sender, TCanvas Canvas, TRect PageRect, ref bool DoneDrawing);

	/// <summary>A page-paint message of the page setup dialog, as PagePaint hands it to a handler.</summary>
	internal struct TPagePaintMessage
	{
		public int wParam;
		public int lParam;
		public bool DoneDrawing;
	}

	/// <summary>The character that separates the names of a multiple selection in an open dialog's buffer.</summary>
	internal struct ca
	{
		public char Separator;
	}

	/// <summary>The sixteen custom colours a colour dialog hands to ChooseColor, in unmanaged memory.</summary>
	internal struct cc
	{
		public IntPtr CustomColorsArray;
	}
}
