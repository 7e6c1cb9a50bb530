using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>The handler that may change the colours a colour box offers.</summary>
    public delegate void TGetColorsEvent(TCustomColorBox Sender, Elrevia.Vcl.Classes.TStrings Items);

    /// <summary>
    /// The colour box's state under the names its members use, and its list: each item a colour
    /// name with the colour as its object (written from its callers).
    /// </summary>
    public partial class TCustomColorBox
    {
        internal TColorBoxStyle ayw;
        /// <summary>The list waits for the window to be filled.</summary>
        internal bool ayx;
        /// <summary>The drop-down was just closed: the next Select may open the custom colour picker.</summary>
        internal bool ayy;
        /// <summary>DefaultColorColor, NoneColorColor and the selected colour.</summary>
        internal TColor ayz;
        internal TColor aza;
        internal TColor azb;
        internal TGetColorsEvent azc;

        public partial class lq
        {
            /// <summary>The class reference's one instance, made by its static constructor.</summary>
            public static lq cqn;
        }

        /// <summary>The colour of the item at Index.</summary>
        internal TColor a(int Index)
        {
            return (TColor)Items.get_Objects(Index);
        }

        /// <summary>The first item of the colour, -1 for none.</summary>
        internal int d(TColor Color)
        {
            for (int I = 0; I < Items.Count; I++)
                if (object.Equals(Items.get_Objects(I), Color))
                    return I;
            return -1;
        }

        /// <summary>
        /// Fills the list with the colour groups the style asks for (the custom entry first, then
        /// the Graphics unit's colours in its order: standard, extended, system, and clNone and
        /// clDefault when included), lets OnGetColors change it (cbCustomColors) and selects the
        /// selected colour again. Without a window it waits for CreateWnd.
        /// </summary>
        protected internal virtual void PopulateList()
        {
            if (!HandleAllocated())
            {
                ayx = true;
                return;
            }
            Items.BeginUpdate();
            try
            {
                Items.Clear();
                if ((ayw & TColorBoxStyle.cbCustomColor) != 0)
                    Items.AddObject(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), Elrevia.Vcl.Consts.Unit.SColorBoxCustomCaption), TColor.clBlack);
                Elrevia.Vcl.Graphics.Unit.GetColorValues(delegate(string S)
                {
                    if ((ayw & Group(Elrevia.Vcl.Graphics.Unit.StringToColor(S))) != 0)
                        ColorCallBack(S);
                });
                if ((ayw & TColorBoxStyle.cbCustomColors) != 0 && azc != null)
                    azc(this, Items);
            }
            finally
            {
                Items.EndUpdate();
            }
            ayx = false;
            Selected = azb;
        }

        /// <summary>The style flag that lists a colour: its group, or clNone and clDefault's own flags.</summary>
        internal static TColorBoxStyle Group(TColor Color)
        {
            if (Color == TColor.clNone) return TColorBoxStyle.cbIncludeNone;
            if (Color == TColor.clDefault) return TColorBoxStyle.cbIncludeDefault;
            if ((int)Color < 0) return TColorBoxStyle.cbSystemColors;
            if (System.Array.IndexOf(Elrevia.Vcl.Graphics.Unit.StandardColors, Color) >= 0) return TColorBoxStyle.cbStandardColors;
            return TColorBoxStyle.cbExtendedColors;
        }

        /// <summary>
        /// Lets the user choose the custom entry's colour in the colour dialog; false when the
        /// dialog is cancelled.
        /// </summary>
        protected internal virtual bool PickCustomColor()
        {
            Elrevia.Vcl.Dialogs.TColorDialog Dialog = new Elrevia.Vcl.Dialogs.TColorDialog(this);
            try
            {
                Dialog.Color = a(0);
                if (!Dialog.Execute())
                    return false;
                Items.set_Objects(0, Dialog.Color);
                Invalidate();
                return true;
            }
            finally
            {
                Elrevia.Delphi.TObjectHelper.Free(Dialog);
            }
        }
    }
}
