using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Math;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design.VCLEditors
{
	/// <summary>
	/// TCursorProperty provides a custom editor for the TCursor property.
	/// </summary>
	public partial class TCursorProperty : TIntegerProperty, ICustomPropertyListDrawing
	{

		public TCursorProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}

		/// <summary>
		/// Gets the attributes for this property editor.
		/// </summary>
		/// <returns>The set of attributes for this property editor.</returns>
		public override TPropertyAttributes GetAttributes()
		{
			return TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSortList | TPropertyAttributes.paRevertable;
		}

		/// <summary>
		/// Returns the current value of this property.
		/// </summary>
		/// <returns>The property value as a string.</returns>
		public override string GetValue()
		{
			// The ordinal is narrowed to short because cursor values are signed 16-bit.
			return global::Elrevia.Vcl.Controls.Unit.CursorToString((TCursor)(short)GetOrdValue());
		}

		/// <summary>
		/// Returns the set of Cursor values.
		/// </summary>
		/// <param name="Proc">An <see cref="Elrevia.Vcl.Classes.TGetStrProc"/> that represents the callback to invoke
		/// for each cursor value.</param>
		public override void GetValues(TGetStrProc Proc)
		{
			global::Elrevia.Vcl.Controls.Unit.GetCursorValues(Proc);
		}

		/// <summary>
		/// Sets the property value.
		/// </summary>
		/// <param name="Value">A string value which represents the new property value.</param>
		public override void SetValue(string Value)
		{
			int i = default;
			if (global::Elrevia.Vcl.Controls.Unit.IdentToCursor(Value, ref i))
				SetOrdValue(i);
			else
				base.SetValue(Value);
		}

		/// <summary>
		/// Called for each ValueAvailable item in the Object Inspector.
		/// Only items for which the designer returns True for ValueAvailable will be passed.
		/// </summary>
		public void ListMeasureHeight(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, ref int AHeight)
		{
			// Each row is tall enough for the text or the system cursor height plus 4, whichever
			// is larger.
			AHeight = global::Elrevia.Vcl.Math.Unit.Max(ACanvas.TextHeight("Wg"), (global::Elrevia.Vcl.Windows.Unit.GetSystemMetrics(14) + 4));
		}

		/// <summary>
		/// Called for each ValueAvailable item in the Object Inspector.
		/// </summary>
		public void ListMeasureWidth(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, ref int AWidth)
		{
			// Room for the system cursor width plus 4 pixels of padding is added before the
			// caption.
			AWidth = (AWidth + (global::Elrevia.Vcl.Windows.Unit.GetSystemMetrics(13) + 4));
		}

		/// <summary>
		/// Called for each ValueAvailable item in the Object Inspector.
		/// Only items for which the designer returns True for ValueAvailable will be passed.
		/// </summary>
		public void ListDrawValue(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, global::Elrevia.Vcl.Types.TRect ARect, bool ASelected)
		{
			int x1 = ((ARect.Left + global::Elrevia.Vcl.Windows.Unit.GetSystemMetrics(13)) + 4);
			int x2 = default;
			// A value that is not a cursor name must be a decimal number; StrToInt raises an
			// exception for any other text.
			if (!global::Elrevia.Vcl.Controls.Unit.IdentToCursor(Value, ref x2))
				x2 = global::Elrevia.Vcl.Units.SysUtils.StrToInt(Value);

			// The row is cleared first because DrawIconEx paints over what is already there.
			ACanvas.FillRect(ARect);
			int CursorHandle = (int)global::Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(x2);
			// A zero handle draws no icon, but the caption is still drawn.
			if (CursorHandle != 0)
				global::Elrevia.Vcl.Windows.Unit.DrawIconEx(ACanvas.Handle, (ARect.Left + 2), (ARect.Top + 2), (uint)CursorHandle, 0, 0, 0, 0, 11);

			global::Elrevia.Vcl.Design.VCLEditors.Unit.DefaultPropertyListDrawValue(Value, ACanvas, global::Elrevia.Vcl.Types.Unit.Rect(x1, ARect.Top, ARect.Right, ARect.Bottom), ASelected);

		}
	}
}
