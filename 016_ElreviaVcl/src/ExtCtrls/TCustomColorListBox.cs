/*
 * An owner-drawn list box of colors in which each item's string is a display name and its object
 * is the color value. The list is filled by PopulateList at construction, on a style change, and
 * after window creation when fNeedToPopulate is set; AddColor turns a color identifier into a
 * color and a name. While a window handle exists, the selection is read from and written to
 * ItemIndex; otherwise it lives in fSelectedColor, which Loaded re-applies. With cbCustomColor,
 * item 0 is a custom slot that setSelected overwrites and that Enter fills by picking a color.
 * DrawItem paints a framed swatch followed by the name.
 */
namespace Elrevia.Vcl.ExtCtrls {
    public partial class TCustomColorListBox : Elrevia.Vcl.StdCtrls.TCustomListBox {
        /// <summary>
        /// Sentinel color that getSelected returns when a handle exists but no item is selected;
        /// setSelected never stores it in the custom slot.
        /// </summary>
        const Elrevia.Vcl.Graphics.TColor NoColorSelected = (Elrevia.Vcl.Graphics.TColor)(-16777216);

        // Non-method members
        TColorBoxStyle fStyle;
        /// <summary>
        /// When set, CreateWnd refills the list once the window exists.
        /// </summary>
        bool fNeedToPopulate;
        bool fListSelected;
        Elrevia.Vcl.Graphics.TColor fDefaultColorColor;
        Elrevia.Vcl.Graphics.TColor fNoneColorColor;
        /// <summary>
        /// Cached selection, written by every setSelected call and used whenever no handle is
        /// allocated.
        /// </summary>
        Elrevia.Vcl.Graphics.TColor fSelectedColor;
        TLBGetColorsEvent fOnGetColors;

        // Property Colors
        [System.Runtime.CompilerServices.IndexerName("Colors")]
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.Graphics.TColor this[int Index] { get { return getColor(Index); } }
        // Property ColorNames
        public string get_ColorNames(int Index) { return getColorName(Index); }
        // Property Selected
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.Graphics.TColor Selected { get { return getSelected(); }
            [param: System.Runtime.InteropServices.In]
            set { setSelected(value); }
        }
        // Property DefaultColorColor
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.Graphics.TColor DefaultColorColor { get { return this.fDefaultColorColor; }
            [param: System.Runtime.InteropServices.In] set { setDefaultColorColor(value); }
        }
        // Property NoneColorColor
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.Graphics.TColor NoneColorColor { get { return this.fNoneColorColor; }
            [param: System.Runtime.InteropServices.In] set { setNoneColorColor(value); }
        }
        // Property Style
        [System.ComponentModel.Browsable(false)]
        public TColorBoxStyle Style { get { return this.fStyle; }
            set { SetStyle(value); }
        }
        // Event OnGetColors
        [System.ComponentModel.Browsable(false)]
        public event TLBGetColorsEvent OnGetColors {
            // Only one handler is held: add replaces it, and remove clears it only when given the
            // handler currently stored. Both lock on the instance.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnGetColors(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if ((object)get_OnGetColors() == (object)value) set_OnGetColors(null); }
        }

        static TCustomColorListBox() {
            // Forces Unit's static initialization to run first, so Unit members such as
            // ColorNameMap are ready before any instance is built.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        // {TCustomColorListBox.Create(AOwner: System.ComponentModel.Component)}
        public TCustomColorListBox(System.ComponentModel.Component AOwner) : base(AOwner) {
            // Owner-draw fixed style makes the base list call DrawItem for every item.
            base.Style = Elrevia.Vcl.StdCtrls.TListBoxStyle.lbOwnerDrawFixed;
            this.fStyle = TColorBoxStyle.cbStandardColors | TColorBoxStyle.cbExtendedColors | TColorBoxStyle.cbSystemColors;
            this.fSelectedColor = Elrevia.Vcl.Graphics.TColor.clBlack;
            this.fDefaultColorColor = Elrevia.Vcl.Graphics.TColor.clBlack;
            this.fNoneColorColor = Elrevia.Vcl.Graphics.TColor.clBlack;
            // The list is filled immediately from the default style of standard, extended and
            // system colors.
            PopulateList();
        }
        // procedure CreateWnd(); override;
        protected internal override void CreateWnd() {
            base.CreateWnd();
            // Items requested before the window existed are added here.
            if (this.fNeedToPopulate) PopulateList();
        }
        // procedure DrawItem(Index: Integer; Rect: TRect; State: TOwnerDrawState); override;
        protected internal override void DrawItem(int Index, Elrevia.Vcl.Types.TRect Rect, Elrevia.Vcl.Windows.TOwnerDrawState State) {
            Elrevia.Vcl.Graphics.TCanvas _canvas = Canvas;
            _canvas.FillRect(Rect);
            Elrevia.Vcl.Graphics.TColor oldColor = _canvas.Brush.Color;
            Elrevia.Vcl.Types.TRect R = Rect;
            // The swatch is one item-height wide plus 5; for Rect (0,0,100,16), R.Right = 16-0+0+5
            // = 21, and inflating by -1 gives (1,1,20,15).
            R.Right = R.Bottom - R.Top + R.Left + 5;
            Elrevia.Vcl.Windows.Unit.InflateRect(ref R, -1, -1);
            _canvas.Brush.Color = this[Index];
            // clDefault and clNone are not paintable, so the colors configured for them are used
            // instead.
            if (_canvas.Brush.Color == Elrevia.Vcl.Graphics.TColor.clDefault) _canvas.Brush.Color = DefaultColorColor;
            else if (_canvas.Brush.Color == Elrevia.Vcl.Graphics.TColor.clNone) _canvas.Brush.Color = NoneColorColor;
            _canvas.FillRect(R);
            // The frame takes the color ContrastTextColor picks for the swatch's RGB value and the
            // item state.
            _canvas.Brush.Color = Unit.ContrastTextColor((Elrevia.Vcl.Graphics.TColor)Elrevia.Vcl.Graphics.Unit.ColorToRGB(_canvas.Brush.Color), State);
            _canvas.FrameRect(R);
            // The original brush is restored so the text background matches the filled row.
            _canvas.Brush.Color = oldColor;
            Rect.Left = R.Right + 5;
            // Text starts 5 pixels right of the swatch (25 in the example above) and is centered
            // vertically by integer division: a text height of 13 in a 16-pixel row gives Top + 1.
            _canvas.TextRect(Rect, Rect.Left, Rect.Top + (Rect.Bottom - Rect.Top - _canvas.TextHeight(Items.get_Strings(Index))) / 2, Items.get_Strings(Index));
        }
        // procedure KeyDown(var Key: Word; Shift: TShiftState); override;
        protected internal override void KeyDown(ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift) {
            this.fListSelected = false;
            base.KeyDown(ref Key, Shift);
        }
        // procedure KeyPress(var Key: Char); override;
        protected internal override void KeyPress(ref char Key) {
            // The base handler runs first; with a custom slot, Enter on item 0 opens the picker
            // and fires OnClick only if a color was chosen.
            base.KeyPress(ref Key);
            if ((Style & TColorBoxStyle.cbCustomColor) != 0 && Key == '\x0D' && ItemIndex == 0) {
                if (PickCustomColor()) get_OnClick()?.Invoke(this);
                // The key is consumed whether or not a color was picked.
                Key = '\x00';
            }
        }
        // procedure Loaded(); override;
        protected internal override void Loaded() {
            base.Loaded();
            // Re-applies the cached selection now that the loaded state is in place.
            Selected = this.fSelectedColor;
        }
        // procedure SetStyle(Style: TColorBoxStyle);
        protected internal void SetStyle(TColorBoxStyle AStyle) {
            // Assigning the current style does nothing; otherwise the list is rebuilt and the
            // first item is selected if nothing is.
            if (AStyle != Style) {
                this.fStyle = AStyle;
                Enabled = (167 & (byte)Elrevia.Delphi.Units.System.ConvertSet((ulong)(byte)this.fStyle, 1, 0, 1, 0)) != 0;
                PopulateList();
                if (Items.Count > 0 && ItemIndex == -1) ItemIndex = 0;
            }
        }

        // TCustomColorListBox.setSelected(value: TColor);
        internal void setSelected([System.Runtime.InteropServices.In] Elrevia.Vcl.Graphics.TColor value) {
            // Without a handle, only the cache below is updated.
            if (HandleAllocated()) {
                int INDEX = Items.IndexOfObject((System.Object)value);
                // An unknown color goes into the custom slot, item 0, but the no-selection
                // sentinel never does.
                if (INDEX == -1 && (Style & TColorBoxStyle.cbCustomColor) != 0 && value != NoColorSelected) {
                    Items.set_Objects(0, (System.Object)value);
                    INDEX = 0;
                }
                else if ((Style & TColorBoxStyle.cbCustomColor) != 0 && INDEX == 0) {
                    // A color found in the custom slot is also searched for among the remaining
                    // items, so a matching regular entry is selected in preference to the slot.
                    for (int I = 1; I <= Items.Count - 1; I++) {
                        if (System.Object.Equals(Items.get_Objects(I), (System.Object)value)) {
                            INDEX = I;
                            break;
                        }
                    }
                }
                // Item 0 stays selected, but its stored color may just have been replaced, so it
                // is repainted.
                if (ItemIndex == 0 && INDEX == 0) Invalidate();
                else ItemIndex = INDEX;
            }
            this.fSelectedColor = value;
        }
        // TCustomColorListBox.setDefaultColorColor(value: TColor);
        internal void setDefaultColorColor([System.Runtime.InteropServices.In] Elrevia.Vcl.Graphics.TColor value) {
            if (value != this.fDefaultColorColor) {
                this.fDefaultColorColor = value;
                Invalidate();
            }
        }
        // TCustomColorListBox.setNoneColorColor(value: TColor);
        internal void setNoneColorColor([System.Runtime.InteropServices.In] Elrevia.Vcl.Graphics.TColor value) {
            if (value != this.fNoneColorColor) {
                this.fNoneColorColor = value;
                Invalidate();
            }
        }
        // Adds one color, given by its identifier, to the list
        internal void AddColor([System.Runtime.InteropServices.In] string value) {
            // StringToColor turns the identifier into the value stored as the item's object.
            Elrevia.Vcl.Graphics.TColor COLOR = Elrevia.Vcl.Graphics.Unit.StringToColor(value);
            string N = default (string);
            if ((Style & TColorBoxStyle.cbPrettyNames) != 0) {
                // A name from ColorNameMap is used when the color has one; otherwise one is built
                // from the identifier.
                if (!Elrevia.Vcl.Classes.Unit.IntToIdent((int)COLOR, ref N, Unit.ColorNameMap)) {
                    // Positions are 1-based; a leading "cl" is skipped by starting at position 3.
                    int start = (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.Copy(value, 1, 2), "cl") == 0) ? 3 : 1;
                    System.Text.StringBuilder NEWNAME = new System.Text.StringBuilder((value != null) ? value.Length : 0);
                    int length = (value != null) ? value.Length : 0;
                    for (int I = start; I <= length; I++) {
                        char ch = value[I - 1];
                        // A space is placed before every capital letter except the first, so
                        // "clMoneyGreen" becomes "Money Green".
                        if ((ch >= 'A' && ch <= 'Z') && NEWNAME.Length > 0) NEWNAME.Append(' ');
                        NEWNAME.Append(value[I - 1]);
                    }
                    N = NEWNAME.ToString();
                }
            }
            else N = value;
            Items.AddObject(N, (System.Object)COLOR);
        }
        // TCustomColorListBox.DeleteItems(First: Integer; Last: Integer);
        private static void DeleteItems([System.Runtime.InteropServices.In] TCustomColorListBox result, [System.Runtime.InteropServices.In] int first, [System.Runtime.InteropServices.In] int last) {
            // Deleting from the end backwards keeps the indices of items still to be deleted
            // valid; both bounds are included.
            for (int I = last; I >= first; I--) result.Items.Delete(I);
        }
        // TCustomColorListBox.DeleteCustomColor(Color: TColor);
        private static void DeleteCustomColor([System.Runtime.InteropServices.In] TCustomColorListBox result, [System.Runtime.InteropServices.In] Elrevia.Vcl.Graphics.TColor color) {
            System.Int32 INDEX = result.Items.IndexOfObject((System.Object)color);
            // Only the first item holding that color is removed, and nothing happens if none does.
            if (INDEX != -1) result.Items.Delete(INDEX);
        }
        // function TCustomColorListBox.getColorName(Index: Integer): string;
        internal string getColorName(int index) { return Items.get_Strings(index); }
        // function TCustomColorListBox.getSelected(): TColor;
        internal Elrevia.Vcl.Graphics.TColor getSelected() {
            // With a handle the live selection wins over the cache, and nothing selected yields
            // the sentinel.
            if (HandleAllocated()) return ((ItemIndex != -1) ? this[ItemIndex] : NoColorSelected);
            return this.fSelectedColor;
        }
        // function TCustomColorListBox.getOnGetColors(): TLBGetColorsEvent;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TLBGetColorsEvent get_OnGetColors() { return this.fOnGetColors; }
        // procedure TCustomColorListBox.setOnGetColors(Value: TLBGetColorsEvent);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetColors(TLBGetColorsEvent Value) { this.fOnGetColors = Value; }

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class TCustomColorListBoxMeta : Elrevia.Vcl.StdCtrls.TCustomListBox.ma {
            /// <summary>
            /// Binds this metaclass to TCustomColorListBox and to the list box's parent metaclass.
            /// </summary>
            public TCustomColorListBoxMeta() { FInstanceTypeHandle = typeof(TCustomColorListBox).TypeHandle; FClassParent = Elrevia.Vcl.StdCtrls.TCustomListBox.ma.cqx; }
            /// <summary>
            /// Creates a new TCustomColorListBox with the given owner.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) { return new TCustomColorListBox(AOwner); }
            /// <summary>
            /// Stores the single metaclass instance and makes sure the list box's static
            /// constructor has run.
            /// </summary>
            static TCustomColorListBoxMeta() { cqw = new TCustomColorListBoxMeta(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomColorListBox).TypeHandle); }
        }
    }
}
