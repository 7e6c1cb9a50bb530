using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Math;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Registry;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design.VCLEditors
{
	/// <summary>
	/// TColorProperty provides a custom editor for the Color property.
	/// </summary>
	public partial class TColorProperty : TIntegerProperty, ICustomPropertyDrawing, ICustomPropertyListDrawing, ICustomPropertyDrawing80
	{

		/// <summary>
		/// This holds the selection flag for PaintColorBox so SameColor can read it by reference.
		/// </summary>
		private struct TPaintColorBoxVars
		{
			public bool ASelected;
		}

		/// <summary>
		/// Both objects live in one struct so ReadColors, SaveColors and the finally block in Edit
		/// share and free them.
		/// </summary>
		private struct TEditVars
		{
			public TRegIniFile IniFile;
			public TColorEditorDialog ColorDialog;
		}

		public TColorProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}

		/// <summary>
		/// Paint a color box in the background
		/// </summary>
		/// <param name="Value">Color value</param>
		/// <param name="ACanvas">Canvas</param>
		/// <param name="ARect">Rectangle coordinates</param>
		/// <param name="ASelected">True when selected</param>
		/// <returns>Resulting rectangle</returns>
		protected internal TRect PaintColorBox(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, global::Elrevia.Vcl.Types.TRect ARect, bool ASelected)
		{
			TPaintColorBoxVars LVars;
			LVars.ASelected = ASelected;
			// The swatch is square: its right edge lies one row height from the left, e.g. Top 0,
			// Bottom 16, Left 4 gives x1 20.
			int x1 = ((ARect.Bottom - ARect.Top) + ARect.Left);
			TColor x3 = ACanvas.Pen.Color;
			TColor x4 = ACanvas.Brush.Color;
			// The outer square is outlined in the background colour so it blends in, and the
			// framed inner square is drawn on top of it.
			ACanvas.Pen.Color = ACanvas.Brush.Color;
			ACanvas.Rectangle(ARect.Left, ARect.Top, x1, ARect.Bottom);
			ACanvas.Brush.Color = global::Elrevia.Vcl.Graphics.Unit.StringToColor(Value);
			// The swatch outline is chosen from the resolved RGB, so system colours are tested by
			// their actual shade.
			ACanvas.Pen.Color = SameColor(ref LVars, ((TColor)(global::Elrevia.Vcl.Graphics.Unit.ColorToRGB(ACanvas.Brush.Color))));
			ACanvas.Rectangle((ARect.Left + 1), (ARect.Top + 1), (x1 - 1), (ARect.Bottom - 1));
			// Pen and brush are restored before the text is drawn so the caller's canvas state is
			// left unchanged.
			ACanvas.Brush.Color = x4;
			ACanvas.Pen.Color = x3;
			TRect Result = global::Elrevia.Vcl.Types.Unit.Rect(x1, ARect.Top, ARect.Right, ARect.Bottom);
			// The caption is drawn to the right of the swatch, beginning at x1.
			global::Elrevia.Vcl.Design.VCLEditors.Unit.DefaultPropertyListDrawValue(Value, ACanvas, global::Elrevia.Vcl.Types.Unit.Rect(x1, ARect.Top, ARect.Right, ARect.Bottom), LVars.ASelected);
			return Result;
			
		}


		/// <summary>
		/// Calls a color dialog to change the color.
		/// </summary>
		public override void Edit()
		{
			TEditVars LVars;
			// IniFile starts as null so the finally block can free it even when no registry key
			// was configured.
			LVars.IniFile = null;
			LVars.ColorDialog = new TColorEditorDialog(global::Elrevia.Vcl.Forms.Unit.Application);
			try
			{
				// Saved custom colours are loaded before the dialog opens, so the user sees them.
				ReadColors(ref LVars);
				LVars.ColorDialog.Color = (TColor)GetOrdValue();
				LVars.ColorDialog.HelpContext = (THelpContext)25010;
				LVars.ColorDialog.Options = TColorDialogOptions.cdShowHelp;
				// The property changes only when the dialog is confirmed; a cancel leaves it as it
				// was.
				if (LVars.ColorDialog.Execute())
					SetOrdValue((int)LVars.ColorDialog.Color);

				// Custom colours are saved even after a cancel, so edits to the palette are kept
				// either way.
				SaveColors(ref LVars);
			}
			finally
			{
				Elrevia.Delphi.TObjectHelper.Free(LVars.IniFile);
				((TCommonDialog)LVars.ColorDialog).Free();
			}

		}

		/// <summary>
		/// Gets the attributes for this property editor.
		/// </summary>
		/// <returns>The set of attributes for this property editor.</returns>
		public override TPropertyAttributes GetAttributes()
		{
			return TPropertyAttributes.paValueList | TPropertyAttributes.paDialog | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
		}

		/// <summary>
		/// Returns the current value of this property.
		/// </summary>
		/// <returns>The property value as a string.</returns>
		public override string GetValue()
		{
			return global::Elrevia.Vcl.Graphics.Unit.ColorToString((TColor)GetOrdValue());
		}

		/// <summary>
		/// Returns the set of Color values.
		/// </summary>
		/// <param name="Proc">An <see cref="Elrevia.Vcl.Classes.TGetStrProc"/> that represents the callback to invoke
		/// for each color value.</param>
		public override void GetValues(TGetStrProc Proc)
		{
			global::Elrevia.Vcl.Graphics.Unit.GetColorValues(Proc);
		}

		/// <summary>
		/// Sets the string representation of this property value.
		/// </summary>
		/// <param name="Value">The new property value represented in the string form.</param>
		public override void SetValue(string Value)
		{
			int i = default;
			if (global::Elrevia.Vcl.Graphics.Unit.IdentToColor(Value, ref i))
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
		}

		/// <summary>
		/// Called for each ValueAvailable item in the Object Inspector.
		/// </summary>
		public void ListMeasureWidth(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, ref int AWidth)
		{
			// One text height is added to make room for the square swatch, which is as wide as the
			// row is high.
			AWidth = (AWidth + ACanvas.TextHeight("M"));
		}

		/// <summary>
		/// Called for each ValueAvailable item in the Object Inspector.
		/// Only items for which the designer returns True for ValueAvailable will be passed.
		/// </summary>
		public void ListDrawValue(string Value, global::Elrevia.Vcl.Graphics.TCanvas ACanvas, global::Elrevia.Vcl.Types.TRect ARect, bool ASelected)
		{
			TRect R = default;
			R = PaintColorBox(Value, ACanvas, ARect, ASelected);

			Elrevia.Vcl.Design.VCLEditors.Unit.DefaultPropertyListDrawValue(Value, ACanvas, R, ASelected);
		}
		/// <summary>
		/// PropDrawName override to allow custom drawing
		/// </summary>
		/// <param name="ACanvas">where to draw the name</param>
		/// <param name="ARect">bounding rectangle for NAME only</param>
		/// <param name="ASelected">is the control selected</param>
		public void PropDrawName(global::Elrevia.Vcl.Graphics.TCanvas ACanvas, global::Elrevia.Vcl.Types.TRect ARect, bool ASelected)
		{
			Elrevia.Vcl.Design.VCLEditors.Unit.DefaultPropertyDrawName(this, ACanvas, ARect);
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
			// With an empty visual value, such as a multi-selection with differing colours, no
			// swatch is painted and plain text is used.
			if (!((string.Compare(GetVisualValue(), "", StringComparison.Ordinal))==0))
			  PaintColorBox(GetVisualValue(), ACanvas, ARect, ASelected);
			else
			  Elrevia.Vcl.Design.VCLEditors.Unit.DefaultPropertyDrawValue(this, ACanvas, ARect);
		}

		/// <summary>
		/// custom prop value drawing rect
		/// </summary>
		/// <param name="ARect">full column width</param>
		/// <returns>bounding rectangle for custom draw code</returns>
		public global::Elrevia.Vcl.Types.TRect PropDrawNameRect(global::Elrevia.Vcl.Types.TRect ARect)
		{
			return ARect;
		}

		/// <summary>
		/// custom prop value drawing rect
		/// </summary>
		/// <param name="ARect">full column width</param>
		/// <returns>bounding rectangle for custom draw code</returns>
		public global::Elrevia.Vcl.Types.TRect PropDrawValueRect(global::Elrevia.Vcl.Types.TRect ARect)
		{
			// The value rectangle is the square swatch area only, one row height wide from the
			// left edge.
			return global::Elrevia.Vcl.Types.Unit.Rect(ARect.Left, ARect.Top, ((ARect.Bottom - ARect.Top) + ARect.Left), ARect.Bottom);
		}

		private static void ReadColors([System.Runtime.InteropServices.In] ref TEditVars LVars)
		{
			// With no base registry key, IniFile stays null and SaveColors writes nothing.
			if (!((string.Compare(Unit.BaseRegistryKey, "", StringComparison.Ordinal)) == 0))
			{
				LVars.IniFile = new TRegIniFile(Unit.BaseRegistryKey);
				// Failures while reading the registry are swallowed, so the dialog still opens
				// with no custom colours.
				try
				{
					{
						LVars.IniFile.ReadSectionValues(Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Design.VCLEditors.Unit), "Elrevia.Vcl.Design.VCLEditors:SCustomColors"), LVars.ColorDialog.CustomColors);
					}
				}
				catch (Exception LException)
				{
					Exception ExceptionObject = (LException is RuntimeWrappedException) ? (Exception) (((RuntimeWrappedException) LException).WrappedException) : LException;
					Elrevia.Delphi.Units.System.CurrentException = (Object) ExceptionObject;
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
			}
		}

		private static void SaveColors([System.Runtime.InteropServices.In] ref TEditVars LVars)
		{
			// Saving is skipped whenever ReadColors created no registry file.
			if (!(((System.Object) LVars.IniFile)== null))
			{
				{
					int i5 = 0;
					int LIdent6;
					int stop7 = (LVars.ColorDialog.CustomColors.Count - 1);
					int i7 = i5;
					if (stop7 >= i7)
					{
						stop7++;
						do
						{
							String LColorName8 = LVars.ColorDialog.CustomColors.get_Strings(i7);
							LIdent6 = Elrevia.Delphi.Units.System.Pos("=", LColorName8);
							// Entries without '=' are skipped; only name=value pairs are written
							// back.
							if (!(LIdent6 == 0))
							{
								LColorName8 = Elrevia.Delphi.Units.System.Copy(LColorName8, 1, (LIdent6 - 1));
								LVars.IniFile.WriteString(Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Design.VCLEditors.Unit), "Elrevia.Vcl.Design.VCLEditors:SCustomColors"), LColorName8, LVars.ColorDialog.CustomColors.get_Values(LColorName8));
							} 
							i7++;
						} while (!(i7 == stop7));
					} 
				} 
			} 
		}

		private static TColor SameColor([System.Runtime.InteropServices.In] ref TPaintColorBoxVars LVars, TColor AColor)
		{
			// On light colours, where any channel is above 192, the outline is black; otherwise it
			// is white when selected, or the colour itself.
			if (global::Elrevia.Vcl.Windows.Unit.GetRValue((uint)AColor) > 192 || global::Elrevia.Vcl.Windows.Unit.GetGValue((uint)AColor) > 192 || global::Elrevia.Vcl.Windows.Unit.GetBValue((uint)AColor) > 192)
				return (TColor)0;

			else if (LVars.ASelected)
				return (TColor)16777215;
			
			else return AColor;
			
		}
	}
}
