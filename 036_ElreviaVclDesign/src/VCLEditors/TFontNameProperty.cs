using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design.VCLEditors
{
	/// <summary>
	/// TFontNameProperty provides a custom editor for the font name property.
	/// </summary>
	public partial class TFontNameProperty : TStringProperty, ICustomPropertyListDrawing
	{

		public TFontNameProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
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
		/// Returns the set of installed fonts.
		/// </summary>
		/// <param name="Proc">An <see cref="Elrevia.Vcl.Classes.TGetStrProc"/> that represents the callback to invoke
		/// for each font.</param>
		public override void GetValues(TGetStrProc Proc)
		{
			int i;
			int stop;
			// Screen.Fonts is read fresh on every call, so fonts installed while the designer runs
			// show up the next time the list is opened.
			stop = (global::Elrevia.Vcl.Forms.Unit.Screen.Fonts.Count - 1);
			// With no fonts installed stop is -1 and no callback is made; Proc never sees an empty
			// name.
			if (stop >= 0)
			{
				stop += 1;
				for (i = 0; i != stop; i++)
				{
					Proc.Invoke(global::Elrevia.Vcl.Forms.Unit.Screen.Fonts.get_Strings(i));
				}
			}
		}

		/// <summary>
		/// If the designer returns True for ValueAvailable, then this method can be used to
		/// determine the height of the drawn ListBox item for a specific property value
		/// </summary>
		/// <param name="Value">The string representation of the current value that will be drawn</param>
		/// <param name="ACanvas">Canvas on which this property will be drawn</param>
		/// <param name="AHeight">Resulting property height</param>
		public void ListMeasureHeight(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, ref int AHeight)
		{
			string S = default;

			// When the option is off AHeight keeps the height the caller passed in.
			if (Unit.FontNamePropertyDisplayFontNames)
			{
				// The canvas font is lent for the measurement and set back afterwards, so later
				// items and the caller still draw with the original face.
				S = ACanvas.Font.Name;
				ACanvas.Font.Name = Value;
				// Two pixels of padding are added to the text height; for example a 13-pixel face
				// gives a 15-pixel row.
				AHeight = (ACanvas.TextHeight(Value) + 2);
				ACanvas.Font.Name = S;
			}
		}

		/// <summary>
		/// If the designer returns True for ValueAvailable, then this method can be used to
		/// determine the width of the drawn ListBox item for a specific property value
		/// </summary>
		/// <param name="Value">The string representation of the current value that will be drawn</param>
		/// <param name="ACanvas">Canvas on which this property will be drawn</param>
		/// <param name="AWidth">Resulting property width</param>
		public void ListMeasureWidth(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, ref int AWidth)
		{
			string S = default;

			if (Unit.FontNamePropertyDisplayFontNames)
			{
				S = ACanvas.Font.Name;
				ACanvas.Font.Name = Value;
				// Four pixels are added so the text drawn at Left + 2 in ListDrawValue keeps a
				// 2-pixel margin on each side.
				AWidth = (ACanvas.TextWidth(Value) + 4);
				ACanvas.Font.Name = S;
			}
		}

		/// <summary>
		/// When the designer returns True for ValueAvailable, then this method can
		/// be used to draw the ListBox item for a specific property value
		/// </summary>
		/// <param name="Value">The string representation of the current value that will be drawn</param>
		/// <param name="ACanvas">Canvas on which this property will be drawn</param>
		/// <param name="ARect">Specific location in which property will be drawn</param>
		/// <param name="ASelected">Whether or not the item is currently selected</param>
		public void ListDrawValue(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, global::Elrevia.Vcl.Types.TRect ARect, bool ASelected)
		{
			string S = default;

			// Each name is drawn in its own face only when the option is on; otherwise the default
			// list drawing is used.
			if (Unit.FontNamePropertyDisplayFontNames)
			{
				S = ACanvas.Font.Name;
				ACanvas.Font.Name = Value;
				// TextRect clips to ARect, so a wide face cannot spill into the next item.
				ACanvas.TextRect(ARect, (ARect.Left + 2), (ARect.Top + 1), Value);
				ACanvas.Font.Name = S;
			}
			else
				Unit.DefaultPropertyListDrawValue(Value, ACanvas, ARect, ASelected);
		}
	}
}
