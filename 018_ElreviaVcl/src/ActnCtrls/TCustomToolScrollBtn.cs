using System;
using System.ComponentModel;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.Types;

// Moved from the flat ActnBand.cs (which stays out) into the ActnCtrls unit's namespace, the only
// copy of a tool bar's scroll button.
namespace Elrevia.Vcl.ActnCtrls
{
	public partial class TCustomToolScrollBtn : TCustomUtilityButton
	{
		protected internal override void DrawArrows()
		{
			TPoint offset=new TPoint();
			switch (Direction)
			{
				case TScrollDirection.sdUp: case TScrollDirection.sdDown:
				{
					// The chevron sits at a fixed y of 3 and is centred horizontally from the
					// arrow size.
					offset = Elrevia.Vcl.Types.Unit.Point(Width / 2 - FArrowSize, 3);
					break;
				}

				case TScrollDirection.sdLeft: case TScrollDirection.sdRight:
				{
					offset = Elrevia.Vcl.Types.Unit.Point(Width / 2 - FArrowSize / 2, 3);
					break;
				}
			}
			if (Enabled)
			{
				Canvas.Pen.Color = ActionBar.ColorMap.FontColor;
			}
			else
			{
				Canvas.Pen.Color = ActionBar.ColorMap.DisabledFontColor;
			}
			// The chevron is drawn only when the parent toolbar has hidden items.
			if ((Parent is TCustomActionToolBar && ((TCustomActionToolBar) Parent).HiddenCount > 0))
			{
				Elrevia.Vcl.GraphUtil.Unit.DrawChevron(Canvas,Direction,offset,FArrowSize);
			}
			// The arrow direction is looked up by the button's own Align value. The arrow sits 8
			// pixels above the bottom edge.
			Elrevia.Vcl.GraphUtil.Unit.DrawArrow(Canvas,Unit.ArrowDirection[(int) (Align)],Elrevia.Vcl.Types.Unit.Point(Width / 2 - FArrowSize, Height - 8),2);
		}

		public TCustomToolScrollBtn(Component AOwner) : base(AOwner)
		{
			Hint = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SMoreButtons");
		}

		public override void CalcBounds()
		{
			// On top or bottom aligned bars only the height is fixed, at 13. Otherwise only the
			// width is fixed, at 11. Without a bar the base sizing applies.
			if (ActionBar != null)
			{
				TAlign barAlign = ActionBar.Align;
				if (barAlign == TAlign.alTop || barAlign == TAlign.alBottom)
				{
					Height = 13;
				}
				else
				{
					Width = 11;
				}
			}
			else
			{
				base.CalcBounds();
			}
		}
	}
	public partial class TCustomToolScrollBtn
	{
		/// <summary>The scroll button's class reference (a style's GetScrollBtnClass).</summary>
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class bq : TCustomActionControl.aw
		{
			public static readonly bq Instance = new bq();
			public bq() { FInstanceTypeHandle = typeof(TCustomToolScrollBtn).TypeHandle; }
			public override object Create(Component AOwner) => new TCustomToolScrollBtn(AOwner);
		}
	}

	public partial class Unit
	{
		/// <summary>A scroll button's arrow by the side its bar is aligned to (alNone ... alCustom): down for a horizontal bar, right for a vertical one.</summary>
		internal static readonly TScrollDirection[] ArrowDirection = {
			TScrollDirection.sdDown, TScrollDirection.sdDown, TScrollDirection.sdDown, TScrollDirection.sdRight,
			TScrollDirection.sdRight, TScrollDirection.sdDown, TScrollDirection.sdDown };
		/// <summary>The frame (DrawEdge's edge) of a glyph: raised, or sunken when checked; and its fill (BF_MIDDLE), none when transparent.</summary>
		internal static readonly int[] FrameStyle = { 4, 2 };
		internal static readonly int[] FillStyles = { 0x0800, 0 };
	}

	public partial class TCustomActionToolBar
	{
		/// <summary>The items to be shown whose controls the bar hides (no room for them).</summary>
		public int HiddenCount
		{
			get
			{
				int Count = 0;
				for (int I = 0; I < ItemCount(); I++)
					if (Items[I].Visible && Items[I].Control != null && !Items[I].Control.Visible) Count++;
				return Count;
			}
		}
	}
}
