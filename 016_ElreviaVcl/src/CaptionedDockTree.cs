/*
 * Extends the dock tree with caption support. GetDockCaptionDrawer names the class used for
 * drawing, and GetParentFormState builds the caption text, focus flag, icon and gradient colours
 * for a docked control, with the colours depending only on that focus flag.
 */
using System;

namespace Elrevia.Vcl
{
    // TDockCaptionDrawer: moved to CaptionedDockTree/TDockCaptionDrawer.cs (the per-unit class).

    // TCaptionedDockTree

    public class TCaptionedDockTree : TDockTree
    {
        public TCaptionedDockTree(TWinControl DockSite) : base(DockSite)
        {
        }

        public TCaptionedDockTree(TWinControl DockSite,
            TDockCaptionOrientation ADockCaptionOrientation) : base(DockSite)
        {
        }

        /// <summary>
        /// Returns a type rather than an instance, so subclasses can override it to substitute
        /// another drawer class.
        /// </summary>
        public virtual Type GetDockCaptionDrawer()
        {
            return typeof(TDockCaptionDrawer);
        }

        public virtual TParentFormState GetParentFormState(TControl Control)
        {
            TParentFormState Result = default(TParentFormState);
            // Only forms give a caption and focus. Any other control, including null, gets an
            // empty caption, no focus and no icon.
            if (Control is TCustomForm)
            {
                Result.Caption = (Control as TCustomForm).Caption;
                var ActiveControl = Elrevia.Vcl.Units.Forms.Screen.ActiveControl;
                // Focus counts only when the screen's active control has focus and lies inside
                // this form. A null active control short-circuits this to false.
                Result.Focused = ActiveControl != null && ActiveControl.Focused() &&
                    (Control as TWinControl).ContainsControl(ActiveControl);
                if (Control is TForm)
                    Result.Icon = (Control as TForm).Icon;
                else
                    Result.Icon = null;
            }
            else
            {
                Result.Caption = "";
                Result.Focused = false;
                Result.Icon = null;
            }

            // Focused captions fade from the active border colour to a highlight of it at 22.
            // Unfocused captions fade between button-face highlights at 5 and 15.
            if (Result.Focused)
            {
                Result.StartColor = Elrevia.Vcl.Units.Graphics.clActiveBorder;
                Result.EndColor = Elrevia.Vcl.Units.GraphUtil.GetHighLightColor(Elrevia.Vcl.Units.Graphics.clActiveBorder, 22);
                Result.FontColor = Elrevia.Vcl.Units.Graphics.clBtnText;
            }
            else
            {
                Result.StartColor = Elrevia.Vcl.Units.GraphUtil.GetHighLightColor(Elrevia.Vcl.Units.Graphics.clBtnFace, 5);
                Result.EndColor = Elrevia.Vcl.Units.GraphUtil.GetHighLightColor(Elrevia.Vcl.Units.Graphics.clBtnFace, 15);
                Result.FontColor = Elrevia.Vcl.Units.Graphics.clBtnText;
            }
            return Result;
        }
    }
}
