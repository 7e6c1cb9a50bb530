using System;
using System.ComponentModel;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Types;

// Moved from the flat ActnBand.cs (which stays out) into the ActnMenus unit's namespace, the
// only copy of the add/remove item of a customize popup.
namespace Elrevia.Vcl.ActnMenus
{
	public partial class TCustomAddRemoveItem : TCustomMenuItem
	{
		/// <summary>
		/// Looks through the root bar's client items for the first one with the same action. The
		/// result is false when the list is empty or no item matches.
		/// </summary>
		protected internal bool IsActionVisible()
		{
			bool result = false;
			int i = 0;
			TActionClients items = Menu.RootMenu.ParentControl.ActionBar.ActionClient.Items;
			int stop = items.Count - 1;
			i = 0;
			if (i <= stop)
			{
				stop++;
				do {
					if (Object.Equals(items[i].Action,ActionClient.Action))
					{
						result = items[i].Visible;
						break;
					}
					i++;
				} while (i < stop);
			}
			return result;
		}

		protected override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button,Shift,X,Y);
			Invalidate();
		}

		protected override void SetEnabled(bool Value)
		{
			// The value is ignored, so the item always stays enabled.
			base.SetEnabled(true);
		}

		public override void CalcBounds()
		{
			base.CalcBounds();
			// The width grows by 18, and the glyph and text move 18 to the right to make room in
			// front of them.
			Width = Width + 18;
			GlyphPos = Elrevia.Vcl.Types.Unit.Point(GlyphPos.X + 18, GlyphPos.Y);
			TRect r = TextBounds;
			Elrevia.Vcl.Types.Unit.OffsetRect(ref r,18,0);
			TextBounds = r;
		}

		public TCustomAddRemoveItem(Component AOwner) : base(AOwner)
		{
		}
	}


	public partial class TCustomAddRemoveItem
	{
		/// <summary>The add/remove item's class reference (a style's GetAddRemoveItemClass).</summary>
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class bp : TCustomActionControl.aw
		{
			public static readonly bp Instance = new bp();
			public bp() { FInstanceTypeHandle = typeof(TCustomAddRemoveItem).TypeHandle; }
			public override object Create(Component AOwner) => new TCustomAddRemoveItem(AOwner);
		}
	}
}
