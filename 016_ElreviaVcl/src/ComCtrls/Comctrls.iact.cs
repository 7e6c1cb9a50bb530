/*
 * Hosts the native "SysHeader32" window and maps its notifications onto section events.
 * CreateParams turns the Style, FullDrag, HotTrack and DragReorder settings into window styles.
 * Each setter for these calls RecreateWnd, so DestroyWnd first writes Sections into SectionsStream
 * and CreateWnd later reads them back through RestoreSections; when no stream is pending,
 * CreateWnd rebuilds the native items with UpdateSections. CNNotify sets the fields that describe
 * a drag or track in progress, and WndProc and the capture-release path read them later.
 * UpdatingOrder stops UpdateSections from running while ChangeOrder rewrites the order array.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Types;
using System.ComponentModel;

namespace Elrevia.Vcl.ComCtrls {
    public partial class TCustomHeaderControl : TWinControl {

        /// <summary>
        /// Message identifiers that the MessageMethod attributes below bind to their handlers.
        /// </summary>
        private const int CM_BIDIMODECHANGED = 0xB03C;
        private const int CN_DRAWITEM = 0xBC2B;
        private const int CN_NOTIFY = 0xBC4E;
        private const int WM_SIZE = 0x0005;
        private const int WM_WINDOWPOSCHANGED = 0x0047;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;

        /// <summary>
        /// Notification codes compared with the header notification's code in CNNotify; each A and
        /// W pair shares one case.
        /// </summary>
        private const int NM_RELEASEDCAPTURE = -16;
        private const int HDN_ITEMCHANGEDA = -301;
        private const int HDN_ITEMCLICKA = -302;
        private const int HDN_BEGINTRACKA = -306;
        private const int HDN_ENDTRACKA = -307;
        private const int HDN_TRACKA = -308;
        private const int HDN_ENDDRAG = -311;
        private const int HDN_ITEMCHANGEDW = -321;
        private const int HDN_ITEMCLICKW = -322;
        private const int HDN_BEGINTRACKW = -326;
        private const int HDN_ENDTRACKW = -327;
        private const int HDN_TRACKW = -328;

        /// <summary>
        /// Message, item-mask, format, hit-test and style bits used to build HD_ITEM values, hit
        /// tests and the window's creation parameters.
        /// </summary>
        private const uint HDM_HITTEST = 0x1206;
        private const uint HDI_WIDTH = 0x0001;
        private const uint HDI_TEXT = 0x0002;
        private const uint HDI_FORMAT = 0x0004;
        private const uint HDI_IMAGE = 0x0020;
        private const uint HDI_ORDER = 0x0080;
        private const int HDF_LEFT = 0x0000;
        private const int HDF_RIGHT = 0x0001;
        private const int HDF_CENTER = 0x0002;
        private const int HDF_RTLREADING = 0x0004;
        private const int HDF_IMAGE = 0x0800;
        private const int HDF_STRING = 0x4000;
        private const int HDF_OWNERDRAW = 0x8000;
        private const uint HHT_NOWHERE = 0x0001;
        private const uint HHT_ONHEADER = 0x0002;
        private const uint HHT_TORIGHT = 0x0400;
        private const uint HHT_TOLEFT = 0x0800;
        private const uint HDS_HOTTRACK = 0x0004;
        private const uint HDS_DRAGDROP = 0x0040;
        private const uint HDS_FULLDRAG = 0x0080;
        private const uint CS_VREDRAW = 0x0001;
        private const uint CS_HREDRAW = 0x0002;
        private const uint ODS_SELECTED = 0x0001;
        private const uint SPI_GETDRAGFULLWINDOWS = 38;
        private const int ICC_LISTVIEW_CLASSES = 0x0001;

        /// <summary>
        /// Runs Unit's static constructor before this class is used, so Unit's static members, such
        /// as HeaderStyles and HDM_SETITEM, are ready.
        /// </summary>
        static TCustomHeaderControl() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        /* in-interface TCustomHeaderControl */
        [CLSCompliant(false), ComVisible(false)]
        new public partial class nt : Elrevia.Vcl.Controls.TWinControl.ga {

            /// <summary>
            /// Records TCustomHeaderControl's type handle and links FClassParent to the cla member
            /// of the base type's nested class.
            /// </summary>
            public nt() {
                FInstanceTypeHandle = typeof(TCustomHeaderControl).TypeHandle;
                FClassParent = Elrevia.Vcl.Controls.TWinControl.ga.cla;
            }

            /// <summary>
            /// Creates the one shared instance, csp, and then makes sure the outer control class is
            /// initialized.
            /// </summary>
            static nt() {
                csp = new nt();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomHeaderControl).TypeHandle);
            }

            /// <summary>
            /// Factory override: it builds a new header control owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new TCustomHeaderControl(AOwner);
            }
        }
        //---
        private static void RestoreSections([In] TCustomHeaderControl Self) {
            // Runs only when DestroyWnd left saved data behind. The live sections are cleared
            // first, so the items read from the stream replace them instead of being added to
            // them.
            if(Self.SectionsStream != null) {
                Self.Sections.Clear();
                Classes.TReader reader = new Classes.TReader(Self.SectionsStream, 1024);
                try {
                    // ReadValue reads the value marker that TWriter.WriteCollection wrote in front
                    // of the collection, and then ReadCollection fills Sections.
                    reader.ReadValue();
                    reader.ReadCollection(Self.Sections);
                } finally {
                    reader.Free();
                }
                // After a successful read, the stream is freed and set to null, so the next
                // CreateWnd uses UpdateSections and the next DestroyWnd creates a new stream.
                Self.SectionsStream.Free();
                Self.SectionsStream = null;
            }
        }

        private static bool DraggingFullWindows([In] TCustomHeaderControl Self) {
            // Returns true only when FullDrag is set, the system parameter query succeeds, and
            // full-window dragging is turned on; any failed query counts as false.
            Elrevia.Delphi.LongBool Dragging = default(Elrevia.Delphi.LongBool);

            if(!Self.FullDrag || (Windows.Unit.SystemParametersInfo(SPI_GETDRAGFULLWINDOWS, 0, ref Dragging, 0) == (Elrevia.Delphi.LongBool)0) || (Dragging == (Elrevia.Delphi.LongBool)0)) return false;
            else return true;
        }
        /* TCustomHeaderControl.ChangeOrder */
        private static void ChangeOrder([In] TCustomHeaderControl Self, THeaderSection FromSection, THeaderSection ToSection) {
            int[] Pos;
            int Index;
            // While UpdatingOrder is true, UpdateSections does nothing, so changing the index does
            // not delete and reinsert the native items. The finally block clears the flag even if
            // the move throws.
            Self.UpdatingOrder = true;
            try {
                // Finds the dragged section by its ID and moves it to the collection position of
                // the target section.
                Self.Sections.FindItemID(FromSection.ID).Index = ToSection.Index;
                // Builds the native order array from section IDs in the new collection order.
                // Example: IDs 0,1,2 with the section of ID 2 moved to index 0 give Pos = {2,0,1}.
                Pos = new int[Self.Sections.Count];
                for(Index = 0; Index <= Self.Sections.Count - 1; Index++)
                    Pos[Index] = Self.Sections[Index].ID;
                CommCtrl.Unit.Header_SetOrderArray(Self.Handle, Self.Sections.Count, Pos);
            } finally {
                Self.UpdatingOrder = false;
            }
        }

        /* TCustomHeaderControl.DoSectionDrag */
        internal bool DoSectionDrag(THeaderSection FromSection, THeaderSection ToSection) {
            // AllowDrag starts as true, so a drag goes ahead when no handler is assigned; a
            // handler can set it to false to refuse.
            bool AllowDrag = true;
            SectionDrag(FromSection, ToSection, ref AllowDrag);
            return AllowDrag;
        }

        /* TCustomHeaderControl.DoSectionEndDrag */
        internal void DoSectionEndDrag() {
            // The flag is cleared before the events fire, so a second NM_RELEASEDCAPTURE cannot
            // repeat the move.
            FSectionDragged = false;
            // FHotItem and FOriginalItem are display orders taken in the HDN_ENDDRAG case. Here
            // they index Sections, so the dragged section moves to the position found at the drop
            // point.
            ChangeOrder(this, Sections[FHotItem], Sections[FOriginalItem]);
            SectionEndDrag();
        }

        /* TCustomHeaderControl.ImageListChange */
        internal void ImageListChange(object Sender) {
            // Called through FImagesChangeLink whenever the image list changes. It sends the list
            // handle again and rebuilds every item so image indexes are applied again.
            CommCtrl.Unit.Header_SetImageList(Handle, (Sender as ImgList.TCustomImageList).Handle);
            UpdateSections();
        }

        [Elrevia.Delphi.MessageMethod(CM_BIDIMODECHANGED)]
        public virtual void CMBiDiModeChanged(ref Elrevia.Vcl.Messages.TMessage Message) {
            // Once the base class has handled the change, each section that follows its parent's
            // BiDiMode is told to update; nothing happens while there is no window handle.
            base.CMBiDiModeChanged(ref Message);
            if(HandleAllocated()) {
                int Count;
                for(Count = 0; Count <= Sections.Count - 1; Count++)
                    if((Sections[Count]).ParentBiDiMode) (Sections[Count]).ParentBiDiModeChanged();
            }
        }

        [Elrevia.Delphi.MessageMethod(CN_DRAWITEM)]
        public virtual void CNDrawItem(ref Elrevia.Vcl.Messages.TWMDrawItem Message) {
            int SaveIndex;
            Windows.tagDRAWITEMSTRUCT D;
            D = Message.DrawItemStruct;
            // SaveDC records the DC's state, and RestoreDC in the finally block undoes any font,
            // brush or other changes made by DrawSection or its handler.
            SaveIndex = Windows.Unit.SaveDC(D.hDC);
            // The canvas stays locked while it uses the borrowed DC. Its handle is set back to 0
            // before unlocking, so the canvas does not keep the DC after this message.
            FCanvas.Lock();
            try {
                FCanvas.Handle = D.hDC;
                FCanvas.Font = Font;
                FCanvas.Brush.Color = Graphics.TColor.clBtnFace;
                FCanvas.Brush.Style = Graphics.TBrushStyle.bsSolid;
                // itemID is used as the index into Sections, and the ODS_SELECTED bit becomes the
                // Pressed argument.
                DrawSection(Sections[(int)D.itemID], D.rcItem, (D.itemState & ODS_SELECTED) != 0);
            } finally {
                FCanvas.Handle = 0;
                FCanvas.Unlock();
                Windows.Unit.RestoreDC(D.hDC, SaveIndex);
            }
            // A result of 1 reports that the item was drawn here.
            Message.Result = 1;
        }

        /* TCustomHeaderControl.CNNotify */
        [Elrevia.Delphi.MessageMethod(CN_NOTIFY)]
        public virtual void CNNotify(ref Elrevia.Vcl.CommCtrl.TWMNotifyHC Message) {
            _HD_HITTESTINFO HTInfo = new _HD_HITTESTINFO();
            _HD_ITEM Item = new _HD_ITEM();
            THeaderSection S;
            TSectionTrackState State;
            tagNMHEADER Hdr;
            // Hdr is a copy of the notification header; it is assigned back to the message at the
            // end.
            Hdr = Message.HDNotify;

            switch(Hdr.hdr.code) {
                case HDN_ITEMCLICKA:
                case HDN_ITEMCLICKW:
                    SectionClick(Sections[Hdr.iItem]);
                    break;
                case HDN_ITEMCHANGEDA:
                case HDN_ITEMCHANGEDW: {
                        // Reads the changed item from pitem. Only a width change whose value
                        // differs from the section's field is handled: the field FWidth is written
                        // directly, not the Width property, and then SectionResize fires.
                        Item = (_HD_ITEM)Marshal.PtrToStructure(Hdr.pitem, typeof(_HD_ITEM));
                        if((Item.Mask & HDI_WIDTH) != 0) {
                            S = Sections[Hdr.iItem];
                            if(S.FWidth != Item.cxy) {
                                S.FWidth = Item.cxy;
                                SectionResize(S);
                            }
                        }
                        break;
                    }
                case HDN_BEGINTRACKA:
                case HDN_BEGINTRACKW:
                case HDN_TRACKA:
                case HDN_TRACKW:
                case HDN_ENDTRACKA:
                case HDN_ENDTRACKW:
                    // Begin, move and end tracking all go through one path; the inner switch only
                    // chooses the track state passed to SectionTrack.
                    S = Sections[Hdr.iItem];
                    switch(Hdr.hdr.code) {
                        case HDN_BEGINTRACKA:
                        case HDN_BEGINTRACKW:
                            State = TSectionTrackState.tsTrackBegin;
                            break;
                        case HDN_ENDTRACKA:
                        case HDN_ENDTRACKW:
                            State = TSectionTrackState.tsTrackEnd;
                            break;
                        default:
                            State = TSectionTrackState.tsTrackMove;
                            break;
                    }
                    try {
                        // On begin and move, the section, its current width and the cursor
                        // position in client coordinates are stored; WndProc uses them for
                        // full-window dragging.
                        if(State != TSectionTrackState.tsTrackEnd) {
                            FDragSection = S;
                            FDragWidth = S.Width;
                            // GetMessagePos packs x into the low word and y into the high word.
                            // The short casts keep the sign, so a low word of 0xFFFF becomes x =
                            // -1 instead of 65535.
                            int wpos = unchecked((int)Windows.Unit.GetMessagePos());
                            FDragPos.X = (short)(wpos & 0xffff);
                            FDragPos.Y = (short)((uint)wpos >> 16);
                            Windows.Unit.ScreenToClient(Handle, ref FDragPos);
                        }
                        Item = (_HD_ITEM)Marshal.PtrToStructure(Hdr.pitem, typeof(_HD_ITEM));
                        // Clamps the proposed width into the range MinWidth..MaxWidth. Example:
                        // MinWidth 20 and a proposed width of 12 give 20.
                        if(Item.cxy < S.MinWidth)   Item.cxy = S.MinWidth;
                        if(Item.cxy > S.MaxWidth)   Item.cxy = S.MaxWidth;
                        SectionTrack(S, Item.cxy, State);
                        // Writes the clamped width back into the native structure at the offset of
                        // cxy, so the control goes on tracking with the clamped value.
                        Marshal.WriteInt32(Hdr.pitem, Marshal.OffsetOf(typeof(_HD_ITEM), "cxy").ToInt32(), Item.cxy);
                    } finally {
                        // FDragSection is cleared only on tracking end. Because this is in
                        // finally, it is cleared even if the SectionTrack handler throws.
                        if(State == TSectionTrackState.tsTrackEnd) FDragSection = null;
                    }
                    break;
                case HDN_ENDDRAG:
                    Message.Result = 0;
                    // The hit test uses the cursor's x and half the client height. Only x comes
                    // from the message position; y is then set to the vertical middle so the point
                    // always lies inside the header's height.
                    int wpos2 = unchecked((int)Windows.Unit.GetMessagePos());
                    HTInfo.Point.X = (short)(wpos2 & 0xffff);
                    Windows.Unit.ScreenToClient(Handle, ref HTInfo.Point);
                    HTInfo.Point.Y = ClientHeight / 2;
                    {
                        object BoxedInfo = HTInfo;
                        // SendGetStructMessage takes the structure as a boxed object, so HTInfo is
                        // boxed, filled by HDM_HITTEST and then unboxed.
                        Messages.Unit.SendGetStructMessage(Handle, HDM_HITTEST, 0, ref BoxedInfo, true);
                        HTInfo = (_HD_HITTESTINFO)BoxedInfo;
                    }
                    // With only HDI_ORDER in the mask, each Header_GetItem call below fetches the
                    // item's display order into Item.iOrder.
                    Item.Mask = HDI_ORDER;
                    // When no item is hit, a point to the left maps to order 0, and a point to the
                    // right or nowhere maps to the last order. If neither flag is set,
                    // FOriginalItem keeps its previous value.
                    if(HTInfo.Item < 0) {
                        if((HTInfo.Flags & HHT_TOLEFT) != 0) FOriginalItem = 0;
                        else if((HTInfo.Flags & HHT_TORIGHT) != 0 || (HTInfo.Flags & HHT_NOWHERE) != 0) FOriginalItem = Sections.Count - 1;
                    } else {
                        CommCtrl.Unit.Header_GetItem(Handle, HTInfo.Item, ref Item);
                        FOriginalItem = Item.iOrder;
                    }
                    // The dragged item's display order becomes FHotItem.
                    CommCtrl.Unit.Header_GetItem(Handle, Hdr.iItem, ref Item);
                    FHotItem = Item.iOrder;
                    // If the drag handler accepts, FSectionDragged stays true until
                    // NM_RELEASEDCAPTURE calls DoSectionEndDrag.
                    FSectionDragged = DoSectionDrag(Sections[FHotItem], Sections[FOriginalItem]);
                    break;
                case NM_RELEASEDCAPTURE:
                    if(FSectionDragged) DoSectionEndDrag();
                    break;
            }

            Message.HDNotify = Hdr;
        }

        [Elrevia.Delphi.MessageMethod(WM_LBUTTONDOWN)]
        public virtual void WMLButtonDown(ref Elrevia.Vcl.Messages.TWMMouse Message) {
            // Hit-tests the press point. The message's return value is the index of the section
            // under the point, or a negative value when there is none.
            _HD_HITTESTINFO HTInfo = new _HD_HITTESTINFO();
            HTInfo.Point.X = Message.Pos.X;
            HTInfo.Point.Y = Message.Pos.Y;
            int Index;
            {object BoxedInfo=HTInfo;Index = Messages.Unit.SendGetStructMessage(Handle, HDM_HITTEST, 0, ref BoxedInfo, true);HTInfo=(_HD_HITTESTINFO) BoxedInfo;};
            // The base handler runs unless the press is on a header section whose AllowClick is
            // false. Presses outside any section, or not on a header area, always reach the base
            // handler.
            if(Index < 0 || (HTInfo.Flags & HHT_ONHEADER) == 0 || Sections[Index].AllowClick) base.WMLButtonDown(ref Message);
        }

        [Elrevia.Delphi.MessageMethod(WM_SIZE)]
        public virtual void WMSize(ref Elrevia.Vcl.Messages.TWMSize Message) {
            // Gives the width left over by fixed sections to the AutoSize sections. It repeats
            // until every AutoSize section keeps the share it was given.
            int Count, D, Amount, Width;
            THeaderSection S;
            TList L;
            base.WMSize(ref Message);
            // Skipped when there is no window handle and while the component is being read from a
            // stream.
            if(HandleAllocated() && ((Classes.TComponentHelper.get_ComponentState(this) & Classes.TComponentState.csReading) == 0)) {
                L = new TList();
                try {
                    // Amount starts as the client width minus the widths of the sections that are
                    // not AutoSize. Example: client width 300 and one fixed section of 100 leave
                    // 200.
                    Amount = ClientWidth;
                    for(Count = 0; Count <= Sections.Count - 1; Count++) {
                        S = Sections[Count];
                        if(S.AutoSize) L.Add(S);
                        else Amount -= S.Width;
                    }
                    if(L.Count > 0) {
                        Sections.BeginUpdate();
                        try {
                            do {
                                Count = L.Count;
                                // Each AutoSize section gets Amount / Count, and the remainder D
                                // goes to the first one. Example: 201 over 2 sections gives 100
                                // and 101.
                                D = Amount % Count;
                                Width = Amount / Count;
                                for(int i = Count - 1; i >= 0; i--) {
                                    S = (THeaderSection)L[i];
                                    if(i == 0) Width += D;
                                    S.Width = Width;
                                }
                                // A section whose Width did not end up at its share is taken out
                                // of the list, and its actual width is subtracted from Amount.
                                // Example: 200 split 100/100 where the first section stays at 60
                                // leaves the second with 140 on the next pass.
                                Width = Amount / Count;
                                for(int i = Count - 1; i >= 0; i--) {
                                    S = (THeaderSection)L[i];
                                    if(i == 0) Width += D;
                                    if(S.Width != Width) {
                                        L.Delete(i);
                                        Amount -= S.Width;
                                    }
                                }
                            } while(L.Count != 0 && L.Count != Count);
                        } finally {
                            Sections.EndUpdate();
                        }
                    }
                } finally {
                    L.Free();
                }
            }
        }

        [Elrevia.Delphi.MessageMethod(WM_WINDOWPOSCHANGED)]
        public virtual void WMWindowPosChanged(ref Elrevia.Vcl.Messages.TWMWindowPosMsg Message) {
            // Repaints the whole control after each move or resize. CreateParams removes
            // CS_HREDRAW and CS_VREDRAW, so the window class no longer triggers that redraw
            // itself.
            base.WMWindowPosChanged(ref Message);
            Invalidate();
        }

        /* TCustomHeaderControl.CreateSection */
        protected internal virtual THeaderSection CreateSection() {
            // A handler can replace HeaderSectionClass through the ref parameter. Whichever class
            // it ends up holding creates the new item in Sections, and the result is cast to
            // THeaderSection.
            THeaderSection.nr HeaderSectionClass = THeaderSection.nr.csn;
            if(FOnCreateSectionClass != null) FOnCreateSectionClass(this, ref HeaderSectionClass);

            return HeaderSectionClass.__Create(Sections) as THeaderSection;
        }

        protected internal virtual THeaderSections CreateSections() {
            // Called from the constructor; because it is virtual, an override decides which
            // collection type the control uses.
            return new THeaderSections(this);
        }

        protected internal override void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params) {
            // Initializes the common-control classes before CreateSubClass builds on the
            // "SysHeader32" class.
            Unit.InitCommonControl(ICC_LISTVIEW_CLASSES);
            base.CreateParams(ref Params);
            CreateSubClass(ref Params, "SysHeader32");
            // HeaderStyles is indexed by the THeaderStyle value. FullDrag, HotTrack and
            // DragReorder add their own style bits, which is why their setters recreate the
            // window.
            Params.Style |= Unit.HeaderStyles[(int)FStyle];
            if(FullDrag) Params.Style |= HDS_FULLDRAG;
            if(FHotTrack) Params.Style |= HDS_HOTTRACK;
            if(DragReorder) Params.Style |= HDS_DRAGDROP;
            Params.WindowClass.style &= ~(CS_HREDRAW | CS_VREDRAW);
        }

        protected internal override void CreateWnd() {
            // After the base class creates the window, the image list is attached first. Sections
            // come next, either restored from the stream saved by DestroyWnd or rebuilt from the
            // collection.
            base.CreateWnd();
            if(Images != null && Images.HandleAllocated()) CommCtrl.Unit.Header_SetImageList(Handle, Images.Handle);
            if(SectionsStream != null) RestoreSections(this);
            else UpdateSections();
        }

        protected internal override void DestroyWnd() {
            // Saves the sections before the handle is destroyed so that RecreateWnd keeps them.
            // Position is reset to 0 so RestoreSections reads from the start.
            if(SectionsStream == null) SectionsStream = new Classes.TMemoryStream();
            Classes.TWriter writer = new Classes.TWriter(SectionsStream, 1024);
            try {
                writer.WriteCollection(Sections);
            } finally {
                writer.Free();
                SectionsStream.Position = 0;
            }
            base.DestroyWnd();
        }

        protected internal virtual void DrawSection(THeaderSection Section, [In] Elrevia.Vcl.Types.TRect Rect, bool Pressed) {
            // With no handler assigned, the section is filled using the brush CNDrawItem set up, a
            // solid clBtnFace.
            if(FOnDrawSection != null) FOnDrawSection(this, Section, Rect, Pressed);
            else FCanvas.FillRect(Rect);
        }

        protected internal override void Notification(Component AComponent, TOperation Operation) {
            base.Notification(AComponent, Operation);
            // When the assigned image list is removed, the property is cleared through SetImages,
            // which unregisters the change link and detaches the native list.
            if((Operation == TOperation.opRemove) && (AComponent == Images)) Images = null;
        }
        /* TCustomHeaderControl.SectionClick */
        protected internal virtual void SectionClick(THeaderSection Section) {
            if(FOnSectionClick != null) FOnSectionClick(this, Section);
        }
        /* TCustomHeaderControl.SectionDrag */
        protected internal virtual void SectionDrag(THeaderSection FromSection, THeaderSection ToSection, ref bool AllowDrag) {
            if(FOnSectionDrag != null) FOnSectionDrag(this, FromSection, ToSection, ref AllowDrag);
        }
        /* TCustomHeaderControl.SectionEndDrag */
        protected internal virtual void SectionEndDrag() {
            if(FOnSectionEndDrag != null) FOnSectionEndDrag(this);
        }
        /* TCustomHeaderControl.SectionResize */
        protected internal virtual void SectionResize(THeaderSection Section) {
            if(FOnSectionResize != null) FOnSectionResize(this, Section);
        }
        /* TCustomHeaderControl.SectionTrack */
        protected internal virtual void SectionTrack(THeaderSection Section, int Width, TSectionTrackState State) {
            if(FOnSectionTrack != null) FOnSectionTrack(this, Section, Width, State);
        }

        protected internal virtual void SetImages(ImgList.TCustomImageList Value) {
            // Unregisters from the old list before switching. The new list gets the change link
            // and a free notification, so Notification learns when the list is removed.
            if(FImages != null) {
                FImages.UnRegisterChanges(FImagesChangeLink);
            }
            FImages = Value;
            if(FImages != null) {
                FImages.RegisterChanges(FImagesChangeLink);
                FImages.FreeNotification(this);
                CommCtrl.Unit.Header_SetImageList(Handle, FImages.Handle);
            } else CommCtrl.Unit.Header_SetImageList(Handle, 0);
            UpdateSections();
        }

        protected internal override void WndProc(ref Elrevia.Vcl.Messages.TMessage Message) {
            // Acts only during full-window tracking while the mouse is captured. The width comes
            // from the starting width plus mouse movement; when it leaves the range
            // MinWidth..MaxWidth, the overshoot is removed.
            if(Message.Msg == WM_MOUSEMOVE && DraggingFullWindows(this) && (FDragSection != null) && MouseCapture) {
                int W;
                Boolean Fixed;
                Elrevia.Vcl.Messages.TWMMouse M = new Messages.TWMMouse(Message);
                // Example: FDragWidth 100, FDragPos.X 50 and XPos 30 give W = 80. With MinWidth
                // 90, W becomes -10, SectionTrack receives 90, and M.XPos becomes 40.
                W = FDragWidth + M.XPos - FDragPos.X;
                Fixed = false;
                if(W < FDragSection.FMinWidth) {
                    W -= FDragSection.FMinWidth;
                    Fixed = true;
                }
                if(W > FDragSection.FMaxWidth) {
                    W -= FDragSection.FMaxWidth;
                    Fixed = true;
                }
                SectionTrack(FDragSection, Fixed ? FDragWidth + M.XPos - FDragPos.X - W : W, TSectionTrackState.tsTrackMove);
                if(Fixed) {
                    int X = M.XPos;
                    X -= W;
                    M.XPos = (short)X;
                }
            }
            base.WndProc(ref Message);
        }

        /* TCustomHeaderControl.SetDragReorder */
        internal void SetDragReorder([In] Boolean Value) {
            // Changing DragReorder, FullDrag, HotTrack or Style changes window styles, so these
            // setters recreate the window, and DestroyWnd/CreateWnd carry the sections across.
            if(FDragReorder != Value) {
                FDragReorder = Value;
                RecreateWnd();
            }
        }
        /* TCustomHeaderControl.SetFullDrag */
        internal void SetFullDrag(Boolean Value) {
            if(FFullDrag != Value) {
                FFullDrag = Value;
                RecreateWnd();
            }
        }
        /* TCustomHeaderControl.SetHotTrack */
        internal void SetHotTrack(Boolean Value) {
            if(FHotTrack != Value) {
                FHotTrack = Value;
                RecreateWnd();
            }
        }
        /* TCustomHeaderControl.SetSections */
        internal void SetSections([In] THeaderSections Value) {
            // Copies Value's items into the existing collection; FSections keeps its own instance.
            FSections.Assign(Value);
        }

        /* TCustomHeaderControl.SetStyle */
        internal void SetStyle(THeaderStyle Value) {
            if(FStyle != Value) {
                FStyle = Value;
                RecreateWnd();
            }
        }

        /* TCustomHeaderControl.UpdateSection */
        internal void UpdateSection(Int32 Index, Int32 Item) {
            // Index is the header message to send (HDM_SETITEM or HDM_INSERTITEM); Item indexes
            // Sections.
            THeaderSection Section;
            _HD_ITEM HDItem = new _HD_ITEM();
            string S;
            Section = Sections[Item];
            HDItem.Mask = HDI_WIDTH | HDI_TEXT | HDI_FORMAT;
            HDItem.cxy = Section.Width;
            // The text is copied into unmanaged memory, and the finally block frees it after the
            // message is sent.
            HDItem.pszText = Marshal.StringToHGlobalAuto(Section.Text);
            try {
                {S = Section.Text; HDItem.cchTextMax = S != null? S.Length : 0;}
                TAlignment Alignment = Section.Alignment;
                // Under right-to-left alignment, ChangeBiDiModeAlignment mirrors the alignment
                // before it is mapped to a format flag.
                if(Section.UseRightToLeftAlignment()) Controls.Unit.ChangeBiDiModeAlignment(ref Alignment);
                switch(Alignment) {
                    case TAlignment.taLeftJustify:
                        HDItem.fmt = HDF_LEFT;
                        break;
                    case TAlignment.taRightJustify:
                        HDItem.fmt = HDF_RIGHT;
                        break;
                    default:
                        // taCenter
                        HDItem.fmt = HDF_CENTER;
                        break;
                }
                // Owner-draw sections get HDF_OWNERDRAW, which routes their painting through
                // CNDrawItem and DrawSection.
                if(Section.Style == THeaderSectionStyle.hsOwnerDraw) HDItem.fmt |= HDF_OWNERDRAW;
                else HDItem.fmt |= HDF_STRING;
                if(Section.UseRightToLeftReading()) HDItem.fmt |= HDF_RTLREADING;
                // An image is shown only when an image list is assigned and the section's image
                // index is 0 or more.
                if(Images != null && Section.FImageIndex >= 0) {
                    HDItem.Mask |= HDI_IMAGE;
                    HDItem.fmt |= HDF_IMAGE;
                    HDItem.iImage = Section.FImageIndex;
                }
                Messages.Unit.SendStructMessage(Handle, (uint)Index, Section.Index, HDItem);
            } finally {
                Marshal.FreeHGlobal(HDItem.pszText);
            }
        }
        // TCustomHeaderControl.UpdateSection

        internal void UpdateSection(Int32 Index) {
            // Updates the existing native item in place; nothing is sent while there is no window
            // handle.
            if(HandleAllocated()) UpdateSection(Unit.HDM_SETITEM, Index);
        }

        /* TCustomHeaderControl.UpdateSections */
        internal void UpdateSections() {
            // Rebuilds all items by deleting item 0 as many times as the native count reports,
            // then inserting each section in collection order. Skipped during ChangeOrder and when
            // there is no handle.
            if(HandleAllocated() && !UpdatingOrder) {
                int Count;
                for(Count = CommCtrl.Unit.Header_GetItemCount(Handle); Count > 0; Count--)
                    CommCtrl.Unit.Header_DeleteItem(Handle, 0);
                for(Count = 0; Count <= Sections.Count - 1; Count++)
                    UpdateSection(Unit.HDM_INSERTITEM, Count);
            }
        }
    }
}
