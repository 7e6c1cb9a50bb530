/*
 * A drop-down button in the standard style: its frame is split into a main part and a 9-pixel
 * arrow strip, each drawn as a separate bevel by DrawButtonFrame, and its popup menus come from
 * the class GetPopupClass returns.
 */
namespace Elrevia.Vcl.StdActnMenus {
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

public partial class TStandardDropDownButton : TCustomDropDownButton
{
    protected internal override void DrawFrame (TRect ARect, Boolean Down)
    {
        // The rightmost 9 pixels are kept for the arrow. A rect spanning 0..40 gives a main part
        // of 0..31 and an arrow part of 31..40. The main part looks pressed only while the pointer
        // is not over the arrow.
        ARect.Right -= 9;
        DrawButtonFrame (this, ARect, Down && !this.MouseOverDropDown ());
        ARect.Left   = ARect.Right;
        ARect.Right += 9;
        // The arrow part also looks pressed while its menu is open.
        DrawButtonFrame (this, ARect, Down || DroppedDown);
    }

    protected internal override TCustomActionPopupMenu.TPopupMenuClass GetPopupClass ()
    {
        return TStandardMenuPopup.cm.lx;
    }

    public TStandardDropDownButton (System.ComponentModel.Component AOwner) : base (AOwner)
    {
    }

    static private void DrawButtonFrame (
        [In] TStandardDropDownButton Self,
        TRect ARect,
        Boolean Down)
    {
        // Index 0 holds a lighter tint and index 1 a darker shade of the control colour. Down
        // swaps which one paints the top-left and which the bottom-right, so the bevel looks
        // raised or sunk. Nothing is drawn when the control is disabled, or when it is flat and
        // idle.
        var Colors = new TColor[2];
        if (Self.Enabled && ((Self.FState == TButtonState.bsDown) || !Self.Flat || Self.MouseInControl || Self.IsChecked ()))
        {
            Colors[0] = Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor (Self.Color, 19);
            Colors[1] = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor (Self.Color, -50);

            Self.Canvas.Pen.Color = Colors[Down ? 1 : 0];
            Self.Canvas.MoveTo (ARect.Right - (Down ? 0 : 1), ARect.Top);
            Self.Canvas.LineTo (ARect.Left, ARect.Top);
            Self.Canvas.LineTo (ARect.Left, ARect.Bottom - (Down ? 0 : 1));

            Self.Canvas.Pen.Color = Colors[!Down ? 1 : 0];
            Self.Canvas.MoveTo (ARect.Right - 1, ARect.Top - (Down ? 1 : 0));
            Self.Canvas.LineTo (ARect.Right - 1, ARect.Bottom - 1);
            Self.Canvas.LineTo (ARect.Left + (Down ? 1 : 0), ARect.Bottom - 1);
        }
    }
}

} // namespace Elrevia.Vcl.StdActnMenus
