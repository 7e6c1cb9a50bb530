/*
 * Property editors for the form designer's inspector. Font names and input method names are listed
 * from the screen object. Charsets and colors are converted between their ordinal value and
 * identifier text. Colors are drawn as a swatch beside their name. The color editor opens a color
 * dialog whose custom colors are read from and written back to a section of the registry ini file
 * at BaseRegistryKey, only when that key is non-empty. Each type's static constructor runs the
 * VCLEditors class constructor first, so shared settings such as BaseRegistryKey and
 * FontNamePropertyDisplayFontNames are initialized before any member reads them.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia
{
	namespace Vcl
	{
		namespace Design
		{
			/// <summary>
			/// Pairs a category string with its ActionGroup entries. LayoutKind.Auto lets the
			/// runtime order the fields, so the struct has no fixed layout for marshalling.
			/// </summary>
			[StructLayout(LayoutKind.Auto)]
			internal struct ActionCategory
			{
				public System.String Category;
				public ActionGroup[] Actions;
				
				static ActionCategory()
				{
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
				}
			}
			
			[StructLayout(LayoutKind.Auto)]
			internal struct ActionGroup
			{
				public int GroupId;
				
				static ActionGroup()
				{
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
				}
			}
			
			[TUnitNameAttribute("Elrevia.Vcl.Design.VCLEditors")]
			public class TFontNameProperty: TStringProperty, ICustomPropertyListDrawing
			{
				/// <summary>
				/// paValueList with paSortList gives a sorted dropdown, paMultiSelect allows
				/// editing with several components selected, and paRevertable allows reverting the
				/// value.
				/// </summary>
				public override TPropertyAttributes GetAttributes ()
				{
					var Result = default(TPropertyAttributes);
					Result = TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSortList | TPropertyAttributes.paRevertable;
					return Result;
				}
				
				public override void GetValues (TGetStrProc Proc)
				{
					// With zero fonts, last is -1 and the loop does not run.
					int last = Elrevia.Vcl.Units.Forms.Screen.Fonts.Count - 1;
					for (int i = 0; i <= last; i++)
					{
						Proc(Elrevia.Vcl.Units.Forms.Screen.Fonts[i]);
					}
				}
				
				/// <summary>
				/// Only when FontNamePropertyDisplayFontNames is set is the row measured in the
				/// font itself: the canvas font is switched to Value, measured with 2 pixels of
				/// padding, then restored so the shared canvas is not left in that font. Otherwise
				/// AHeight keeps the caller's value.
				/// </summary>
				public void ListMeasureHeight ([In]System.String Value, TCanvas ACanvas, ref int AHeight)
				{
					string saveFont = default(string);
					if (Elrevia.Vcl.Design.Units.VCLEditors.FontNamePropertyDisplayFontNames)
					{
						saveFont = ACanvas.Font.Name;
						ACanvas.Font.Name = Value;
						AHeight = ACanvas.TextHeight(Value) + 2;
						ACanvas.Font.Name = saveFont;
					}
				}
				
				/// <summary>
				/// Same save, switch and restore as the height measure, with 4 pixels of padding;
				/// AWidth is untouched when the setting is off.
				/// </summary>
				public void ListMeasureWidth ([In]System.String Value, TCanvas ACanvas, ref int AWidth)
				{
					string saveFont = default(string);
					if (Elrevia.Vcl.Design.Units.VCLEditors.FontNamePropertyDisplayFontNames)
					{
						saveFont = ACanvas.Font.Name;
						ACanvas.Font.Name = Value;
						AWidth = ACanvas.TextWidth(Value) + 4;
						ACanvas.Font.Name = saveFont;
					}
				}
				
				/// <summary>
				/// With the setting on, the name is drawn in its own font, inset 2 pixels left and
				/// 1 from the top and clipped to ARect by TextRect; otherwise the default list
				/// drawing is used.
				/// </summary>
				public void ListDrawValue ([In]System.String Value, TCanvas ACanvas, [In]TRect ARect, bool ASelected)
				{
					string saveFont = default(string);
					if (Elrevia.Vcl.Design.Units.VCLEditors.FontNamePropertyDisplayFontNames)
					{
						saveFont = ACanvas.Font.Name;
						ACanvas.Font.Name = Value;
						ACanvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 1, Value);
						ACanvas.Font.Name = saveFont;
					}
					else
					{
						Elrevia.Vcl.Design.Units.VCLEditors.DefaultPropertyListDrawValue(Value, ACanvas, ARect, ASelected);
					}
				}
				
				static TFontNameProperty()
				{
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
				}
				
				public TFontNameProperty ([In]IDesigner ADesigner, int APropCount):
					base(ADesigner, APropCount)
				{
				}
			}
			
			[TUnitNameAttribute("Elrevia.Vcl.Design.VCLEditors")]
			public class TFontCharsetProperty: TIntegerProperty
			{
				public override TPropertyAttributes GetAttributes ()
				{
					var Result = default(TPropertyAttributes);
					Result = TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSortList;
					return Result;
				}
				
				/// <summary>
				/// CharsetToIdent gives the identifier for the value; when there is none, the
				/// number itself is shown as decimal text through the %d format. The ordinal is
				/// cast to byte, so only its low eight bits reach the lookup.
				/// </summary>
				public override System.String GetValue ()
				{
					var Result = default(string);
					if (!Elrevia.Vcl.Units.Graphics.CharsetToIdent((byte) this.GetOrdValue(), ref Result))
					{
						Elrevia.Vcl.Units.SysUtils.FmtStr(ref Result, "%d", new object[] {this.GetOrdValue()});
					}
					return Result;
				}
				
				public override void GetValues (TGetStrProc Proc)
				{
					Elrevia.Vcl.Units.Graphics.GetCharsetValues(Proc);
				}
				
				/// <summary>
				/// Identifier text is mapped back to its charset number; any other text, such as
				/// the decimal form GetValue falls back to, goes to the inherited integer SetValue.
				/// </summary>
				public override void SetValue ([In]System.String Value)
				{
					int TempCharset = default(int);
					if (Elrevia.Vcl.Units.Graphics.IdentToCharset(Value, ref TempCharset))
					{
						this.SetOrdValue(TempCharset);
					}
					else
					{
						base.SetValue(Value);
					}
				}
				
				static TFontCharsetProperty()
				{
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
				}
				
				public TFontCharsetProperty ([In]IDesigner ADesigner, int APropCount):
					base(ADesigner, APropCount)
				{
				}
			}
			
			[TUnitNameAttribute("Elrevia.Vcl.Design.VCLEditors")]
			public class TImeNameProperty: TStringProperty
			{
				public override TPropertyAttributes GetAttributes ()
				{
					var Result = default(TPropertyAttributes);
					Result = TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSortList;
					return Result;
				}
				
				public override void GetValues (TGetStrProc Proc)
				{
					int last = Elrevia.Vcl.Units.Forms.Screen.Imes.Count - 1;
					for (int i = 0; i <= last; i++)
					{
						Proc(Elrevia.Vcl.Units.Forms.Screen.Imes[i]);
					}
				}
				
				static TImeNameProperty()
				{
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
				}
				
				public TImeNameProperty ([In]IDesigner ADesigner, int APropCount):
					base(ADesigner, APropCount)
				{
				}
			}
			
			[TUnitNameAttribute("Elrevia.Vcl.Design.VCLEditors")]
			public class TColorProperty: TIntegerProperty, ICustomPropertyDrawing, ICustomPropertyListDrawing, ICustomPropertyDrawing80
			{
				/// <summary>
				/// Draws a square swatch at the left of ARect and the text to its right, returning
				/// the text rectangle. The square's right edge w is ARect.Left plus the rect's
				/// height: for ARect (10,0,200,16), w is 26, the outer square spans 10 to 26, the
				/// swatch 11 to 25, and the result is (26,0,200,16).
				/// </summary>
				protected internal TRect PaintColorBox ([In]System.String Value, TCanvas ACanvas, [In]TRect ARect, bool ASelected)
				{
					var Result = default(TRect);
					var d = default(SelectedHolder);
					int w = default(int);
					TColor saveColor = default(TColor);
					TColor saveBrushColor = default(TColor);
					d.ASelected = ASelected;
					w = ARect.Bottom - ARect.Top + ARect.Left;
					saveColor = ACanvas.Pen.Color;
					saveBrushColor = ACanvas.Brush.Color;
					// With the pen set to the brush color, the outer rectangle becomes a
					// background fill with no visible border, clearing the square before the
					// swatch is drawn one pixel inside it.
					ACanvas.Pen.Color = ACanvas.Brush.Color;
					ACanvas.Rectangle(ARect.Left, ARect.Top, w, ARect.Bottom);
					ACanvas.Brush.Color = Elrevia.Vcl.Units.Graphics.StringToColor(Value);
					// The border is chosen from the RGB form of the fill, so system colors are
					// resolved to real channel values before GetBorderColor tests them.
					ACanvas.Pen.Color = GetBorderColor(ref d, (TColor) Elrevia.Vcl.Units.Graphics.ColorToRGB(ACanvas.Brush.Color));
					ACanvas.Rectangle(ARect.Left + 1, ARect.Top + 1, w - 1, ARect.Bottom - 1);
					ACanvas.Brush.Color = saveBrushColor;
					ACanvas.Pen.Color = saveColor;
					Result = Elrevia.Vcl.Units.Types.Rect(w, ARect.Top, ARect.Right, ARect.Bottom);
					Elrevia.Vcl.Design.Units.VCLEditors.DefaultPropertyListDrawValue(Value, ACanvas, Elrevia.Vcl.Units.Types.Rect(w, ARect.Top, ARect.Right, ARect.Bottom), d.ASelected);
					return Result;
				}
				
				public override void Edit ()
				{
					// IniFile stays null unless LoadCustomColors creates it; SaveCustomColors
					// writes only when it is set, so loading must come first.
					var d = default(IniColorDialogState);
					d.IniFile = null;
					d.ColorDialog = new ColorPickerDialog(Elrevia.Vcl.Units.Forms.Application);
					try
					{
						LoadCustomColors(ref d);
						d.ColorDialog.Color = (TColor) this.GetOrdValue();
						d.ColorDialog.HelpContext = (THelpContext) 25010;
						d.ColorDialog.Options = TColorDialogOptions.cdShowHelp;
						// Only a confirmed dialog changes the property, but custom colors are
						// saved whether it was confirmed or cancelled.
						if (d.ColorDialog.Execute())
						{
							this.SetOrdValue((int) d.ColorDialog.Color);
						}
						SaveCustomColors(ref d);
					}
					finally
					{
						d.IniFile.Free();
						d.ColorDialog.Free();
					}
				}
				
				public override TPropertyAttributes GetAttributes ()
				{
					var Result = default(TPropertyAttributes);
					// paDialog offers the button that calls Edit, next to the dropdown filled by
					// GetValues.
					Result = TPropertyAttributes.paValueList | TPropertyAttributes.paDialog | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
					return Result;
				}
				
				public override System.String GetValue ()
				{
					var Result = default(string);
					Result = Elrevia.Vcl.Units.Graphics.ColorToString((TColor) this.GetOrdValue());
					return Result;
				}
				
				public override void GetValues (TGetStrProc Proc)
				{
					Elrevia.Vcl.Units.Graphics.GetColorValues(Proc);
				}
				
				public override void SetValue ([In]System.String Value)
				{
					int TempColor = default(int);
					if (Elrevia.Vcl.Units.Graphics.IdentToColor(Value, ref TempColor))
					{
						this.SetOrdValue(TempColor);
					}
					else
					{
						base.SetValue(Value);
					}
				}
				
				public void ListMeasureHeight ([In]System.String Value, TCanvas ACanvas, ref int AHeight)
				{
				}
				
				public void ListMeasureWidth ([In]System.String Value, TCanvas ACanvas, ref int AWidth)
				{
					// The swatch is a square about as tall as the row, so the height of "M" is
					// added to make room for it.
					AWidth = AWidth + ACanvas.TextHeight("M");
				}
				
				public void ListDrawValue ([In]System.String Value, TCanvas ACanvas, [In]TRect ARect, bool ASelected)
				{
					TRect R = default(TRect);
					R = this.PaintColorBox(Value, ACanvas, ARect, ASelected);
					Elrevia.Vcl.Design.Units.VCLEditors.DefaultPropertyListDrawValue(Value, ACanvas, R, ASelected);
				}
				
				public void PropDrawName (TCanvas ACanvas, [In]TRect ARect, bool ASelected)
				{
					Elrevia.Vcl.Design.Units.VCLEditors.DefaultPropertyDrawName(this, ACanvas, ARect);
				}
				
				public void PropDrawValue (TCanvas ACanvas, [In]TRect ARect, bool ASelected)
				{
					if (!System.String.IsNullOrEmpty(this.GetVisualValue()))
					{
						this.PaintColorBox(this.GetVisualValue(), ACanvas, ARect, ASelected);
					}
					else
					{
						Elrevia.Vcl.Design.Units.VCLEditors.DefaultPropertyDrawValue(this, ACanvas, ARect);
					}
				}
				
				public TRect PropDrawNameRect ([In]TRect ARect)
				{
					var Result = default(TRect);
					Result = ARect;
					return Result;
				}
				
				/// <summary>
				/// The value area shrinks to the swatch square: for ARect (100,0,300,16) the result
				/// is (100,0,116,16).
				/// </summary>
				public TRect PropDrawValueRect ([In]TRect ARect)
				{
					var Result = default(TRect);
					Result = Elrevia.Vcl.Units.Types.Rect(ARect.Left, ARect.Top, ARect.Bottom - ARect.Top + ARect.Left, ARect.Bottom);
					return Result;
				}
				
				static TColorProperty()
				{
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
				}
				
				public TColorProperty ([In]IDesigner ADesigner, int APropCount):
					base(ADesigner, APropCount)
				{
				}
				
				/// <summary>
				/// Reads the SCustomColors section into CustomColors as name=value lines. An
				/// exception from the read is caught, set as the current exception and cleared at
				/// once, so the dialog still opens; the ini object stays in d.IniFile, so saving
				/// still happens.
				/// </summary>
				private static void LoadCustomColors (ref IniColorDialogState d)
				{
					if (!System.String.IsNullOrEmpty(Elrevia.Vcl.Design.Units.VCLEditors.BaseRegistryKey))
					{
						d.IniFile = new TRegIniFile(Elrevia.Vcl.Design.Units.VCLEditors.BaseRegistryKey);
						try
						{
							d.IniFile.ReadSectionValues(Elrevia.Delphi.Units.System.StringTableGetString(typeof(Elrevia.Vcl.Design.Units.VCLEditors), "Elrevia.Vcl.Design.VCLEditors:SCustomColors"), d.ColorDialog.CustomColors);
						}
						catch (System.Exception ex)
						{
							object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
							Elrevia.Delphi.Units.System.CurrentException = E;
							Elrevia.Delphi.Units.System.CurrentException = null;
						}
					}
				}
				
				/// <summary>
				/// Pos returns the 1-based index of "=" or 0 when absent. For "ColorA=123", Index
				/// is 7, Copy keeps "ColorA", and get_Values supplies its value to write. Lines
				/// without "=" are skipped.
				/// </summary>
				private static void SaveCustomColors (ref IniColorDialogState d)
				{
					if (d.IniFile != null)
					{
						int last = d.ColorDialog.CustomColors.Count - 1;
						for (int i = 0; i <= last; i++)
						{
							string S = d.ColorDialog.CustomColors[i];
							int Index = Elrevia.Delphi.Units.System.Pos("=", S);
							if (Index != 0)
							{
								S = Elrevia.Delphi.Units.System.Copy(S, 1, Index - 1);
								d.IniFile.WriteString(Elrevia.Delphi.Units.System.StringTableGetString(typeof(Elrevia.Vcl.Design.Units.VCLEditors), "Elrevia.Vcl.Design.VCLEditors:SCustomColors"), S, d.ColorDialog.CustomColors.get_Values(S));
							}
						}
					}
				}
				
				/// <summary>
				/// If any channel is above 192, the border is black. Otherwise it is white on a
				/// selected row and the fill color itself when not selected. For example, yellow
				/// (255,255,0) gets black; (0,0,128) gets white only when selected.
				/// </summary>
				private static TColor GetBorderColor (ref SelectedHolder d, TColor AColor)
				{
					var Result = default(TColor);
					if (Elrevia.Vcl.Units.Windows.GetRValue((uint) (int) AColor) > 192 || Elrevia.Vcl.Units.Windows.GetGValue((uint) (int) AColor) > 192 || Elrevia.Vcl.Units.Windows.GetBValue((uint) (int) AColor) > 192)
					{
						Result = Elrevia.Vcl.Units.Graphics.clBlack;
					}
					else
					{
						if (d.ASelected)
						{
							Result = Elrevia.Vcl.Units.Graphics.clWhite;
						}
						else
						{
							Result = AColor;
						}
					}
					return Result;
				}
			}
			
			internal class ColorPickerDialog: TColorDialog
			{
				/// <summary>
				/// When HelpContext is non-zero, the help message opens the application's help at
				/// that context and true marks it handled; every other case returns false.
				/// </summary>
				protected internal override bool MessageHook (ref TMessage Msg)
				{
					var Result = default(bool);
					Result = false;
					if ((Msg.Msg == (int) TCommonDialog.HelpMsg) && (this.HelpContext != 0))
					{
						Elrevia.Vcl.Units.Forms.Application.HelpCommand(Elrevia.Vcl.Units.Windows.HELP_CONTEXT, (int) this.HelpContext);
						Result = true;
					}
					return Result;
				}
				
				static ColorPickerDialog()
				{
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
				}
				
				public ColorPickerDialog (System.ComponentModel.Component AOwner):
					base(AOwner)
				{
				}
			}
		}
	}
}
