namespace Elrevia.Vcl.ExtCtrls;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Windows;

/// <summary>
/// The ExtCtrls unit's 3D frame drawing, which the panels call, moved unchanged out of
/// Unit.cs; ck is the frame's canvas and colours, written from its callers.
/// </summary>
public partial class Unit
{
	internal struct ck
	{
		public TCanvas Canvas;
		public TColor TopColor;
		public TColor BottomColor;
	}

	/// <summary>
	/// Draws the left and top edges in TopColor, then the right and bottom edges in BottomColor,
	/// with a one-pixel pen set by Frame3D.
	/// </summary>
	internal static void DrawFrameEdges([In] ref ck frame, [In] ref TRect rect)
	{
		TPoint topRight;
		topRight.X = rect.Right;
		topRight.Y = rect.Top;
		TPoint bottomLeft;
		bottomLeft.X = rect.Left;
		bottomLeft.Y = rect.Bottom;
		TPoint[] points;
		frame.Canvas.Pen.Color = frame.TopColor;
		frame.Canvas.Polyline(points = new TPoint[3]
		{bottomLeft, 
		rect.TopLeft, 
		topRight }
		);
		frame.Canvas.Pen.Color = frame.BottomColor;
		// The bottom edge stops one pixel left of the left edge's end point, so the corner pixel
		// already drawn in TopColor is painted over by BottomColor.
		bottomLeft.X = bottomLeft.X - 1;
		frame.Canvas.Polyline(points = new TPoint[3]
		{topRight, 
		rect.BottomRight, 
		bottomLeft }
		);
	}

	public static void Frame3D(TCanvas Canvas, ref TRect Rect, TColor TopColor, TColor BottomColor, int Width)
	{
		ck frame = new ck();
		frame.BottomColor = BottomColor;
		frame.TopColor = TopColor;
		frame.Canvas = Canvas;
		frame.Canvas.Pen.Width = 1;
		// Right and Bottom are pulled in by one so the outer edge lines land inside the rectangle;
		// both are restored after the loop.
		Rect.Bottom = Rect.Bottom - 1;
		Rect.Right = Rect.Right - 1;
		if (Width > 0)
		{
			// Each pass draws one ring and shrinks the rectangle by one pixel per side, so Width 3
			// yields three nested rings.
			do
			{
				Width--;
				DrawFrameEdges(ref frame, ref Rect);
				Elrevia.Vcl.Windows.Unit.InflateRect(ref Rect, -1, -1);
			}
			while (Width > 0);
		}
		// Undo the earlier shrink so Rect ends up as the original rectangle inset by Width on
		// every side; with Width 0 or less it is returned unchanged.
		Rect.Bottom = Rect.Bottom + 1;
		Rect.Right = Rect.Right + 1;
	}
}
