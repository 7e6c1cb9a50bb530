/*
 * Defines two menu components built on TMenu: a popup menu shown at a given point, and a main menu
 * that can merge another main menu's items and take part in OLE shared menus. TPopupMenu adds
 * itself to the shared PopupList when constructed and removes itself on Dispose. Popup records the
 * point, resolves bidirectional mode from the control under it, fires OnPopup, rebuilds the item
 * handle and calls TrackPopupMenu with flags looked up from alignment, track button and animation.
 * TMainMenu answers item changes by messaging ans and redrawing the bar, and a nonzero OLE handle
 * replaces its own. Nested classes @hu and @hy each create one instance of themselves and build
 * their menu type for an owner.
 */
namespace Elrevia.Vcl.Menus {
    using System;
    using Elrevia.Delphi;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public partial class TPopupMenu : TMenu {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public partial class @hu : Elrevia.Vcl.Menus.TMenu.hs {
            static @hu() {
                Elrevia.Vcl.Menus.TPopupMenu.@hu.@PopupMenuClass = new Elrevia.Vcl.Menus.TPopupMenu.@hu();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.TPopupMenu).TypeHandle);
            }
            /// <summary>
            /// Records TPopupMenu as the instance type and hs.cms as the class parent, linking this
            /// instance into the TMenu.hs chain.
            /// </summary>
            public @hu() : base() {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.Menus.TPopupMenu).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Menus.TMenu.hs.cms;
            }
            /// <summary>
            /// Builds a new TPopupMenu for the given owner, so anything holding this instance can
            /// create popup menus without naming the type.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new TPopupMenu(AOwner);
            }
        }
        /// <summary>
        /// Help context is not stored on the menu itself; both the getter and SetHelpContext read
        /// and write the root item's HelpContext.
        /// </summary>
        internal Elrevia.Vcl.Classes.THelpContext GetHelpContext() {
            return this.@Items.@HelpContext;
        }
        internal void SetHelpContext(Elrevia.Vcl.Classes.THelpContext e) {
            this.@Items.@HelpContext = e;
        }
        /// <summary>
        /// Runs only when the system locale is Middle Eastern and anv is set. It takes BiDiMode
        /// from the control at FPopupPoint, or from Application when no control is found there.
        /// Popup calls it right after SetPopupPoint, so the lookup uses the current point, not the
        /// (-1,-1) set by the constructor.
        /// </summary>
        internal void SetBiDiModeFromPopupControl() {
            if (Elrevia.Vcl.Units.SysUtils.@SysLocale.MiddleEast && this.anv) {
                Elrevia.Vcl.Controls.TControl @control = Elrevia.Vcl.Menus.Unit.FindControl(this.@FPopupPoint);
                if (@control != null) {
                    this.set_BiDiMode(@control.@BiDiMode);
                    this.anv = true;
                } else {
                    this.set_BiDiMode(Elrevia.Vcl.Forms.Unit.@Application.@BiDiMode);
                    this.anv = true;
                }
            }
        }
        /// <summary>
        /// Returns false on any non-Middle-East locale. Otherwise, when anv is set, it asks the
        /// control found at FPopupPoint, or Application if there is none. When anv is clear, it is
        /// true only when anq equals bdRightToLeft.
        /// </summary>
        protected internal Boolean UseRightToLeftAlignment() {
            Boolean @result = false;
            if (Elrevia.Vcl.Units.SysUtils.@SysLocale.MiddleEast) {
                if (this.anv) {
                    Elrevia.Vcl.Controls.TControl @control = Elrevia.Vcl.Menus.Unit.FindControl(this.@FPopupPoint);
                    if (@control != null) {
                        @result = @control.UseRightToLeftAlignment();
                    } else {
                        @result = Elrevia.Vcl.Forms.Unit.@Application.UseRightToLeftAlignment();
                    }
                } else {
                    @result = (this.anq == Elrevia.Vcl.Classes.TBiDiMode.@bdRightToLeft);
                }
            }
            return @result;
        }
        /// <summary>
        /// Invokes the OnPopup handler, if one is assigned, with the given sender. The constructor
        /// also wires this method as the root item's OnClick.
        /// </summary>
        protected internal virtual void DoPopup(Object Sender) {
            if (this.@FOnPopup != null) {
                this.@FOnPopup(Sender);
            }
        }
        protected internal void SetPopupPoint(Elrevia.Vcl.Types.TPoint APopupPoint) {
            this.@FPopupPoint = APopupPoint;
        }
        /// <summary>
        /// Starts PopupPoint at (-1,-1) until Popup supplies real coordinates. It sets ans to the
        /// Application handle and AutoPopup to true, then registers the menu in PopupList, which
        /// Dispose undoes.
        /// </summary>
        public TPopupMenu(System.ComponentModel.Component AOwner) : base(AOwner) {
            this.@FPopupPoint.@X = -1;
            this.@FPopupPoint.@Y = -1;
            this.@Items.set_OnClick(new Elrevia.Vcl.Classes.TNotifyEvent(this.DoPopup));
            this.ans = Elrevia.Vcl.Forms.Unit.@Application.@Handle;
            this.@FAutoPopup = true;
            Elrevia.Vcl.Menus.Unit.@PopupList.Add(this);
        }
        /// <summary>
        /// The Disposed_ guard makes a second Dispose do nothing. The menu leaves PopupList before
        /// base disposal, so the list never holds a menu that is being torn down.
        /// </summary>
        public override void Dispose() {
            if (!this.@Disposed_) {
                Elrevia.Vcl.Menus.Unit.@PopupList.Remove(this);
                base.Dispose();
                this.@Disposed_ = true;
            }
        }
        /// <summary>
        /// The order of these steps matters. The point is set first so the bidi lookup and
        /// UseRightToLeftAlignment find the right control. OnPopup fires before hotkeys, lines and
        /// the handle are rebuilt, so any item changes made by the handler appear in the menu that
        /// is shown.
        /// </summary>
        public virtual void Popup(Int32 X, Int32 Y) {
            this.SetPopupPoint(Elrevia.Vcl.Types.Unit.@Point(X, Y));
            this.SetBiDiModeFromPopupControl();
            this.DoPopup(this);
            this.@Items.InternalRethinkHotkeys(false);
            this.@Items.InternalRethinkLines(false);
            this.@Items.RebuildHandle();
            this.AdjustBiDiBehavior();
            // The alignment row is 1 for right-to-left and 0 otherwise, and the column is the
            // FAlignment ordinal. That value is OR-ed with the track-button entry and the
            // animation ordinal times 1024; animation ordinal 2, for example, adds 2048.
            Int32 @flags = Elrevia.Vcl.Menus.Unit.PopupAlignFlags[this.UseRightToLeftAlignment() ? 1 : 0, (Int32)((Byte)(this.@FAlignment))] | Elrevia.Vcl.Menus.Unit.TrackButtonFlags[(Int32)((Byte)(this.@FTrackButton))] | (Int32)((Byte)(this.@FMenuAnimation)) * (Int32)(1024);
            // Shows the rebuilt root handle at X, Y, passing PopupList.Window as the window
            // argument and zero for the reserved and rectangle arguments.
            Elrevia.Vcl.Windows.Unit.@TrackPopupMenu(this.@Items.@Handle, (UInt32)(@flags), X, Y, 0, Elrevia.Vcl.Menus.Unit.@PopupList.@Window, IntPtr.Zero);
        }
        /// <summary>
        /// Holds whatever component is assigned; nothing in this class sets or reads it.
        /// </summary>
        [BrowsableAttribute(false)]
        public System.ComponentModel.Component PopupComponent {
            get {
                return this.@FPopupComponent;
            }
            set {
                this.@FPopupComponent = value;
            }
        }
        [BrowsableAttribute(false)]
        public Elrevia.Vcl.Types.TPoint PopupPoint {
            get {
                return this.@FPopupPoint;
            }
        }
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((Int16)(0))]
        public Elrevia.Vcl.Menus.TPopupAlignment Alignment {
            get {
                return this.@FAlignment;
            }
            set {
                this.@FAlignment = value;
            }
        }
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((Int16)(0))]
        public Elrevia.Vcl.Menus.TMenuAutoFlag AutoHotkeys {
            get {
                return base.@AutoHotkeys;
            }
            [param:In]
            set {
                base.@AutoHotkeys = value;
            }
        }
        [DefaultValueAttribute((Int16)(0))]
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.Menus.TMenuAutoFlag AutoLineReduction {
            get {
                return base.@AutoLineReduction;
            }
            [param:In]
            set {
                base.@AutoLineReduction = value;
            }
        }
        [DefaultValueAttribute((Int16)(-1))]
        [BrowsableAttribute(true)]
        public Boolean AutoPopup {
            get {
                return this.@FAutoPopup;
            }
            set {
                this.@FAutoPopup = value;
            }
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode() {
            return base.get_BiDiMode();
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value) {
            base.set_BiDiMode(Value);
        }
        public Boolean stored_BiDiMode() {
            bool stored_BiDiMode = default(bool);
            stored_BiDiMode = base.stored_BiDiMode();
            return stored_BiDiMode;
        }
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(0)]
        public Elrevia.Vcl.Classes.THelpContext HelpContext {
            get {
                return this.GetHelpContext();
            }
            set {
                this.SetHelpContext(value);
            }
        }
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.ImgList.TCustomImageList Images {
            get {
                return base.@Images;
            }
            set {
                base.@Images = value;
            }
        }
        [DefaultValueAttribute((Int16)(0))]
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.Menus.TMenuAnimation MenuAnimation {
            get {
                return this.@FMenuAnimation;
            }
            set {
                this.@FMenuAnimation = value;
            }
        }
        [DefaultValueAttribute((Int16)(0))]
        [BrowsableAttribute(true)]
        public Boolean OwnerDraw {
            get {
                return base.@OwnerDraw;
            }
            set {
                base.@OwnerDraw = value;
            }
        }
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((Int16)(-1))]
        public Boolean ParentBiDiMode {
            get {
                return base.@ParentBiDiMode;
            }
            set {
                base.@ParentBiDiMode = value;
            }
        }
        [DefaultValueAttribute((Int16)(0))]
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.Menus.TTrackButton TrackButton {
            get {
                return this.@FTrackButton;
            }
            set {
                this.@FTrackButton = value;
            }
        }
        /// <summary>
        /// Synchronized makes each accessor lock the instance while it runs, so gets and sets of
        /// the handler from different threads run one at a time.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Menus.TMenuChangeEvent get_OnChange() {
            return base.get_OnChange();
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnChange(Elrevia.Vcl.Menus.TMenuChangeEvent Value) {
            base.set_OnChange(Value);
        }
        public event Elrevia.Vcl.Menus.TMenuChangeEvent OnChange {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnChange += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnChange -= value;
            }
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnPopup() {
            return this.@FOnPopup;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnPopup(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            this.@FOnPopup = Value;
        }
        /// <summary>
        /// Holds a single handler, not a multicast list: add replaces whatever handler was there,
        /// and remove clears the field only when the given handler is the one currently stored.
        /// </summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent OnPopup {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                this.set_OnPopup(value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                if (this.get_OnPopup() == value) {
                    this.set_OnPopup(null);
                }
            }
        }
        /// <summary>
        /// Forces the Menus Unit class constructor to run, so statics such as PopupList exist
        /// before any popup menu adds itself.
        /// </summary>
        static TPopupMenu() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
        }
    }

    public partial class TMainMenu : TMenu {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public partial class @hy : Elrevia.Vcl.Menus.TMenu.hs {
            static @hy() {
                Elrevia.Vcl.Menus.TMainMenu.@hy.@MainMenuClass = new Elrevia.Vcl.Menus.TMainMenu.@hy();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.TMainMenu).TypeHandle);
            }
            public @hy() : base() {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.Menus.TMainMenu).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Menus.TMenu.hs.cms;
            }
            /// <summary>
            /// Builds a new TMainMenu for the given owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new TMainMenu(AOwner);
            }
        }
        /// <summary>
        /// Calls MenuChanged with a null Source and no rebuild. When ans is nonzero, it then sends
        /// message 45077 to ans with zero parameters.
        /// </summary>
        internal void ItemChanged() {
            this.MenuChanged(null, null, false);
            if (this.ans != 0) {
                Elrevia.Vcl.Menus.Unit.SendMessage(this.ans, 45077, 0, 0);
            }
        }
        /// <summary>
        /// Does nothing when the value is unchanged. Otherwise it stores the value and, if ans is
        /// nonzero, sends message 45077 to ans.
        /// </summary>
        internal void SetAutoMerge(Boolean e) {
            if (this.@FAutoMerge != e) {
                this.@FAutoMerge = e;
                if (this.ans != 0) {
                    Elrevia.Vcl.Menus.Unit.SendMessage(this.ans, 45077, 0, 0);
                }
            }
        }
        /// <summary>
        /// All window work is skipped while ans is zero. UpdateImage runs first, and its result
        /// decides whether DrawMenuBar runs. A null Source also sends message 45077, and the base
        /// handler is always called last.
        /// </summary>
        protected internal override void MenuChanged(Object Sender, Elrevia.Vcl.Menus.TMenuItem Source, Boolean Rebuild) {
            if (this.ans != 0) {
                Boolean @needUpdate = this.UpdateImage();
                if (Source == null) {
                    Elrevia.Vcl.Menus.Unit.SendMessage(this.ans, 45077, 0, 0);
                }
                if (@needUpdate) {
                    Elrevia.Vcl.Windows.Unit.@DrawMenuBar(this.ans);
                }
            }
            base.MenuChanged(Sender, Source, Rebuild);
        }
        [return:Elrevia.Vcl.Windows.HMENU()]
        protected internal override UInt32 GetHandle() {
            if (this.@FOle2MenuHandle != 0) {
                return this.@FOle2MenuHandle;
            } else {
                return base.GetHandle();
            }
        }
        /// <summary>
        /// Passing null clears any merge, so Merge(null) works the same as a successful Unmerge.
        /// </summary>
        public void Merge(Elrevia.Vcl.Menus.TMainMenu Menu) {
            if (Menu != null) {
                this.@Items.SetMerged(Menu.@Items);
            } else {
                this.@Items.SetMerged(null);
            }
        }
        /// <summary>
        /// Clears the merge only when Items.ads equals the given menu's Items. Unmerging a menu
        /// that is not currently merged, or null, changes nothing.
        /// </summary>
        public void Unmerge(Elrevia.Vcl.Menus.TMainMenu Menu) {
            if (Menu != null && Object.Equals(this.@Items.ads, Menu.@Items)) {
                this.@Items.SetMerged(null);
            }
        }
        /// <summary>
        /// Every Widths entry is first set to zero; a null array gives last = -1 and the loop is
        /// skipped. With six entries, for example, index runs 0 through 5. The populator then walks
        /// Items.ads and Items through AddOle2, filling SharedMenu and the widths per group.
        /// </summary>
        public void PopulateOle2Menu([Elrevia.Vcl.Windows.HMENU()]UInt32 SharedMenu, [In]Int32[] Groups, ref Int32[] Widths) {
            Int32 @i = 0;
            Int32 @last = (Widths != null ? Widths.Length : 0) - 1;
            Int32 @index = @i;
            if (@last >= @index) {
                do {
                    Widths[@index] = 0;
                    @index++;
                } while (@index != @last + 1);
            }
            Elrevia.Vcl.Menus.TOleMenuPopulator @populator = default(Elrevia.Vcl.Menus.TOleMenuPopulator);
            @populator = new Elrevia.Vcl.Menus.TOleMenuPopulator();
            @populator.@SharedMenu = SharedMenu;
            @populator.@Groups = Groups;
            @populator.@Widths = Widths;
            @populator.@MenuRightToLeft = this.IsRightToLeft();
            Elrevia.Vcl.Menus.Unit.IterateMenus(new Elrevia.Vcl.Menus.TIterator(@populator.AddOle2), this.@Items.ads, @Items);
            // Copies the populator's Widths reference back to the caller's ref parameter, so the
            // caller sees the array the populator ends up holding.
            Widths = @populator.@Widths;
        }
        /// <summary>
        /// The builder computes the accelerators from Items, limited by Groups, and both the count
        /// and the table handle are returned through the ref parameters.
        /// </summary>
        public void GetOle2AcceleratorTable([Elrevia.Vcl.Windows.HACCEL()]ref UInt32 AccelTable, ref Int32 AccelCount, [In]params Int32[] Groups) {
            Elrevia.Vcl.Menus.TAccelTableBuilder @builder = default(Elrevia.Vcl.Menus.TAccelTableBuilder);
            @builder = new Elrevia.Vcl.Menus.TAccelTableBuilder();
            @builder.@Groups = Groups;
            @builder.CalcAccel(this.@Items);
            AccelCount = @builder.@NumAccels;
            AccelTable = @builder.@AccelHandle;
        }
        /// <summary>
        /// Stores the handle and then calls ItemChanged, so MenuChanged runs and the window behind
        /// ans is notified that GetHandle may now return something different.
        /// </summary>
        public void SetOle2MenuHandle([Elrevia.Vcl.Windows.HMENU()]UInt32 Handle) {
            this.@FOle2MenuHandle = Handle;
            this.ItemChanged();
        }
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((Int16)(0))]
        public Elrevia.Vcl.Menus.TMenuAutoFlag AutoHotkeys {
            get {
                return base.@AutoHotkeys;
            }
            [param:In]
            set {
                base.@AutoHotkeys = value;
            }
        }
        [DefaultValueAttribute((Int16)(0))]
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.Menus.TMenuAutoFlag AutoLineReduction {
            get {
                return base.@AutoLineReduction;
            }
            [param:In]
            set {
                base.@AutoLineReduction = value;
            }
        }
        /// <summary>
        /// The setter goes through SetAutoMerge, so ans is messaged only when the value actually
        /// changes.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((Int16)(0))]
        public Boolean AutoMerge {
            get {
                return this.@FAutoMerge;
            }
            set {
                this.SetAutoMerge(value);
            }
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode() {
            return base.get_BiDiMode();
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value) {
            base.set_BiDiMode(Value);
        }
        public Boolean stored_BiDiMode() {
            bool stored_BiDiMode = default(bool);
            stored_BiDiMode = base.stored_BiDiMode();
            return stored_BiDiMode;
        }
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.ImgList.TCustomImageList Images {
            get {
                return base.@Images;
            }
            set {
                base.@Images = value;
            }
        }
        [DefaultValueAttribute((Int16)(0))]
        [BrowsableAttribute(true)]
        public Boolean OwnerDraw {
            get {
                return base.@OwnerDraw;
            }
            set {
                base.@OwnerDraw = value;
            }
        }
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((Int16)(-1))]
        public Boolean ParentBiDiMode {
            get {
                return base.@ParentBiDiMode;
            }
            set {
                base.@ParentBiDiMode = value;
            }
        }
        /// <summary>
        /// Each accessor locks the instance, and the event forwards add and remove to the base
        /// OnChange event.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Menus.TMenuChangeEvent get_OnChange() {
            return base.get_OnChange();
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnChange(Elrevia.Vcl.Menus.TMenuChangeEvent Value) {
            base.set_OnChange(Value);
        }
        public event Elrevia.Vcl.Menus.TMenuChangeEvent OnChange {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnChange += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnChange -= value;
            }
        }
        /// <summary>
        /// Forces the Menus Unit class constructor to run before any TMainMenu is used.
        /// </summary>
        static TMainMenu() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
        }
        public TMainMenu(System.ComponentModel.Component AOwner) : base(AOwner) {}
    }
}
