/*
 * Implements a tool bar of action controls that can be dragged out to float or docked back. A dock
 * drag begins with DoStartDock, which installs a TToolDockObject that lives in FDragObject until
 * DoEndDock frees it. Dock switches the drag mode and the action client's AutoSize depending on
 * whether the bar ended up floating. When the bar is docked, its width comes from CalcDockedWidth.
 * GetSiteInfo limits which controls may dock onto the bar.
 */
namespace Elrevia.Vcl {
    using System.Windows.Forms;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnCtrls")]
    public partial class TCustomActionDockBar : TCustomActionBar {
        
        /// <summary>
        /// Set only between DoStartDock and DoEndDock; it is freed and nulled when the dock drag
        /// ends.
        /// </summary>
        internal TDragDockObject FDragObject;
        
        protected internal override void DoEndDock(object Target, int X, int Y) {
            base.DoEndDock(Target, X, Y);
            // Freed after the base handler has run, then cleared so no stale reference remains.
            FDragObject.Free();
            FDragObject = null;
        }
        
        protected internal override void DoStartDock(ref TDragObject DragObject) {
            base.DoStartDock(ref DragObject);
            // Replaces whatever the base set, and hands the new object back to the caller through
            // the ref parameter.
            FDragObject = new TToolDockObject(this);
            DragObject = FDragObject;
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TWinControl.__n5ba6374a88a2a02f3be7817a))]
        protected internal override TWinControl.__n5ba6374a88a2a02f3be7817a GetFloatingDockSiteClass() {
            return TXToolDockForm.w.fc;
        }
        
        protected internal override void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock) {
            base.GetSiteInfo(Client, ref InfluenceRect, MousePos, ref CanDock);
            // The base result is only narrowed, never widened: a client that is neither an action
            // control nor a speed button gets CanDock false.
            CanDock = (CanDock && ((Client is TCustomActionControl) || (Client is TSpeedButton)));
        }
        
        protected internal override void Loaded() {
            // Runs before base.Loaded so every child that was streamed in is already marked as
            // hosted by this bar.
            for (int I = 0; (I <= (ControlCount - 1)); I++) {
                this.get_Controls(I).HostDockSite = this;
            }
            base.Loaded();
        }
        
        public TCustomActionDockBar(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            Align = TAlign.alNone;
            DragKind = TDragKind.dkDock;
        }
        
        /// <summary>
        /// Spacing is added after every visible item, including the last. Example: HorzMargin 2,
        /// Spacing 1, visible widths 20 and 30 give 4+21+31 = 56. With no visible items the result
        /// is only 2*HorzMargin.
        /// </summary>
        public virtual int CalcDockedWidth() {
            int Result = (HorzMargin * 2);
            TActionClientItem Item = FindFirstVisibleItem();
            if ((Item != null)) {
                do  {
                    Result = (Result + Item.Control.Width);
                    Result = (Result + Spacing);
                    Item = FindNextVisibleItem(Item);
                }
                while ((Item != null));
            }
            return Result;
        }
        
        public override void Dock(TWinControl NewDockSite, TRect ARect) {
            base.Dock(NewDockSite, ARect);
            // A floating bar auto-sizes and uses manual dragging; a docked bar drags automatically
            // and takes a computed width.
            if (Floating) {
                if ((ActionClient != null)) {
                    (ActionClient as TActionBarItem).AutoSize = true;
                }
                DragMode = TDragMode.dmManual;
            }
            else {
                DragMode = TDragMode.dmAutomatic;
                if ((ActionClient != null)) {
                    (ActionClient as TActionBarItem).AutoSize = false;
                }
                int NewWidth = CalcDockedWidth();
                // The width is left unchanged when no visible item added anything beyond the
                // margins.
                if ((NewWidth != (HorzMargin * 2))) {
                    Width = NewWidth;
                }
                Height = 0;
            }
        }
        /// <summary>
        /// Forces the ActnCtrls unit's class constructor to run before this type is used.
        /// </summary>
        static TCustomActionDockBar() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnCtrls).TypeHandle);
        }
    }
}
