/*
 * Modal property editor that lets the user pick a color in the Windows Forms color dialog and
 * stores the result as a color string. The basic-color set and the custom-color palette are
 * static, so every instance shares them. The palette is seeded with the incoming color when that
 * color is not basic, and it is saved back only after the user confirms. Cancelling returns the
 * incoming string unchanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Utils;

namespace Elrevia.Together.Diagram.Basics.Properties
{
	/// <summary>
	/// A custom editor to choose a color.
	/// </summary>
	public class ColorEditor : PropertyEditor, IExternalPropertyEditor
	{
		/// <summary>
		/// Custom palette kept across calls and instances. It starts empty and is replaced by the
		/// dialog's palette after each confirmed edit.
		/// </summary>
		static private int[] predefinedCustomColors = new int[0];

		/// <summary>
		/// Colors that EditValue never adds to the custom palette. The static constructor fills the
		/// set once.
		/// </summary>
		static private Hashset _basicColors = new Hashset();

		static ColorEditor()
		{
			_basicColors.Add(Color.FromArgb(255, 128, 128));
			_basicColors.Add(Color.FromArgb(255, 255, 128));
			_basicColors.Add(Color.FromArgb(128, 255, 128));
			_basicColors.Add(Color.FromArgb(0, 255, 128));
			_basicColors.Add(Color.FromArgb(128, 255, 255));
			_basicColors.Add(Color.FromArgb(0, 128, 255));
			_basicColors.Add(Color.FromArgb(255, 128, 192));
			_basicColors.Add(Color.FromArgb(255, 128, 255));
			_basicColors.Add(Color.FromArgb(255, 0, 0));
			_basicColors.Add(Color.FromArgb(255, 255, 0));
			_basicColors.Add(Color.FromArgb(128, 255, 0));
			_basicColors.Add(Color.FromArgb(0, 255, 64));
			_basicColors.Add(Color.FromArgb(0, 255, 255));
			_basicColors.Add(Color.FromArgb(0, 128, 192));
			_basicColors.Add(Color.FromArgb(128, 128, 192));
			_basicColors.Add(Color.FromArgb(255, 0, 255));
			_basicColors.Add(Color.FromArgb(128, 64, 64));
			_basicColors.Add(Color.FromArgb(255, 128, 64));
			_basicColors.Add(Color.FromArgb(0, 255, 0));
			_basicColors.Add(Color.FromArgb(0, 128, 128));
			_basicColors.Add(Color.FromArgb(0, 64, 128));
			_basicColors.Add(Color.FromArgb(128, 128, 255));
			_basicColors.Add(Color.FromArgb(128, 0, 64));
			_basicColors.Add(Color.FromArgb(255, 0, 128));
			_basicColors.Add(Color.FromArgb(128, 0, 0));
			_basicColors.Add(Color.FromArgb(255, 128, 0));
			_basicColors.Add(Color.FromArgb(0, 128, 0));
			_basicColors.Add(Color.FromArgb(0, 128, 64));
			_basicColors.Add(Color.FromArgb(0, 0, 255));
			_basicColors.Add(Color.FromArgb(0, 0, 160));
			_basicColors.Add(Color.FromArgb(128, 0, 128));
			_basicColors.Add(Color.FromArgb(128, 0, 255));
			_basicColors.Add(Color.FromArgb(64, 0, 0));
			_basicColors.Add(Color.FromArgb(128, 64, 0));
			_basicColors.Add(Color.FromArgb(0, 64, 0));
			_basicColors.Add(Color.FromArgb(0, 64, 64));
			_basicColors.Add(Color.FromArgb(0, 0, 128));
			_basicColors.Add(Color.FromArgb(0, 0, 64));
			_basicColors.Add(Color.FromArgb(64, 0, 64));
			_basicColors.Add(Color.FromArgb(64, 0, 128));
			_basicColors.Add(Color.FromArgb(0, 0, 0));
			_basicColors.Add(Color.FromArgb(128, 128, 0));
			_basicColors.Add(Color.FromArgb(128, 128, 64));
			_basicColors.Add(Color.FromArgb(128, 128, 128));
			_basicColors.Add(Color.FromArgb(64, 128, 128));
			_basicColors.Add(Color.FromArgb(192, 192, 192));
			_basicColors.Add(Color.FromArgb(64, 0, 64));
			_basicColors.Add(Color.FromArgb(255, 255, 255));
		}

		public ColorEditor() : base("$editor.color", PropertyEditorType.Modal)
		{
		}

		/// <summary>
		/// Puts red in the lowest byte, green in the next and blue in the third, which is the form
		/// the dialog's CustomColors array holds. Alpha is dropped. For R=255, G=128, B=0: 255 |
		/// 128&lt;&lt;8 = 255 + 32768 = 33023.
		/// </summary>
		public static int colorToInt(Color clr)
		{
			int color = 0;
			color |= clr.R;
			color |= clr.G << 8;
			color |= clr.B << 16;
			return color;
		}
		
		public System.String EditValue(System.String sValue)
		{
			System.String value = sValue;	// unmodified, so SHELL will know that nothing's changed 
			ColorDialog colorDialog = new ColorDialog();
			colorDialog.CustomColors = predefinedCustomColors;
			// With a null input the dialog opens at its default color.
			if (sValue != null)
			{
				Color col = ColorUtils.getColorFromString(sValue);
				// A string that parses to an empty color presets black. Otherwise the parsed color
				// is preselected.
				if (col.IsEmpty) 
				{
					// if no color get, simply presets an empty value
					colorDialog.Color = Color.Black;
				}
				else
				{
					// if not already one of the default colors, add and update the "user" custom color palette
					if (!_basicColors.Contains(col)) 
					{
						// insert in custom colors - if not contained
						ArrayList preInst = new ArrayList(colorDialog.CustomColors);
						// The packed value goes to the front only if the palette lacks it, so
						// reopening with the same color adds no duplicate. It is kept only if the
						// user presses OK, because the static palette is copied back only then.
						int newcol = colorToInt(col);
						if (!preInst.Contains(newcol)) 
						{
							preInst.Insert(0, newcol);
							colorDialog.CustomColors = (int[])preInst.ToArray(typeof(int));
						}
					}
					colorDialog.Color = col;
				}
			}
		
			// Blocks until the dialog closes. Any result other than OK returns sValue as given.
			DialogResult single = colorDialog.ShowDialog();
			if (single == DialogResult.OK)
			{
				value = ColorUtils.getColorString(colorDialog.Color);
				// to hold memory of new custom palette colors
				predefinedCustomColors = colorDialog.CustomColors;
			}
		
			return value;
		}
	}
}
