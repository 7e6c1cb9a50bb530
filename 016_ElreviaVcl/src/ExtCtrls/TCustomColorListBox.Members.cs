namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>The handler that may change the colours a colour list box offers.</summary>
    public delegate void TLBGetColorsEvent(TCustomColorListBox Sender, Elrevia.Vcl.Classes.TStrings Items);

    public partial class TCustomColorListBox
    {
        /// <summary>The class reference's instance (TColorListBox's parent class).</summary>
        public static TCustomColorListBoxMeta cqw;

        /// <summary>The colour of the item at Index (each item holds its colour as its object).</summary>
        internal Elrevia.Vcl.Graphics.TColor getColor(int Index)
        {
            return (Elrevia.Vcl.Graphics.TColor)Items.get_Objects(Index);
        }

        /// <summary>
        /// Fills the list as the colour box does: the custom entry first, then the Graphics unit's
        /// colours of the groups the style asks for, then OnGetColors (cbCustomColors); the
        /// selected colour is selected again. Without a window it waits for CreateWnd.
        /// </summary>
        protected internal virtual void PopulateList()
        {
            if (!HandleAllocated())
            {
                fNeedToPopulate = true;
                return;
            }
            Items.BeginUpdate();
            try
            {
                Items.Clear();
                if ((fStyle & TColorBoxStyle.cbCustomColor) != 0)
                    Items.AddObject(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), Elrevia.Vcl.Consts.Unit.SColorBoxCustomCaption), Elrevia.Vcl.Graphics.TColor.clBlack);
                Elrevia.Vcl.Graphics.Unit.GetColorValues(delegate(string S)
                {
                    if ((fStyle & TCustomColorBox.Group(Elrevia.Vcl.Graphics.Unit.StringToColor(S))) != 0)
                        AddColor(S);
                });
                if ((fStyle & TColorBoxStyle.cbCustomColors) != 0 && fOnGetColors != null)
                    fOnGetColors(this, Items);
            }
            finally
            {
                Items.EndUpdate();
            }
            fNeedToPopulate = false;
            Selected = fSelectedColor;
        }

        /// <summary>The custom entry's colour chosen in the colour dialog; false when it is cancelled.</summary>
        protected internal virtual bool PickCustomColor()
        {
            Elrevia.Vcl.Dialogs.TColorDialog Dialog = new Elrevia.Vcl.Dialogs.TColorDialog(this);
            try
            {
                Dialog.Color = getColor(0);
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

    public partial class TColorListBox
    {
        public partial class md
        {
            public static md cra;
        }
    }

    public partial class TColorBox
    {
        public partial class ly
        {
            /// <summary>The class reference's one instance, made by its static constructor.</summary>
            public static ly cqv;
        }
    }
}
