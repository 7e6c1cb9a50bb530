using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Types;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design.VCLEditors
{
	/// <summary>
	/// TBrushStyleProperty provides a custom editor for the Style property
	/// of the TBrush class.
	/// </summary>
	public partial class TBrushStyleProperty : TEnumProperty, ICustomPropertyDrawing, ICustomPropertyListDrawing
	{

		public TBrushStyleProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}

		/// <summary>
		/// Called for each ValueAvailable item in the Object Inspector.
		/// Only items for which the designer returns True for ValueAvailable will be passed.
		/// </summary>
		public void ListMeasureHeight(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, ref int AHeight)
		{
		}

		/// <summary>
		/// Called for each ValueAvailable item in the Object Inspector.
		/// </summary>
		public void ListMeasureWidth(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, ref int AWidth)
		{
			// One text height is added to leave room for the square style sample.
			AWidth = (AWidth + ACanvas.TextHeight("A"));
		}


		/// <summary>
		/// Called for each ValueAvailable item in the Object Inspector.
		/// Only items for which the designer returns True for ValueAvailable will be passed.
		/// </summary>
		public void ListDrawValue(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, global::Elrevia.Vcl.Types.TRect ARect, bool ASelected)
		{
			int x1 = ((ARect.Bottom - ARect.Top) + ARect.Left);
			TColor x2 = ACanvas.Pen.Color;
			TColor x3 = ACanvas.Brush.Color;
			TBrushStyle x4 = ACanvas.Brush.Style;
			// The outer square is outlined in the background colour so only the framed inner
			// sample stands out.
			ACanvas.Pen.Color = ACanvas.Brush.Color;
			ACanvas.Brush.Color = Elrevia.Vcl.Graphics.Unit.clWindow;
			ACanvas.Rectangle(ARect.Left, ARect.Top, x1, ARect.Bottom);
			ACanvas.Pen.Color = Elrevia.Vcl.Graphics.Unit.clWindowText;
			// The style comes from the enum name in Value through the property's type info, so the
			// list text and the sample always agree.
			ACanvas.Brush.Style = (TBrushStyle)(byte)global::Elrevia.Vcl.TypInfo.Unit.GetEnumValue(global::Elrevia.Vcl.TypInfo.TPropInfoHelper.PropType(GetPropInfo()), Value);
			// A clear brush would show nothing, so it is drawn as a solid fill in the window
			// colour, giving an empty box.
			if (ACanvas.Brush.Style == TBrushStyle.bsClear)
			{
				ACanvas.Brush.Color = Elrevia.Vcl.Graphics.Unit.clWindow;
				ACanvas.Brush.Style = TBrushStyle.bsSolid;
			}
			else
				ACanvas.Brush.Color = Elrevia.Vcl.Graphics.Unit.clWindowText;

			ACanvas.Rectangle((ARect.Left + 1), (ARect.Top + 1), (x1 - 1), (ARect.Bottom - 1));
			// Brush colour, brush style and pen colour are restored so the caller's canvas is left
			// as it was.
			ACanvas.Brush.Color = x3;
			ACanvas.Brush.Style = x4;
			ACanvas.Pen.Color = x2;
			global::Elrevia.Vcl.Design.VCLEditors.Unit.DefaultPropertyListDrawValue(Value, ACanvas, global::Elrevia.Vcl.Types.Unit.Rect(x1, ARect.Top, ARect.Right, ARect.Bottom), ASelected);
		}

		/// <summary>
		/// PropDrawName override to allow custom drawing
		/// </summary>
		/// <param name="ACanvas">where to draw the name</param>
		/// <param name="ARect">bounding rectangle for NAME only</param>
		/// <param name="ASelected">is the control selected</param>
		public void PropDrawName(global::Elrevia.Vcl.Graphics.TCanvas ACanvas, global::Elrevia.Vcl.Types.TRect ARect, bool ASelected)
		{
			global::Elrevia.Vcl.Design.VCLEditors.Unit.DefaultPropertyDrawName(this, ACanvas, ARect);
		}

		/// <summary>
		/// override this function to make properties drawable in the object inspector.
		/// Use CurValue to get at the value to draw.
		/// </summary>
		/// <param name="ACanvas">where to draw the name</param>
		/// <param name="ARect">bounding rectangle for value only, excluding the name</param>
		/// <param name="ASelected">is the control selected</param>
		public void PropDrawValue(global::Elrevia.Vcl.Graphics.TCanvas ACanvas, global::Elrevia.Vcl.Types.TRect ARect, bool ASelected)
		{
			// Empty visual values, as with mixed multi-selections, fall back to plain text without
			// a sample.
			if (!((string.Compare(GetVisualValue(), "", StringComparison.Ordinal)) == 0))
				ListDrawValue(GetVisualValue(), ACanvas, ARect, ASelected);
			else
				global::Elrevia.Vcl.Design.VCLEditors.Unit.DefaultPropertyDrawValue(this, ACanvas, ARect);
		}
	}
}
