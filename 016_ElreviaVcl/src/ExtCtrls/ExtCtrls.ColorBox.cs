/*
 * A colour-picking combo box that draws a colour swatch and a name for each item and keeps the
 * chosen colour as the item's object. The selected colour is kept in a field, so it can be read
 * and written before the window handle exists; once the handle exists, the list's item index
 * drives it. With the custom-colour style, item 0 is a slot whose object is replaced by colours
 * not otherwise listed. The CloseUp, KeyDown and Select overrides share a flag, so only a choice
 * made by closing the drop-down opens the custom picker. A nested class builds new instances for a
 * given owner.
 */
namespace Elrevia.Vcl.ExtCtrls
{
	using System;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.ExtCtrls;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Menus;
	using Elrevia.Vcl.Printers;
	using Elrevia.Vcl.StdCtrls;
	using Elrevia.Vcl.Types;
	using Elrevia.Vcl.Windows;
	using System.Runtime.InteropServices;

	/// <summary>
	///   Unit Elrevia.Vcl.ExtCtrls
	/// </summary>
	public partial class TCustomColorBox : TCustomComboBox
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class lq : lr
		{
			/// <summary>
			/// Stores a single instance in cqn and forces TCustomColorBox's static constructor to
			/// run before any use.
			/// </summary>
			static lq()
			{
				cqn = new TCustomColorBox.lq();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomColorBox).TypeHandle);
			}

			public lq()
			{
				// Records the created type and links to the parent class's descriptor held in
				// TCustomComboBox.lr.cqo.
				FInstanceTypeHandle = typeof(TCustomColorBox).TypeHandle;
				FClassParent = TCustomComboBox.lr.cqo;
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TCustomColorBox(AOwner);
			}
		}

		/// <summary>
		/// Forces Unit's class constructor to run first.
		/// </summary>
		static TCustomColorBox()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		private static void DeleteRange(TCustomColorBox box, int first, int last)
		{
			// Deletes from last down to first inclusive, so lower indices stay valid while
			// deleting; with first=2 and last=4, stop becomes 1 and items 4, 3 and 2 are removed.
			// Nothing happens when first > last.
			int index = last;
			int stop = first;
			if (stop <= index)
			{
				stop--;
				while (true)
				{
					box.Items.Delete(index);
					index--;
					if (index == stop)
						break;
				}
			}
		}

		private static void DeleteColor(TCustomColorBox box, TColor color)
		{
			int index = box.d(color);
			// An index of -1 leaves the list unchanged.
			if (index != -1)
				box.Items.Delete(index);
		}

		internal string GetColorName(int index)
		{
			return Items.get_Strings(index);
		}

		internal TColor GetSelected()
		{
			// Before the handle exists, the stored colour is returned; with a handle and no item
			// selected, the value -16777216 is returned.
			if (HandleAllocated())
				if (ItemIndex != -1)
					return this[ItemIndex];
				else
					return (TColor)(-16777216);
			else
				return azb;
		}

		internal void SetSelected(TColor color)
		{
			if (HandleAllocated())
			{
				int index = d(color);
				// An unmatched colour goes into the custom slot (item 0), but only with
				// cbCustomColor set and when it isn't the value -16777216.
				if (index == -1 && (Style & TColorBoxStyle.cbCustomColor) != 0 && color != (TColor)(-16777216))
				{
					Items.set_Objects(0, color);
					index = 0;
				}
				else if ((Style & TColorBoxStyle.cbCustomColor) != 0 && index == 0)
				{
					int first = 1;
					int i;
					int last = Items.Count - 1;
					i = first;
					if (last >= i)
					{
						last++;
						while (true)
						{
							if (object.Equals(Items.get_Objects(i), color))
							{
								index = i;
								break;
							}
							i += 1;
							if (i == last)
								break;
						}
					}
				}

				// When item 0 stays selected but its object changed, only a repaint is needed to
				// show the new swatch.
				if (ItemIndex == 0 && index == 0)
					Invalidate();
				else
					ItemIndex = index;
			}

			// Stored even without a handle, so GetSelected and Loaded can return or reapply it
			// later.
			azb = color;
		}

		internal void ColorCallBack(string colorName)
		{
			int i, count;
			TColor color = Elrevia.Vcl.Graphics.Unit.StringToColor(colorName);
			int start;
			string name = null;
			// With cbPrettyNames and no entry in ColorNameMap, a leading "cl" is skipped and a
			// space is put before each later uppercase A–Z letter. For "clMoneyGreen", one space
			// is inserted between the parts built from "Money" and "Green".
			if ((Style & TColorBoxStyle.cbPrettyNames) != 0)
			{
				if (!Elrevia.Vcl.Classes.Unit.IntToIdent((int)color, ref name, Unit.ColorNameMap))
				{
					if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.Copy(colorName, 1, 2), "cl") == 0)
						start = 3;
					else
						start = 1;
					name = "";
					int first = start;
					count = colorName == null ? 0 : colorName.Length;
					i = first;
					if (count >= i)
					{
						count++;
						while (true)
						{
							char ch = colorName[i - 1];
							if (ch >= (char)0x0041u && ch <= (char)0x005au && Elrevia.Delphi.Units.System.CompareStr(name, "") != 0)
								name += " ";
							name += Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(colorName[i - 1]);
							if (i == count - 1)
								break;
							i++;
						}
					}
				}
			}
			else
				name = colorName;
			Items.AddObject(name, color);
		}

		internal void SetDefaultColorColor(TColor color)
		{
			// Repaints only when the value actually changes.
			if (color != ayz)
			{
				ayz = color;
				Invalidate();
			}
		}

		internal void SetNoneColorColor(TColor color)
		{
			if (color != aza)
			{
				aza = color;
				Invalidate();
			}
		}

		protected internal override void CloseUp()
		{
			base.CloseUp();
			// Marks that the next Select comes from closing the drop-down.
			ayy = true;
		}

		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			if (ayx)
				PopulateList();
		}

		protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
		{
			TCanvas canvas = Canvas;
			canvas.FillRect(Rect);
			TColor oldColor = canvas.Brush.Color;
			TRect swatch = Rect;
			// The swatch is a square as wide as the row is high, inset by one pixel. A row 16 high
			// at Left 0 gives a swatch from 1 to 15, and text starts at 20.
			swatch.Right = (swatch.Bottom - swatch.Top) + swatch.Left;
			Elrevia.Vcl.Windows.Unit.InflateRect(ref swatch, -1, -1);
			// The values 536870912 and 536870911 are not painted directly; DefaultColorColor and
			// NoneColorColor are used in their place.
			canvas.Brush.Color = this[Index];
			if (canvas.Brush.Color == (TColor)536870912)
				canvas.Brush.Color = DefaultColorColor;
			else if (canvas.Brush.Color == (TColor)536870911)
				canvas.Brush.Color = NoneColorColor;
			canvas.FillRect(swatch);
			// The frame uses a colour contrasting with the swatch's RGB value; the old brush is
			// restored afterwards.
			canvas.Brush.Color = Unit.ContrastTextColor((TColor)Elrevia.Vcl.Graphics.Unit.ColorToRGB(canvas.Brush.Color), State);
			canvas.FrameRect(swatch);
			canvas.Brush.Color = oldColor;
			Rect.Left = swatch.Right + 5;
			canvas.TextRect(Rect, Rect.Left, Rect.Top + (Rect.Bottom - Rect.Top - canvas.TextHeight(Items.get_Strings(Index))) / 2, Items.get_Strings(Index));
		}

		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			// Keyboard navigation clears the flag, so moving onto item 0 with the keys doesn't
			// open the picker.
			ayy = false;
			base.KeyDown(ref Key, Shift);
		}

		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			// Enter on the custom slot opens the picker. OnSelect fires only if picking succeeds,
			// and the key is cleared so it isn't handled further.
			if ((Style & TColorBoxStyle.cbCustomColor) != 0 && Key == '\r' && ItemIndex == 0)
			{
				if (PickCustomColor() && get_OnSelect() != null)
					get_OnSelect().Invoke(this);
				Key = '\0';
			}
		}

		protected internal override void Loaded()
		{
			base.Loaded();
			// Reapplies the stored colour once loading is done.
			Selected = azb;
		}

		protected internal override void Select()
		{
			if (ayy)
			{
				ayy = false;
				// A cancelled pick skips base.Select, so the selection isn't reported.
				if ((Style & TColorBoxStyle.cbCustomColor) != 0 && ItemIndex == 0 && !PickCustomColor())
				{
					return;
				}
			}

			base.Select();
		}

		protected internal void SetStyle(TColorBoxStyle AStyle)
		{
			if (AStyle != Style)
			{
				ayw = AStyle;
				// Enabled depends on whether the new style has any bit from the mask 167.
				Enabled = !((167 & (byte)Elrevia.Delphi.Units.System.ConvertSet((ulong)(byte)ayw, 1, 0, 1, 0)) == 0);
				PopulateList();
				// Selects the first item when the rebuilt list has no selection.
				if (Items.Count > 0 && ItemIndex == -1)
					ItemIndex = 0;
			}
		}

		public TCustomColorBox(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			// Owner-draw is required for DrawItem to paint the swatches.
			base.Style = TComboBoxStyle.csOwnerDrawFixed;
			ayw = TColorBoxStyle.cbStandardColors | TColorBoxStyle.cbExtendedColors | TColorBoxStyle.cbSystemColors;
			azb = (TColor)0;
			ayz = (TColor)0;
			aza = (TColor)0;
			PopulateList();
		}

		[System.ComponentModel.Browsable(false)]
		public TColorBoxStyle Style
		{
			get
			{
				return ayw;
			}

			set
			{
				SetStyle(value);
			}
		}

		[System.Runtime.CompilerServices.IndexerName("Colors")]
		[System.ComponentModel.Browsable(false)]
		public TColor this[int Index]
		{
			get
			{
				return a(Index);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public string get_ColorNames(int Index)
		{
			return GetColorName(Index);
		}

		[System.ComponentModel.Browsable(false)]
		public TColor Selected
		{
			get
			{
				return this.GetSelected();
			}

			set
			{
				this.SetSelected(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TColor DefaultColorColor
		{
			get
			{
				return ayz;
			}

			set
			{
				SetDefaultColorColor(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TColor NoneColorColor
		{
			get
			{
				return aza;
			}

			set
			{
				SetNoneColorColor(value);
			}
		}

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TGetColorsEvent get_OnGetColors()
		{
			return azc;
		}

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnGetColors(TGetColorsEvent Value)
		{
			azc = Value;
		}

		[System.ComponentModel.Browsable(false)]
		public event TGetColorsEvent OnGetColors
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetColors(value);
			}

			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnGetColors() == (object)value)
					set_OnGetColors(null);
			}
		}

	}
}
