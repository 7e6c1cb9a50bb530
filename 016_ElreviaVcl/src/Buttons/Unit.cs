/*
 * Paints button faces and hands out bitmap glyphs for the button kinds. DrawButtonFace draws
 * either an edge-style face or a flat-rectangle face on a canvas, and returns the area left for
 * content. Glyphs live in the dhs array, one slot per kind, which the static constructor allocates
 * and clears. GetBitBtnGlyph fills a slot on first request from the resource named in
 * BitBtnResNames, and ClearBitBtnGlyphs empties every slot so the next request loads the glyph
 * again.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.ImgList;

namespace Elrevia.Vcl.Buttons
{
	public partial class Unit
	{
		/// <summary>
		/// Resource names indexed by the kind's integer value and read by GetBitBtnGlyph; the
		/// eleven entries match the eleven glyph slots the static constructor allocates.
		/// </summary>
		internal static string[] BitBtnResNames = { "", "BBOK", "BBCANCEL", "BBHELP", "BBYES", "BBNO", "BBCLOSE", "BBABORT", "BBRETRY", "BBIGNORE", "BBALL" };

		/// <summary>
		/// Modal results in the same kind order as BitBtnResNames, with one entry per kind.
		/// </summary>
		internal static TModalResult[] BitBtnModalResults = { (TModalResult)0, (TModalResult)1, (TModalResult)2, (TModalResult)0, (TModalResult)6, (TModalResult)7, (TModalResult)0, (TModalResult)3, (TModalResult)4, (TModalResult)5, (TModalResult)8 };

		internal static TGlyphCache GlyphCache = null;

		internal static int ButtonCount = 0;

		internal static readonly int[] EdgeStyles = new int[] { 4, 2 };

		internal static readonly int[] EdgeFlags = new int[] { 2048, 0 };

		static Unit()
		{
			// The array must exist before dhw runs, since ClearBitBtnGlyphs writes into each slot.
			dhs = new Graphics.TBitmap[11];
			dhw();
		}

		public static Types.TRect DrawButtonFace(TCanvas Canvas, [In] TRect Client, int BevelWidth, TButtonStyle Style, bool IsRounded, bool IsDown, bool IsFocused)
		{
			TRect result = default(TRect);
			bool newStyle;
			if ((Style == TButtonStyle.bsAutoDetect && Controls.Unit.NewStyleControls) || Style == TButtonStyle.bsNew)
			{
				newStyle = true;
			}
			else
			{
				newStyle = false;
			}
			int dc;
			TRect face = Client;
			if (newStyle)
			{
				Canvas.Brush.Color = TColor.clBtnFace;
				Canvas.Brush.Style = TBrushStyle.bsSolid;
				dc = (int)(Canvas.Handle);
				if (IsDown)
				{
					// Between edge calls the face rectangle is moved in by one pixel on its sides,
					// so each later edge lands inside the one before it.
					Windows.Unit.DrawEdge((uint)dc, ref face, 8u, 3u);
					Windows.Unit.DrawEdge((uint)dc, ref face, 2u, 12u);
					face.Bottom = face.Bottom - 1;
					face.Right = face.Right - 1;
					face.Top = face.Top + 1;
					face.Left = face.Left + 1;
					Windows.Unit.DrawEdge((uint)dc, ref face, 2u, 2051u);
				}
				else
				{
					Windows.Unit.DrawEdge((uint)dc, ref face, 1u, 12u);
					face.Bottom = face.Bottom - 1;
					face.Right = face.Right - 1;
					Windows.Unit.DrawEdge((uint)dc, ref face, 4u, 3u);
					face.Top = face.Top + 1;
					face.Left = face.Left + 1;
					Windows.Unit.DrawEdge((uint)dc, ref face, 4u, 2060u);
				}
			}
			else
			{
				Canvas.Pen.Color = TColor.clWindowFrame;
				Canvas.Brush.Color = TColor.clBtnFace;
				Canvas.Brush.Style = TBrushStyle.bsSolid;
				Canvas.Rectangle(face.Left, face.Top, face.Right, face.Bottom);
				// Rounded corners are made by repainting the four corner pixels of the frame in
				// the face colour.
				if (IsRounded)
				{
					Canvas[face.Left, face.Top] = TColor.clBtnFace;
					Canvas[face.Left, face.Bottom - 1] = TColor.clBtnFace;
					Canvas[face.Right - 1, face.Top] = TColor.clBtnFace;
					Canvas[face.Right - 1, face.Bottom - 1] = TColor.clBtnFace;
				}
				if (IsFocused)
				{
					Windows.Unit.InflateRect(ref face, -1, -1);
					Canvas.Brush.Style = TBrushStyle.bsClear;
					Canvas.Rectangle(face.Left, face.Top, face.Right, face.Bottom);
				}
				Windows.Unit.InflateRect(ref face, -1, -1);
				if (!IsDown)
				{
					ExtCtrls.Unit.Frame3D(Canvas, ref face, TColor.clBtnHighlight, TColor.clBtnShadow, BevelWidth);
				}
				else
				{
					Canvas.Pen.Color = TColor.clBtnShadow;
					Canvas.Polyline(new Elrevia.Vcl.Types.TPoint[] { Elrevia.Vcl.Types.Unit.Point(face.Left, face.Bottom - 1), face.TopLeft, Elrevia.Vcl.Types.Unit.Point(face.Right, face.Top) } );
				}
			}
			// The content area ignores style and bevel width: Client (0,0,75,25) gives
			// (1,1,73,23), which shifts to (2,2,74,24) when the button is down.
			result = Types.Unit.Rect(Client.Left + 1, Client.Top + 1, Client.Right - 2, Client.Bottom - 2);
			if (IsDown)
			{
				Types.Unit.OffsetRect(ref result, 1, 1);
			}
			return result;
		}

		internal static Elrevia.Vcl.Graphics.TBitmap GetBitBtnGlyph(TBitBtnKind kind)
		{
			// Slots are filled lazily and kept until ClearBitBtnGlyphs runs; a bkCustom slot stays
			// an empty bitmap with nothing loaded.
			if (dhs[(int)kind] == null)
			{
				dhs[(int)kind] = new Elrevia.Vcl.Graphics.TBitmap();
				if (kind != TBitBtnKind.bkCustom)
				{
					dhs[(int)kind].LoadFromResourceName(BitBtnResNames[(int)kind], "Elrevia.Vcl.Buttons", System.Reflection.Assembly.GetExecutingAssembly(), (System.Globalization.CultureInfo)null);
				}
			}
			return dhs[(int)kind];
		}

		internal static void ClearBitBtnGlyphs()
		{
			for (TBitBtnKind kind = TBitBtnKind.bkCustom; kind <= TBitBtnKind.bkAll; kind++)
			{
				dhs[(int)kind] = null;
			}
		}

		public static void dhw()
		{
			ClearBitBtnGlyphs();
		}
	}
}
