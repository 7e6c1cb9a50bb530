using Elrevia.Delphi;
using Elrevia.Vcl;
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
	/// TPenStyleProperty provides a custom editor for the Style property
	/// of the TPen class.
	/// </summary>
	public partial class TPenStyleProperty : TEnumProperty, ICustomPropertyDrawing, ICustomPropertyListDrawing
	{

		public TPenStyleProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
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
			// Twice the text height is added because the line sample is two rows wide.
			AWidth = (AWidth + (ACanvas.TextHeight("X") << 1));
		}


		/// <summary>
		/// Called for each ValueAvailable item in the Object Inspector.
		/// Only items for which the designer returns True for ValueAvailable will be passed.
		/// </summary>
		public void ListDrawValue(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, global::Elrevia.Vcl.Types.TRect ARect, bool ASelected)
		{
			// The sample is twice as wide as it is high, e.g. height 16 and Left 0 give x1 32; x2
			// is the vertical middle.
			int x1 = ((((ARect.Bottom - ARect.Top) << 1) + ARect.Left));
			int x2 = ((((ARect.Bottom - ARect.Top)) / 2) + ARect.Top);
			TColor x3 = ACanvas.Pen.Color;
			TColor x4 = ACanvas.Brush.Color;
			TPenStyle x5 = ACanvas.Pen.Style;
			ACanvas.Pen.Color = ACanvas.Brush.Color;
			ACanvas.Rectangle(ARect.Left, ARect.Top, x1, ARect.Bottom);
			ACanvas.Pen.Color = Elrevia.Vcl.Graphics.Unit.clWindowText;
			ACanvas.Brush.Color = Elrevia.Vcl.Graphics.Unit.clWindow;
			ACanvas.Rectangle((ARect.Left + 1), (ARect.Top + 1), (x1 - 1), (ARect.Bottom - 1));
			ACanvas.Pen.Color = Elrevia.Vcl.Graphics.Unit.clWindowText;
			// The pen style is set from the enum name, so each list item shows its own dash
			// pattern.
			ACanvas.Pen.Style = (TPenStyle)(byte)global::Elrevia.Vcl.TypInfo.Unit.GetEnumValue(global::Elrevia.Vcl.TypInfo.TPropInfoHelper.PropType(GetPropInfo()), Value);
			// Two adjacent lines are drawn so the pattern stays visible at a one-pixel pen width.
			ACanvas.MoveTo((ARect.Left + 1), x2);
			ACanvas.LineTo((x1 - 1), x2);
			ACanvas.MoveTo((ARect.Left + 1), (x2 + 1));
			ACanvas.LineTo((x1 - 1), (x2 + 1));
			ACanvas.Brush.Color = x4;
			// Pen style and colour and the brush colour are restored before the caption is drawn.
			ACanvas.Pen.Style = x5;
			ACanvas.Pen.Color = x3;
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
			// An empty visual value gets the default text drawing with no line sample.
			if (!((string.Compare(GetVisualValue(), "", StringComparison.Ordinal)) == 0))
			  ListDrawValue(GetVisualValue(), ACanvas, ARect, ASelected);
			else
			  global::Elrevia.Vcl.Design.VCLEditors.Unit.DefaultPropertyDrawValue(this, ACanvas, ARect);
		}
	}
}
