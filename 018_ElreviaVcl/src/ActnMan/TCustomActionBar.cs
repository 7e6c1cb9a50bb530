using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ToolWin;

namespace Elrevia.Vcl.ActnMan
{
    /// <summary>What a bar's OnGetControlClass handler may change: the control class of an item.</summary>
    public delegate void TGetControlClassEvent(TCustomActionBar Sender, TActionClient AnItem, ref Type ControlClass);

    /// <summary>
    /// The action bar: a tool window that shows the items of its action client (a bar item of an
    /// action manager) as action controls, one per visible item, laid out along its orientation
    /// and coloured by its colour map. No file held its body (VCLActnMan.cs holds its class
    /// reference); written from its callers in the ActnMan, ActnCtrls and ActnMenus units.
    /// </summary>
    public partial class TCustomActionBar : TToolWindow
    {
        internal TActionClient FActionClient;
        internal TCustomActionBarColorMap FColorMap;
        /// <summary>The map a bar falls back to while none is set; the manager drops it before saving.</summary>
        internal TCustomActionBarColorMap FDefaultColorMap;
        internal TBarOrientation FOrientation;
        internal bool FDesignable;
        internal TGetControlClassEvent FOnGetControlClass;

        public TCustomActionBar(Component AOwner) : base(AOwner)
        {
            FOrientation = TBarOrientation.boLeftToRight;
        }

        /// <summary>
        /// The client whose items the bar shows. Setting it links the client back to the bar and
        /// makes the controls of its items anew.
        /// </summary>
        [Browsable(false)]
        public TActionClient ActionClient
        {
            get { return FActionClient; }
            set
            {
                if (FActionClient == value) return;
                if (FActionClient != null) Clear();
                FActionClient = value;
                if (value != null)
                {
                    value.fActionBar = this;
                    CreateControls();
                }
            }
        }

        /// <summary>The items of the client; null while the bar has none.</summary>
        [Browsable(false)]
        public TActionClients Items
        {
            get { return FActionClient == null ? null : FActionClient.Items; }
        }

        [Browsable(false)]
        public bool HasItems
        {
            get { return FActionClient != null && FActionClient.HasItems; }
        }

        /// <summary>
        /// The manager whose bars this one's client belongs to. Set, the bar takes the manager's
        /// bar item that names it, or a new one.
        /// </summary>
        [Browsable(false)]
        public TCustomActionManager ActionManager
        {
            get
            {
                TActionClientsCollection Owning = FActionClient == null ? null : FActionClient.OwningCollection;
                return Owning == null ? null : Owning.ActionManager;
            }
            set
            {
                if (Equals(ActionManager, value)) return;
                if (FActionClient != null) FActionClient.ActionBar = null;
                if (value == null) return;
                for (int I = 0; I < value.ActionBars.Count; I++)
                    if (Equals(value.ActionBars[I].ActionBar, this)) return;
                value.ActionBars.Add().ActionBar = this;
            }
        }

        internal int FHorzMargin = 1, FVertMargin = 1, FSpacing;
        internal bool FAllowHiding, FHorzSeparator = true, FPersistentHotKeys;
        internal TControlCreatedEvent FOnControlCreated;
        internal TNotifyEvent FOnPaint;
        internal Elrevia.Vcl.Graphics.TCanvas FCanvas;

        /// <summary>The canvas the bar paints its background on.</summary>
        [Browsable(false)]
        public Elrevia.Vcl.Graphics.TCanvas Canvas
        {
            get
            {
                if (FCanvas == null) { var C = new TControlCanvas(); C.Control = this; FCanvas = C; }
                return FCanvas;
            }
        }

        /// <summary>The space before the first item and after the last, and above and below them.</summary>
        public int HorzMargin { get { return FHorzMargin; } set { if (FHorzMargin != value) { FHorzMargin = value; Realign(); } } }
        public int VertMargin { get { return FVertMargin; } set { if (FVertMargin != value) { FVertMargin = value; Realign(); } } }
        /// <summary>The space between two items.</summary>
        public int Spacing { get { return FSpacing; } set { if (FSpacing != value) { FSpacing = value; Realign(); } } }
        public bool AllowHiding { get { return FAllowHiding; } set { FAllowHiding = value; } }
        public bool HorzSeparator { get { return FHorzSeparator; } set { if (FHorzSeparator != value) { FHorzSeparator = value; Invalidate(); } } }
        /// <summary>Whether the items' accelerator letters stay underlined.</summary>
        public bool PersistentHotKeys { get { return FPersistentHotKeys; } set { SetPersistentHotKeys(value); } }
        protected internal virtual void SetPersistentHotKeys(bool Value)
        {
            if (FPersistentHotKeys == Value) return;
            FPersistentHotKeys = Value;
            Invalidate();
        }

        /// <summary>Told of each control the bar makes for an item (it may hand another).</summary>
        public TControlCreatedEvent get_OnControlCreated() { return FOnControlCreated; }
        public void set_OnControlCreated(TControlCreatedEvent Value) { FOnControlCreated = Value; }
        public event TControlCreatedEvent OnControlCreated
        {
            add { set_OnControlCreated(value); }
            remove { if (get_OnControlCreated() == value) set_OnControlCreated(null); }
        }

        public TNotifyEvent get_OnPaint() { return FOnPaint; }
        public void set_OnPaint(TNotifyEvent Value) { FOnPaint = Value; }
        public event TNotifyEvent OnPaint
        {
            add { set_OnPaint(value); }
            remove { if (get_OnPaint() == value) set_OnPaint(null); }
        }

        /// <summary>The first item that is shown, or null.</summary>
        public TActionClientItem FindFirstVisibleItem()
        {
            return FindNextVisibleItem(null);
        }

        /// <summary>
        /// The colour map; a bar whose map is set to null takes its default one, made of the class
        /// its manager's style names (a new style's bars drop their default map for the new one).
        /// </summary>
        public TCustomActionBarColorMap ColorMap
        {
            get { return FColorMap; }
            set { SetColorMap(value); }
        }

        protected internal virtual void SetColorMap(TCustomActionBarColorMap Value)
        {
            {
                var value = Value;
                if (FColorMap == value && value != null) return;
                if (FColorMap != null) FColorMap.Remove(this);
                if (value == null) FDefaultColorMap = CreateDefaultColorMap() ?? FDefaultColorMap;
                FColorMap = value ?? FDefaultColorMap;
                if (FColorMap != null) FColorMap.Add(this);
                Invalidate();
            }
        }

        public TBarOrientation Orientation
        {
            get { return FOrientation; }
            set { SetOrientation(value); }
        }

        protected internal virtual void SetOrientation(TBarOrientation Value)
        {
            if (FOrientation == Value) return;
            FOrientation = Value;
            Realign();
        }

        /// <summary>Fills the bar with its colour map's colour (a popup fills with the menu colour).</summary>
        protected internal virtual void DrawBackground()
        {
            if (FColorMap != null) Canvas.Brush.Color = FColorMap.Color;
            Canvas.FillRect(ClientRect);
        }

        /// <summary>Where an item's control goes: AlignRect is the room left for it (the main menu bar keeps its MDI buttons clear).</summary>
        protected virtual void CustomAlignPosition(TControl Control, ref int NewLeft, ref int NewTop, ref int NewWidth, ref int NewHeight,
            ref Elrevia.Vcl.Types.TRect AlignRect, TAlignInfo AlignInfo)
        {
        }

        /// <summary>Whether the bar takes part in the designer (the manager's designer is told of it).</summary>
        [Browsable(false)]
        public bool Designable
        {
            get { return FDesignable; }
            set { FDesignable = value; }
        }

        public TGetControlClassEvent get_OnGetControlClass() { return FOnGetControlClass; }
        public void set_OnGetControlClass(TGetControlClassEvent Value) { FOnGetControlClass = Value; }
        public event TGetControlClassEvent OnGetControlClass
        {
            add { set_OnGetControlClass(value); }
            remove { if (get_OnGetControlClass() == value) set_OnGetControlClass(null); }
        }

        /// <summary>The style of the bar's manager (a menu bar's popups take their root menu's).</summary>
        public virtual TActionBarStyle Style()
        {
            return ActionManager == null ? null : ActionManager.Style;
        }

        /// <summary>The style, when it is a registered style (RegisterActnBarStyle).</summary>
        internal Elrevia.Vcl.ActnMenus.TActionBarStyleEx StyleEx
        {
            get { return Style() as Elrevia.Vcl.ActnMenus.TActionBarStyleEx; }
        }

        /// <summary>A colour map of the class the style names, owned by the bar; null without a style.</summary>
        internal TCustomActionBarColorMap CreateDefaultColorMap()
        {
            if (StyleEx == null) return null;
            TCustomActionBarColorMap.bd MapClass = StyleEx.GetColorMapClass(this);
            if (FDefaultColorMap != null && FDefaultColorMap.GetType() == MapClass.InstanceType()) return FDefaultColorMap;
            if (FDefaultColorMap != null) FDefaultColorMap.Dispose();
            return (TCustomActionBarColorMap)MapClass.__n44d8890f883820620ec58307(this);
        }

        /// <summary>
        /// The control class of an item: the one the manager's style names for it, else an action
        /// control; the handler may pick another.
        /// </summary>
        protected internal virtual Type GetControlClass(TActionClient AnItem)
        {
            Type Result = typeof(TCustomActionControl);
            if (StyleEx != null && AnItem is TActionClientItem)
                Result = StyleEx.GetControlClass(this, (TActionClientItem)AnItem).InstanceType();
            if (FOnGetControlClass != null) FOnGetControlClass(this, AnItem, ref Result);
            return Result;
        }

        /// <summary>Makes the control of one item, on this bar, and links the two.</summary>
        public virtual TCustomActionControl CreateControl(TActionClientItem AnItem)
        {
            TCustomActionControl Result = (TCustomActionControl)Activator.CreateInstance(GetControlClass(AnItem), new object[] { this });
            AnItem.fControl = Result;
            Result.ActionClient = AnItem;
            Result.Parent = this;
            Result.Visible = AnItem.Visible;
            if (FOnControlCreated != null) FOnControlCreated(this, ref Result);
            return Result;
        }

        /// <summary>Makes the controls of all the client's items, in their order.</summary>
        protected internal virtual void CreateControls()
        {
            if (!HasItems) return;
            DisableAlign();
            try
            {
                for (int I = 0; I < Items.Count; I++)
                    if (Items[I].Control == null)
                        CreateControl(Items[I]);
            }
            finally
            {
                EnableAlign();
            }
        }

        /// <summary>Frees the controls of the client's items; the items stay.</summary>
        public virtual void Clear()
        {
            if (!HasItems) return;
            for (int I = Items.Count - 1; I >= 0; I--)
            {
                TCustomActionControl Control = Items[I].fControl;
                Items[I].fControl = null;
                if (Control != null) Control.Dispose();
            }
        }

        /// <summary>Frees the controls and makes them again, as a new style asks.</summary>
        public virtual void RecreateControls()
        {
            DisableAlign();
            try
            {
                Clear();
                CreateControls();
            }
            finally
            {
                EnableAlign();
            }
        }

        /// <summary>
        /// Lays the controls of the shown items out in a row (or a column, by the orientation),
        /// each at its own size, from the margins (the far ones for right-to-left and
        /// bottom-to-top), Spacing apart.
        /// </summary>
        protected override void AlignControls(TControl AControl, ref Elrevia.Vcl.Types.TRect Rect)
        {
            bool Vertical = FOrientation == TBarOrientation.boTopToBottom || FOrientation == TBarOrientation.boBottomToTop;
            bool Reversed = FOrientation == TBarOrientation.boRightToLeft || FOrientation == TBarOrientation.boBottomToTop;
            int Pos = Vertical ? VertMargin : HorzMargin;
            for (TActionClientItem Item = FindFirstVisibleItem(); Item != null; Item = FindNextVisibleItem(Item))
            {
                TControl Control = Item.Control;
                int Size = Vertical ? Control.Height : Control.Width;
                int At = Reversed ? (Vertical ? ClientHeight : ClientWidth) - Pos - Size : Pos;
                int Left = Vertical ? HorzMargin : At, Top = Vertical ? At : VertMargin, Width = Control.Width, Height = Control.Height;
                CustomAlignPosition(Control, ref Left, ref Top, ref Width, ref Height, ref Rect, default(TAlignInfo));
                Control.SetBounds(Left, Top, Width, Height);
                Pos += Size + Spacing;
            }
        }

        /// <summary>A bar item's AutoSize changed: the bar is laid out again.</summary>
        protected internal virtual void AutoSizingChanged()
        {
            Realign();
        }

        /// <summary>The next item after AClient that is shown, or null at the end.</summary>
        public TActionClientItem FindNextVisibleItem(TActionClientItem AClient)
        {
            if (!HasItems) return null;
            for (int I = AClient == null ? 0 : AClient.Index + 1; I < Items.Count; I++)
                if (Items[I].Visible && Items[I].Control != null && Items[I].Control.Visible)
                    return Items[I];
            return null;
        }

        /// <summary>The item before AClient that is shown, or null at the start.</summary>
        public TActionClientItem FindPreviousVisibleItem(TActionClientItem AClient)
        {
            if (!HasItems) return null;
            for (int I = AClient == null ? Items.Count - 1 : AClient.Index - 1; I >= 0; I--)
                if (Items[I].Visible && Items[I].Control != null && Items[I].Control.Visible)
                    return Items[I];
            return null;
        }

        /// <summary>TControl.Resize and RequestAlign for the manager's items, which are no controls.</summary>
        internal void DoResize() { Resize(); }
        internal void DoRequestAlign() { RequestAlign(); }
    }
}
