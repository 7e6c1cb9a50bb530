/*
 * Holds the header control's state, its constructor and disposal, section mirroring for
 * right-to-left layout, and its published properties and events. The constructor creates the
 * section collection, the canvas used for owner drawing, and the image-list change link; Dispose
 * frees them together with any saved section stream. Each event stores a single handler: adding
 * one replaces any existing handler, and removing clears it only when given that same delegate.
 * The accessors are synchronized on the instance.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
//--------------------------------------------------------------------------------------------------
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;
using System.ComponentModel;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.ImgList;

namespace Elrevia.Vcl.ComCtrls {
    public partial class TCustomHeaderControl : Elrevia.Vcl.Controls.TWinControl {
	/// <summary>
	/// These flags become window styles in CreateParams; their setters recreate the window when the
	/// value changes.
	/// </summary>
	internal bool FDragReorder, FFullDrag, FHotTrack;
	internal TCustomDrawSectionEvent FOnDrawSection;
	internal TCustomSectionNotifyEvent FOnSectionClick, FOnSectionResize;
	internal TNotifyEvent FOnSectionEndDrag;
	internal TSectionDragEvent FOnSectionDrag;
	internal TCustomSectionTrackEvent FOnSectionTrack;
	internal TCustomHCCreateSectionClassEvent FOnCreateSectionClass;
	/// <summary>
	/// The section being tracked. It is set on track begin and move and cleared on track end;
	/// FDragWidth and FDragPos hold its starting width and cursor point for WndProc.
	/// </summary>
	internal THeaderSection FDragSection;
	/// <summary>
	/// FOriginalItem and FHotItem are display orders recorded in HDN_ENDDRAG and used by
	/// DoSectionEndDrag.
	/// </summary>
	internal int FDragWidth, FOriginalItem, FHotItem;
	/// <summary>
	/// True from an accepted HDN_ENDDRAG until NM_RELEASEDCAPTURE ends the drag.
	/// </summary>
	internal bool FSectionDragged;
	/// <summary>
	/// Bound to the DC of each draw message only for the duration of CNDrawItem.
	/// </summary>
	internal Graphics.TCanvas FCanvas;
	internal ImgList.TCustomImageList FImages;
	/// <summary>
	/// Holds serialized sections between DestroyWnd and the next CreateWnd; null when nothing is
	/// pending.
	/// </summary>
	internal Classes.TMemoryStream SectionsStream;
	internal bool SectionsChanged, UpdatingOrder;
	internal THeaderSections FSections;
	internal THeaderStyle FStyle;
	/// <summary>
	/// Forwards changes of the assigned image list to ImageListChange.
	/// </summary>
	internal ImgList.TChangeLink FImagesChangeLink;
	internal TPoint FDragPos;
        public TCustomHeaderControl(Component AOwner)
            : base(AOwner) {
            // Clears every control style flag and starts the control as a top-aligned strip 17
            // pixels high.
            ControlStyle = 0;
            Align = Controls.TAlign.alTop;
            Height = 17;
            // The collection is created through the virtual CreateSections, before the canvas and
            // change link.
            FSections = CreateSections();
            FCanvas = new Controls.TControlCanvas();
            ((Controls.TControlCanvas)FCanvas).Control = this;
            FImagesChangeLink = new ImgList.TChangeLink();
            FImagesChangeLink.set_OnChange(ImageListChange);
            FFullDrag = true;
            FDragReorder = false;
            FSectionDragged = false;
            UpdatingOrder = false;
            SectionsStream = null;
        }

        public override void Dispose() {
            // Disposed_ keeps the frees from running twice. The canvas, sections, change link and
            // any saved stream are released before the base class disposes.
            if(!Disposed_) {
                FCanvas.Free();
                FSections.Free();
                FImagesChangeLink.Free();
                if(SectionsStream != null)
                    SectionsStream.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        [Browsable(false)]
        public Graphics.TCanvas Canvas { get { return FCanvas; } }

        /// <summary>
        /// Mirrors the section order, but only with a handle and at least one section. Items are
        /// copied into a temporary collection, assigned back in reverse order, and then the first
        /// and last widths are adjusted.
        /// </summary>
        public override void FlipChildren(bool AllLevels) {
            int Cnt;
            if(HandleAllocated() && (Sections.Count > 0)) {
                // DifWidth is the client width minus every width except the last. Example: client
                // 300 and widths 50,80,100 give 170, so the result is 170,80,50.
                int DifWidth = ClientWidth;
                int First = Sections[0].Width;
                for(Cnt = 0; Cnt <= Sections.Count - 2; Cnt++)
                    DifWidth -= Sections[Cnt].Width;
                THeaderSections Tmp = new THeaderSections(this);
                try {
                    for(Cnt = 0; Cnt <= Sections.Count - 1; Cnt++) {
                        THeaderSection hs = Tmp.Add();
                        hs.Assign(Sections[Cnt]);
                    }
                    for(Cnt = 0; Cnt <= Sections.Count - 1; Cnt++)
                        Sections[Cnt].Assign(Tmp[Sections.Count - Cnt - 1]);
                } finally {
                    Tmp.Free();
                }
                // With a single section, the width swap is skipped and the section keeps its own
                // width.
                if(Sections.Count > 1) {
                    Sections[Sections.Count - 1].Width = First;
                    Sections[0].Width = DifWidth;
                }
                UpdateSections();
            }
        }

        #region properties
        /// <summary>
        /// The inherited properties below are redeclared with new so they can carry Browsable and
        /// DefaultValue attributes; each one passes straight through to the base.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(Controls.TAlign.alTop)]
        public new Controls.TAlign Align { get { return base.Align; } set { base.Align = value; } }
        public new Controls.TAnchors Anchors { get { return base.Anchors; } set { base.Anchors = value; } }
        public new bool stored_Anchors() { return base.stored_Anchors(); }
        public new Classes.TBiDiMode BiDiMode { get { return base.BiDiMode; } set { base.BiDiMode = value; } }
        public new bool stored_BiDiMode() { return base.stored_BiDiMode(); }
        [Browsable(true)]
        [DefaultValue(0)]
        public new Controls.TBorderWidth BorderWidth { get { return base.BorderWidth; } set { base.BorderWidth = value; } }
        [Browsable(true)]
        [DefaultValue(-12)]
        public new Controls.TCursor DragCursor { get { return base.DragCursor; } set { base.DragCursor = value; } }
        [Browsable(true)]
        [DefaultValue(Controls.TDragKind.dkDrag)]
        public new Controls.TDragKind DragKind { get { return base.DragKind; } set { base.DragKind = value; } }
        [Browsable(true)]
        [DefaultValue(Controls.TDragMode.dmManual)]
        public new Controls.TDragMode DragMode { get { return base.DragMode; } set { base.DragMode = value; } }
        /// <summary>
        /// DragReorder, FullDrag, HotTrack and Style all recreate the window when changed; Sections
        /// copies the assigned items instead of replacing the collection.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        public bool DragReorder { get { return FDragReorder; } set { SetDragReorder(value); } }
        [Browsable(true)]
        public bool FullDrag { get { return FFullDrag; } set { SetFullDrag(value); } }
        [Browsable(true)]
        public bool HotTrack { get { return FHotTrack; } set { SetHotTrack(value); } }
        public new bool Enabled { get { return base.Enabled; } set { base.Enabled = value; } }
        public new bool stored_Enabled() { return base.stored_Enabled(); }
        public new Graphics.TFont Font { get { return base.Font; } set { base.Font = value; } }
        public new bool stored_Font() { return base.stored_Font(); }
        [Browsable(true)]
        public ImgList.TCustomImageList Images { get { return FImages; } set { SetImages(value); } }
        [Browsable(true)]
        public new Controls.TSizeConstraints Constraints { get { return base.Constraints; } set { base.Constraints = value; } }
        [Browsable(true)]
        public THeaderSections Sections { get { return FSections; } set { SetSections(value); } }
        [Browsable(true)]
        public THeaderStyle Style { get { return FStyle; } set { SetStyle(value); } }

        /// <summary>
        /// The add accessor replaces any stored handler, because only one handler is held at a
        /// time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCustomHCCreateSectionClassEvent get_OnCreateSectionClass() { return FOnCreateSectionClass; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCreateSectionClass(TCustomHCCreateSectionClassEvent Value) { FOnCreateSectionClass = Value; }
        public event TCustomHCCreateSectionClassEvent OnCreateSectionClass {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnCreateSectionClass(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if((object)get_OnCreateSectionClass() == (object)value) set_OnCreateSectionClass(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCustomDrawSectionEvent get_OnDrawSection() { return FOnDrawSection; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawSection(TCustomDrawSectionEvent Value) { FOnDrawSection = Value; }
        public event TCustomDrawSectionEvent OnDrawSection {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnDrawSection(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if((object)get_OnDrawSection() == (object)value) set_OnDrawSection(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCustomSectionNotifyEvent get_OnSectionClick() { return FOnSectionClick; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSectionClick(TCustomSectionNotifyEvent Value) { FOnSectionClick = Value; }
        public event TCustomSectionNotifyEvent OnSectionClick {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnSectionClick(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if((object)get_OnSectionClick() == (object)value) set_OnSectionClick(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TSectionDragEvent get_OnSectionDrag() { return FOnSectionDrag; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSectionDrag(TSectionDragEvent Value) { FOnSectionDrag = Value; }
        public event TSectionDragEvent OnSectionDrag {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnSectionDrag(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if((object)get_OnSectionDrag() == (object)value) set_OnSectionDrag(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnSectionEndDrag() { return FOnSectionEndDrag; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSectionEndDrag(TNotifyEvent Value) { FOnSectionEndDrag = Value; }
        public event TNotifyEvent OnSectionEndDrag {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnSectionEndDrag(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if((object)get_OnSectionEndDrag() == (object)value) set_OnSectionEndDrag(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCustomSectionNotifyEvent get_OnSectionResize() { return FOnSectionResize; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSectionResize(TCustomSectionNotifyEvent Value) { FOnSectionResize = Value; }
        public event TCustomSectionNotifyEvent OnSectionResize {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnSectionResize(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if((object)get_OnSectionResize() == (object)value) set_OnSectionResize(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCustomSectionTrackEvent get_OnSectionTrack() { return FOnSectionTrack; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSectionTrack(TCustomSectionTrackEvent Value) { FOnSectionTrack = Value; }
        public event TCustomSectionTrackEvent OnSectionTrack {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnSectionTrack(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if((object)get_OnSectionTrack() == (object)value) set_OnSectionTrack(null); }
        }
        #endregion
    }
}
