/*
 * Wraps the native header window class "SysHeader32" as a component that keeps its sections in a
 * THeaderSections collection and mirrors them into the window. UpdateSections deletes every native
 * item and reinserts one per section through UpdateItem. CNNotify carries native clicks, width
 * changes, tracking and drag notifications back into the collection and the On* handlers. Style
 * options take effect only in CreateParams, so their setters recreate the window; DestroyWnd saves
 * the sections to FSectionStream during that recreation and CreateWnd reads them back. A drag
 * reorder spans two notifications: HDN_ENDDRAG records FFromIndex and FToIndex, and
 * NM_RELEASEDCAPTURE then moves the section.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using int64 = System.Int64;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
    public partial class TCustomHeaderControl : TWinControl
    {
        /// <summary>
        /// Starts from true and lets SectionDrag, and through it OnSectionDrag, veto the move by
        /// clearing the flag; the answer becomes FSectionDragged in CNNotify.
        /// </summary>
        internal bool DoSectionDrag(THeaderSection FromSection, THeaderSection ToSection)
        {
          bool Result;
          Result = true;
          SectionDrag(FromSection, ToSection, ref Result);
          return Result;
        }

        /// <summary>
        /// Runs on NM_RELEASEDCAPTURE after an allowed drag. It clears the flag first, so a later
        /// capture release does not repeat the move. It then moves the section using the order
        /// positions that HDN_ENDDRAG stored, and raises OnSectionEndDrag only after the move is
        /// done.
        /// </summary>
        internal void DoSectionEndDrag()
        {
          FSectionDragged = false;
          TCustomHeaderControl_MoveSection(this, Sections[FFromIndex], Sections[FToIndex]);
          SectionEndDrag();
        }

        /// <summary>
        /// Change-link callback for the image list; Sender is the list that changed. Its handle is
        /// pushed to the header, then every item is rebuilt so the image flags and indexes match
        /// the list again.
        /// </summary>
        internal void ImageListChange(object Sender)
        {
          CommCtrl.Header_SetImageList(Handle, (Sender as TCustomImageList).Handle);
          UpdateSections();
        }

        /// <summary>
        /// Header style bits are read only in CreateParams, so a changed value needs a new window;
        /// RecreateWnd passes through DestroyWnd and CreateWnd, which carry the sections over. An
        /// equal value does nothing.
        /// </summary>
        internal void SetDragReorder(bool Value)
        {
          if (FDragReorder != Value)
          {
            FDragReorder = Value;
            RecreateWnd();
          }
        }

        internal void SetFullDrag(bool Value)
        {
          if (FFullDrag != Value)
          {
            FFullDrag = Value;
            RecreateWnd();
          }
        }

        internal void SetHotTrack(bool Value)
        {
          if (FHotTrack != Value)
          {
            FHotTrack = Value;
            RecreateWnd();
          }
        }

        /// <summary>
        /// Copies the items of Value into the existing collection; the control keeps ownership of
        /// FSections and never takes Value itself.
        /// </summary>
        internal void SetSections(THeaderSections Value)
        {
          FSections.Assign(Value);
        }

        internal void SetStyle(THeaderStyle Value)
        {
          if (FStyle != Value)
          {
            FStyle = Value;
            RecreateWnd();
          }
        }

        /// <summary>
        /// Builds one native HD_ITEM from section Index and sends it with Message, which is either
        /// _HDM_SETITEM or _HDM_INSERTITEM; the section's Index is the wParam, so an insert lands
        /// at that position.
        /// </summary>
        internal void UpdateItem(Int32 Message, Int32 Index)
        {
            THeaderSection Section = Sections[Index];
          _HD_ITEM HDItem = new _HD_ITEM();
            HDItem.Mask = CommCtrl.HDI_WIDTH | CommCtrl.HDI_TEXT | CommCtrl.HDI_FORMAT;
          HDItem.cxy = Section.Width;
          // The text is copied to unmanaged memory because the header reads it through a pointer;
          // the finally block frees it even if the send throws.
          HDItem.pszText = Marshal.StringToHGlobalAuto(Section.Text);
          try
          {
              TAlignment Alignment;
            // A null Text gives a length of 0.
            HDItem.cchTextMax = Section.Text?.Length ?? 0;
            Alignment = Section.Alignment;
            // Under right-to-left alignment, left and right justification are swapped before being
            // mapped to native format flags; every other alignment is centered.
            if (Section.UseRightToLeftAlignment())
              Controls.ChangeBiDiModeAlignment(ref Alignment);
            switch (Alignment)
            {
              case TAlignment.taLeftJustify :
                HDItem.fmt = CommCtrl.HDF_LEFT;
                break;
              case TAlignment.taRightJustify :
                HDItem.fmt = CommCtrl.HDF_RIGHT;
                break;
              default :
                HDItem.fmt = CommCtrl.HDF_CENTER;
                break;
            }
            // An owner-draw section gets no string flag, so its caption is painted by CNDrawItem
            // and DrawSection and not by the header.
            if (Section.Style == THeaderSectionStyle.hsOwnerDraw)
              HDItem.fmt |= CommCtrl.HDF_OWNERDRAW;
            else
              HDItem.fmt |= CommCtrl.HDF_STRING;
            if (Section.UseRightToLeftReading())
              HDItem.fmt |= CommCtrl.HDF_RTLREADING;
            // The image mask and flag are set only when an image list is assigned and the
            // section's image index is 0 or more, so -1 means no image.
            if ((Images != null) && (Section.FImageIndex >= 0))
            {
              HDItem.Mask |= CommCtrl.HDI_IMAGE;
              HDItem.fmt |= CommCtrl.HDF_IMAGE;
              HDItem.iImage = Section.FImageIndex;
            }
            Messages.SendStructMessage(Handle, (UInt32)Message, Section.Index, HDItem);
          }
          finally {
            Marshal.FreeHGlobal(HDItem.pszText);
          }
        }

        /// <summary>
        /// Nothing is sent before the window exists; CreateWnd then builds every item through
        /// UpdateSections.
        /// </summary>
        internal void UpdateSection(Int32 Index)
        {
          if (HandleAllocated())
            UpdateItem(ComCtrls._HDM_SETITEM, Index);
        }

        /// <summary>
        /// Rebuilds the native items from scratch. Item 0 is deleted once per existing item, which
        /// empties the header, and then one item is inserted per section in collection order. The
        /// rebuild is skipped while MoveSection is reordering, so the native order array it sets is
        /// not thrown away.
        /// </summary>
        internal void UpdateSections()
        {
          Int32 I;
          if (HandleAllocated() && !FUpdatingSectionOrder)
          {
            for (I = ComCtrls.SendMessage(Handle, CommCtrl.HDM_GETITEMCOUNT, 0, 0) - 1; I >= 0; I--)
              ComCtrls.SendMessage(Handle, CommCtrl.HDM_DELETEITEM, 0, 0);
            for (I = 0; I <= Sections.Count - 1; I++)
              UpdateItem(ComCtrls._HDM_INSERTITEM, I);
          }
        }

        /// <summary>
        /// After the base handling, each section that follows its parent's bidi mode is told about
        /// the change, but only when a window exists.
        /// </summary>
        [MessageMethod(Controls.CM_BIDIMODECHANGED)]
        public virtual void CMBiDiModeChanged(ref TMessage Message)
        {
          Int32 I;
          base.CMBiDiModeChanged(ref Message);
          if (HandleAllocated())
          {
            for (I = 0; I <= Sections.Count - 1; I++)
            {
              if (Sections[I].ParentBiDiMode)
                Sections[I].ParentBiDiModeChanged();
            }
          }
        }

        [MessageMethod(Controls.CN_DRAWITEM)]
        public virtual void CNDrawItem(ref TWMDrawItem Message)
        {
          Int32 SaveIndex;
          tagDRAWITEMSTRUCT DrawStruct;
          DrawStruct = Message.DrawItemStruct;
          SaveIndex = Windows.SaveDC(DrawStruct.hDC);
          FCanvas.Lock();
          try
          {
            FCanvas.Handle = DrawStruct.hDC;
            FCanvas.Font = Font;
            FCanvas.Brush.Color = (TColor)Graphics.clBtnFace;
            FCanvas.Brush.Style = TBrushStyle.bsSolid;
            // itemID is the native item index and is used directly as the Sections index; the
            // pressed flag comes from the ODS_SELECTED bit of itemState.
            DrawSection(Sections[(Int32)DrawStruct.itemID], DrawStruct.rcItem, (DrawStruct.itemState & Windows.ODS_SELECTED) != 0);
          }
          finally
          {
            FCanvas.Handle = 0;
            FCanvas.Unlock();
            Windows.RestoreDC(DrawStruct.hDC, SaveIndex);
          }
          // A nonzero result tells the system the item was drawn.
          Message.Result = 1;
        }

        [MessageMethod(Controls.CN_NOTIFY)]
        public virtual void CNNotify(ref TWMNotifyHC Message)
        {
          _HD_HITTESTINFO HitTest = new _HD_HITTESTINFO();
          object HitTestInfo;
          _HD_ITEM HDItem = new _HD_ITEM();
          THeaderSection Section;
          TSectionTrackState State;
          Int32 Pos;
          TSmallPoint P;
          tagNMHEADER Header;
          Header = Message.HDNotify;
          switch (Header.Hdr.code)
          {
            case CommCtrl.HDN_ITEMCLICKA :
            case CommCtrl.HDN_ITEMCLICKW :
              // A click is looked up by section ID, not by position; a null result from FindItemID
              // or the cast is passed on as it is.
              SectionClick(Sections.FindItemID(Header.Item) as THeaderSection);
              break;
            case CommCtrl.HDN_ITEMCHANGEDA :
            case CommCtrl.HDN_ITEMCHANGEDW :
              // Width changes are copied into the section's field directly, bypassing its Width
              // setter. OnSectionResize fires only when the width really changed.
              HDItem = (_HD_ITEM)Marshal.PtrToStructure(Header.PItem, typeof(_HD_ITEM));
              if ((HDItem.Mask & CommCtrl.HDI_WIDTH) != 0)
              {
                Section = Sections[Header.Item];
                if (Section.FWidth != HDItem.cxy)
                {
                  Section.FWidth = HDItem.cxy;
                  SectionResize(Section);
                }
              }
              break;
            case CommCtrl.HDN_ENDDRAG :
              // A zero result lets the header finish its own drop.
              Message.Result = 0;
              Pos = (Int32)Windows.GetMessagePos();
              // The drop point comes from the cursor position of the current message. Only its X
              // is converted to client coordinates; Y is then set to half the client height so the
              // hit test lands inside the header row.
              HitTest.Point.X = (Int16)(Pos & 0xFFFF);
              Windows.ScreenToClient(Handle, ref HitTest.Point);
              HitTest.Point.Y = ClientHeight / 2;
              HitTestInfo = HitTest;
              Messages.SendGetStructMessage(Handle, CommCtrl.HDM_HITTEST, 0, ref HitTestInfo, true);
              HitTest = (_HD_HITTESTINFO)HitTestInfo;
              HDItem.Mask = CommCtrl.HDI_ORDER;
              // A drop outside every item maps to the first position when left of the header, and
              // to the last when right of it or nowhere. With none of these flags set, FToIndex
              // keeps its earlier value.
              if (HitTest.Item < 0)
              {
                if ((HitTest.Flags & CommCtrl.HHT_TOLEFT) != 0)
                  FToIndex = 0;
                else
                  if (((HitTest.Flags & CommCtrl.HHT_TORIGHT) != 0) || ((HitTest.Flags & CommCtrl.HHT_NOWHERE) != 0))
                    FToIndex = Sections.Count - 1;
              }
              else
              {
                CommCtrl.Header_GetItem(Handle, HitTest.Item, ref HDItem);
                // Both indexes are display orders read with HDI_ORDER, so a drop onto the item
                // shown third gives FToIndex 2 whatever that item's collection index is.
                FToIndex = HDItem.iOrder;
              }
              CommCtrl.Header_GetItem(Handle, Header.Item, ref HDItem);
              FFromIndex = HDItem.iOrder;
              // The order values index Sections directly; the handler's answer decides whether the
              // move happens when capture is released.
              FSectionDragged = DoSectionDrag(Sections[FFromIndex], Sections[FToIndex]);
              break;
            case CommCtrl.NM_RELEASEDCAPTURE :
              if (FSectionDragged)
                DoSectionEndDrag();
              break;
            case CommCtrl.HDN_BEGINTRACKA :
            case CommCtrl.HDN_BEGINTRACKW :
            case CommCtrl.HDN_TRACKA :
            case CommCtrl.HDN_TRACKW :
            case CommCtrl.HDN_ENDTRACKA :
            case CommCtrl.HDN_ENDTRACKW :
              // The section is found by collection index, and the three tracking phases are
              // reduced to begin, move and end.
              Section = Sections[Header.Item];
              switch (Header.Hdr.code)
              {
                case CommCtrl.HDN_BEGINTRACKA :
                case CommCtrl.HDN_BEGINTRACKW :
                  State = TSectionTrackState.tsTrackBegin;
                  break;
                case CommCtrl.HDN_ENDTRACKA :
                case CommCtrl.HDN_ENDTRACKW :
                  State = TSectionTrackState.tsTrackEnd;
                  break;
                default :
                  State = TSectionTrackState.tsTrackMove;
                  break;
              }
              try
              {
                // On begin and move, the section, its current width and the cursor in client
                // coordinates are stored for the full-drag tracking in WndProc.
                if (State != TSectionTrackState.tsTrackEnd)
                {
                  FTrackSection = Section;
                  FTrackWidth = Section.Width;
                  Pos = (Int32)Windows.GetMessagePos();
                  P = TSmallPoint.Create((UInt32)Pos);
                  FTrackPos.X = P.X;
                  FTrackPos.Y = P.Y;
                  Windows.ScreenToClient(Handle, ref FTrackPos);
                }
                HDItem = (_HD_ITEM)Marshal.PtrToStructure(Header.PItem, typeof(_HD_ITEM));
                // The proposed width is clamped to the section's limits. With FMinWidth 20 and
                // FMaxWidth 200, 250 becomes 200. The result is reported to SectionTrack and
                // written back into the native structure at the offset of cxy, so the header
                // applies the clamped width.
                if (HDItem.cxy < Section.FMinWidth)
                  HDItem.cxy = Section.FMinWidth;
                if (HDItem.cxy > Section.FMaxWidth)
                  HDItem.cxy = Section.FMaxWidth;
                SectionTrack(Section, HDItem.cxy, State);
                Marshal.WriteInt32(Header.PItem, (int)Marshal.OffsetOf(typeof(_HD_ITEM), "cxy"), HDItem.cxy);
              }
              finally
              {
                // FTrackSection is cleared at the end of tracking even if a handler throws, which
                // stops WndProc from tracking any further mouse moves.
                if (State == TSectionTrackState.tsTrackEnd)
                  FTrackSection = null;
              }
              break;
          }
          // Header is a copied structure, so it is stored back into the message.
          Message.HDNotify = Header;
        }

        [MessageMethod(Messages.WM_LBUTTONDOWN)]
        public virtual void WMLButtonDown(ref TWMMouse Message)
        {
          Int32 FromSection;
          _HD_HITTESTINFO HitTest = new _HD_HITTESTINFO();
          object HitTestInfo;
          HitTest.Point.X = Message.Pos.X;
          HitTest.Point.Y = Message.Pos.Y;
          HitTestInfo = HitTest;
          FromSection = Messages.SendGetStructMessage(Handle, CommCtrl.HDM_HITTEST, 0, ref HitTestInfo, true);
          HitTest = (_HD_HITTESTINFO)HitTestInfo;
          if ((FromSection < 0) || ((HitTest.Flags & CommCtrl.HHT_ONHEADER) == 0) || Sections[FromSection].AllowClick)
            base.WMLButtonDown(ref Message);
        }

        [MessageMethod(Messages.WM_SIZE)]
        public virtual void WMSize(ref TWMSize Message)
        {
          Int32 I;
          THeaderSection Section;
          TList List;
          Int32 Remaining;
          Int32 ACount;
          Int32 Size1;
          Int32 SectionWidth;
          base.WMSize(ref Message);
          if (HandleAllocated() && ((Int32)TComponentHelper.get_ComponentState(this) & 2) == 0)
          {
            List = new TList();
            try
            {
              Remaining = ClientWidth;
              for (I = 0; I <= Sections.Count - 1; I++)
              {
                Section = Sections[I];
                if (Section.AutoSize)
                  List.Add(Section);
                else
                  Remaining -= Section.Width;
              }
              if (List.Count > 0)
              {
                Sections.BeginUpdate();
                try
                {
                  // Each pass gives every listed section Remaining / ACount, and the section at
                  // list position 0 also gets the remainder. With Remaining 250 and three sections
                  // that is 83, 83 and 84.
                  do
                  {
                    ACount = List.Count;
                    Size1 = Remaining % ACount;
                    SectionWidth = Remaining / ACount;
                    for (I = ACount - 1; I >= 0; I--)
                    {
                      Section = List.get_Items(I) as THeaderSection;
                      if (I == 0)
                        SectionWidth += Size1;
                      Section.Width = SectionWidth;
                    }
                    // Sections whose width reads back different from the share (for example 60
                    // instead of 83) leave the list, and their real width is taken from Remaining.
                    // The loop runs backwards so Delete does not shift the indexes still to be
                    // visited.
                    SectionWidth = Remaining / ACount;
                    for (I = ACount - 1; I >= 0; I--)
                    {
                      Section = List.get_Items(I) as THeaderSection;
                      if (I == 0)
                        SectionWidth += Size1;
                      if (Section.Width != SectionWidth)
                      {
                        List.Delete(I);
                        Remaining -= Section.Width;
                      }
                    }
                  } while (!((List.Count == 0) || (List.Count == ACount)));
                }
                finally {
                  Sections.EndUpdate();
                }
              }
            }
            finally {
              List.Free();
            }
          }
        }

        /// <summary>
        /// The window class is registered without CS_HREDRAW and CS_VREDRAW, so the control
        /// invalidates itself after every position or size change.
        /// </summary>
        [MessageMethod(Messages.WM_WINDOWPOSCHANGED)]
        public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
        {
          base.WMWindowPosChanged(ref Message);
          Invalidate();
        }

        /// <summary>
        /// Starts from a default section class and lets OnCreateSectionClass replace it. The new
        /// object is created with Sections as owner; the cast gives null if it is not a
        /// THeaderSection.
        /// </summary>
        protected internal virtual THeaderSection CreateSection()
        {
          THeaderSection Result;
          THeaderSection.wf SectionClass;
          SectionClass = THeaderSection.wf.azq;
          if (FOnCreateSectionClass != null)
            FOnCreateSectionClass(this, ref SectionClass);
          Result = SectionClass.__n44d8890f883820620ec58307(Sections) as THeaderSection;
          return Result;
        }

        /// <summary>
        /// Virtual factory; the constructor calls it to create FSections, as does
        /// AssignSectionsFromStream when it rebuilds them.
        /// </summary>
        protected internal virtual THeaderSections CreateSections()
        {
          THeaderSections Result;
          Result = new THeaderSections (this);
          return Result;
        }

        protected internal override void CreateParams(ref TCreateParams Params)
        {
          // The common-control classes are initialised before the window class is subclassed from
          // SysHeader32. The style bits come from Style, FullDrag, HotTrack and DragReorder, which
          // is why changing any of them recreates the window.
          ComCtrls.InitCommonControl(CommCtrl.ICC_LISTVIEW_CLASSES);
          base.CreateParams(ref Params);
          CreateSubClass(ref Params, "SysHeader32");
          Params.Style |= gv.HeaderStyles[(int)FStyle];
          if (FFullDrag)
            Params.Style |= CommCtrl.HDS_FULLDRAG;
          if (FHotTrack)
            Params.Style |= CommCtrl.HDS_HOTTRACK;
          if (FDragReorder)
            Params.Style |= CommCtrl.HDS_DRAGDROP;
          Params.WindowClass.style &= ~(uint)(Windows.CS_HREDRAW | Windows.CS_VREDRAW);
        }

        protected internal override void CreateWnd()
        {
          base.CreateWnd();
          // The image list handle is set only when the list already has one, because the window is
          // new.
          if ((Images != null) && Images.HandleAllocated())
            CommCtrl.Header_SetImageList(Handle, Images.Handle);
          // After a recreation, the sections saved by DestroyWnd are read back. Otherwise, the
          // native items are built from the current collection.
          if (FSectionStream != null)
            TCustomHeaderControl_AssignSectionsFromStream(this);
          else
            UpdateSections();
        }

        /// <summary>
        /// Only during a recreation are the sections written to FSectionStream, which is created on
        /// first use. Rewinding the stream to 0 lets CreateWnd read it from the start.
        /// </summary>
        protected internal override void DestroyWnd()
        {
          TWriter Writer;
          if ((ControlState & TControlState.csRecreating) != 0)
          {
            if (FSectionStream == null)
              FSectionStream = new TMemoryStream();
            Writer = new TWriter(FSectionStream, 1024);
            try
            {
              Writer.WriteCollection(FSections);
            }
            finally
            {
              Writer.Free();
              FSectionStream.Position = (int64)0;
            }
          }
          base.DestroyWnd();
        }

        /// <summary>
        /// Without an OnDrawSection handler, the section rectangle is just filled with the brush
        /// that CNDrawItem set.
        /// </summary>
        protected internal virtual void DrawSection(THeaderSection Section, TRect Rect, bool Pressed)
        {
          if (FOnDrawSection != null)
            FOnDrawSection(this, Section, Rect, Pressed);
          else
            FCanvas.FillRect(Rect);
        }

        /// <summary>
        /// Clears Images when the assigned image list is removed, so no freed list is left in use;
        /// SetImages asked for this notification.
        /// </summary>
        protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
          base.Notification(AComponent, Operation);
          if ((Operation == Elrevia.Vcl.TOperation.opRemove) && Object.Equals(AComponent, Images))
            Images = null;
        }

        /// <summary>
        /// Each of these virtual hooks just raises its event when a handler is assigned; with no
        /// handler, nothing happens.
        /// </summary>
        protected internal virtual void SectionClick(THeaderSection Section)
        {
          if (FOnSectionClick != null)
            FOnSectionClick(this, Section);
        }

        protected internal virtual void SectionDrag(THeaderSection FromSection, THeaderSection ToSection, ref bool AllowDrag)
        {
          if (FOnSectionDrag != null)
            FOnSectionDrag(this, FromSection, ToSection, ref AllowDrag);
        }

        protected internal virtual void SectionEndDrag()
        {
          if (FOnSectionEndDrag != null)
            FOnSectionEndDrag(this);
        }

        protected internal virtual void SectionResize(THeaderSection Section)
        {
          if (FOnSectionResize != null)
            FOnSectionResize(this, Section);
        }

        protected internal virtual void SectionTrack(THeaderSection Section, Int32 Width, TSectionTrackState State)
        {
          if (FOnSectionTrack != null)
            FOnSectionTrack(this, Section, Width, State);
        }

        /// <summary>
        /// The change link moves from the old list to the new one, so only the current list reports
        /// changes. The header's image list is set to the new handle, or to 0 when the value is
        /// null. Every item is then rebuilt, since image flags depend on whether a list is present.
        /// </summary>
        protected internal virtual void SetImages(TCustomImageList Value)
        {
          if (Images != null)
            Images.UnRegisterChanges(FImageChangeLink);
          FImages = Value;
          if (Images != null)
          {
            Images.RegisterChanges(FImageChangeLink);
            Images.FreeNotification(this);
            CommCtrl.Header_SetImageList(Handle, Images.Handle);
          }
          else
            CommCtrl.Header_SetImageList(Handle, 0);
          UpdateSections();
        }

        /// <summary>
        /// Reports live widths while a section is dragged with full-window drag on. It acts only on
        /// mouse moves while the mouse is captured and a track started in CNNotify is still active.
        /// </summary>
        protected internal override void WndProc(ref TMessage Message)
        {
          TWMMouse WMMouse;
          Int32 FinalWidth;
          Boolean Adjusted;
          if ((Message.Msg == Messages.WM_MOUSEMOVE) && TCustomHeaderControl_IsFullDrag(this) && (FTrackSection != null) && MouseCapture)
          {
            WMMouse = new TWMMouse(Message);
            // The width is the start width plus how far the cursor moved. With FTrackWidth 100,
            // FTrackPos.X 50 and XPos 20 it is 70. With FMinWidth 80 the excess becomes -10, and
            // XPos is shifted to 30, so the reported width is 100 + 30 - 50 = 80. An excess above
            // FMaxWidth is removed the same way.
            FinalWidth = FTrackWidth + WMMouse.XPos - FTrackPos.X;
            Adjusted = false;
            if (FinalWidth < FTrackSection.FMinWidth)
            {
              FinalWidth -= FTrackSection.FMinWidth;
              Adjusted = true;
            }
            if (FinalWidth > FTrackSection.FMaxWidth)
            {
              FinalWidth -= FTrackSection.FMaxWidth;
              Adjusted = true;
            }
            if (Adjusted)
              WMMouse.XPos = (Int16)(WMMouse.XPos - FinalWidth);
            SectionTrack(FTrackSection, FTrackWidth + WMMouse.XPos - FTrackPos.X, TSectionTrackState.tsTrackMove);
          }
          // The message always goes on to the base handler, whether or not tracking took place.
          base.WndProc(ref Message);
        }

        public TCustomHeaderControl(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
          // Clears every inherited control style and docks the control to the top. The image
          // change link is wired to ImageListChange before any list can be assigned.
          ControlStyle = 0;
          Align = TAlign.alTop;
          Height = 17;
          FSections = CreateSections();
          FCanvas = new TControlCanvas();
          ((TControlCanvas)FCanvas).Control = this;
          FImageChangeLink = new TChangeLink();
          FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
          FFullDrag = true;
          FDragReorder = false;
          FSectionDragged = false;
          FUpdatingSectionOrder = false;
          FSectionStream = null;
        }

        /// <summary>
        /// Disposed_ makes a second call do nothing. The canvas, sections, change link and any
        /// leftover section stream are freed before the base is disposed.
        /// </summary>
        public override void Dispose()
        {
          if (!Disposed_)
          {
            FCanvas.Free();
            FSections.Free();
            FImageChangeLink.Free();
            if (FSectionStream != null)
              FSectionStream.Free();
            base.Dispose();
            Disposed_ = true;
          }
        }

        /// <summary>
        /// The canvas is usable only inside CNDrawItem and DrawSection, where it is bound to the
        /// item's DC; outside them its handle is 0.
        /// </summary>
        [Browsable(false)]
        public TCanvas Canvas
        {
            get
            {
				TCanvas result = FCanvas;
				return result;
            }
        }

        /// <summary>
        /// Reverses the section order through a temporary copy, since assigning in place would
        /// overwrite sections not yet copied.
        /// </summary>
        public override void FlipChildren(bool AllLevels)
        {
          Int32 I;
          Int32 Dummy;
          THeaderSections Temp;
          Int32 OldFirstWidth;
          THeaderSection NewSection;
          if (HandleAllocated() && (Sections.Count > 0))
          {
            // Dummy is the client width minus every section but the last. With a client width of
            // 300 and widths 100, 80 and 60 it is 120; after the flip the new first section gets
            // 120 and the new last section gets the old first width, 100.
            Dummy = ClientWidth;
            OldFirstWidth = Sections[0].Width;
            for (I = 0; I <= Sections.Count - 2; I++)
              Dummy -= Sections[I].Width;
            Temp = new THeaderSections (this);
            try
            {
              for (I = 0; I <= Sections.Count - 1; I++)
              {
                NewSection = Temp.Add();
                NewSection.Assign(Sections[I]);
              }
              for (I = 0; I <= Sections.Count - 1; I++)
                Sections[I].Assign(Temp[Sections.Count - I - 1]);
            }
            finally {
              Temp.Free();
            }
            if (Sections.Count > 1)
            {
              Sections[Sections.Count - 1].Width = OldFirstWidth;
              Sections[0].Width = Dummy;
            }
            UpdateSections();
          }
        }

        [DefaultValue((short)TAlign.alTop)]
        [Browsable(true)]
        public TAlign Align
        {
            get
            {
				TAlign result = base.Align;
				return result;
            }
            set
            {
				base.Align = value;
            }
        }

        /// <summary>
        /// These get_, set_ and stored_ members pass straight through to the inherited Anchors,
        /// BiDiMode, Enabled and Font.
        /// </summary>
        public new TAnchors get_Anchors()
        {
			TAnchors result = base.Anchors;
			return result;
        }

        public new void set_Anchors(TAnchors Value)
        {
			base.Anchors = Value;
        }

        public new bool stored_Anchors()
        {
			bool result = base.stored_Anchors();
			return result;
        }

        public new TBiDiMode get_BiDiMode()
        {
			TBiDiMode result = base.BiDiMode;
			return result;
        }

        public new void set_BiDiMode(TBiDiMode Value)
        {
			base.BiDiMode = Value;
        }

        public new bool stored_BiDiMode()
        {
			bool result = base.stored_BiDiMode();
			return result;
        }

        [Browsable(true)]
        [DefaultValue(0)]
        public TBorderWidth BorderWidth
        {
            get
            {
				TBorderWidth result = base.BorderWidth;
				return result;
            }
            set
            {
				base.BorderWidth = value;
            }
        }

        [DefaultValue((short)TCursor.crDrag)]
        [Browsable(true)]
        public TCursor DragCursor
        {
            get
            {
				TCursor result = base.DragCursor;
				return result;
            }
            set
            {
				base.DragCursor = value;
            }
        }

        [DefaultValue((short)TDragKind.dkDrag)]
        [Browsable(true)]
        public TDragKind DragKind
        {
            get
            {
				TDragKind result = base.DragKind;
				return result;
            }
            set
            {
				base.DragKind = value;
            }
        }

        [DefaultValue((short)TDragMode.dmManual)]
        [Browsable(true)]
        public TDragMode DragMode
        {
            get
            {
				TDragMode result = base.DragMode;
				return result;
            }
            set
            {
				base.DragMode = value;
            }
        }

        /// <summary>
        /// The default of 0 means false, matching the value the constructor sets.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool DragReorder
        {
            get
            {
				bool result = FDragReorder;
				return result;
            }
            set
            {
				SetDragReorder(value);
            }
        }

        [Browsable(true)]
        public bool FullDrag
        {
            get
            {
				bool result = FFullDrag;
				return result;
            }
            set
            {
				SetFullDrag(value);
            }
        }

        [Browsable(true)]
        public bool HotTrack
        {
            get
            {
				bool result = FHotTrack;
				return result;
            }
            set
            {
				SetHotTrack(value);
            }
        }

        public new bool get_Enabled()
        {
			bool result = base.Enabled;
			return result;
        }

        public new void set_Enabled(bool Value)
        {
			base.Enabled = Value;
        }

        public new bool stored_Enabled()
        {
			bool result = base.stored_Enabled();
			return result;
        }

        public new TFont get_Font()
        {
			TFont result = base.Font;
			return result;
        }

        public new void set_Font(TFont Value)
        {
			base.Font = Value;
        }

        public new bool stored_Font()
        {
			bool result = base.stored_Font();
			return result;
        }

        [Browsable(true)]
        public TCustomImageList Images
        {
            get
            {
				TCustomImageList result = FImages;
				return result;
            }
            set
            {
				SetImages(value);
            }
        }

        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get
            {
				TSizeConstraints result = base.Constraints;
				return result;
            }
            set
            {
				base.Constraints = value;
            }
        }

        [Browsable(true)]
        public THeaderSections Sections
        {
            get
            {
				THeaderSections result = FSections;
				return result;
            }
            set
            {
				SetSections(value);
            }
        }

        [Browsable(true)]
        public THeaderStyle  Style
        {
            get
            {
				THeaderStyle result = FStyle;
				return result;
            }
            set
            {
				SetStyle(value);
            }
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        public TCustomHCCreateSectionClassEvent get_OnCreateSectionClass()
        {
			TCustomHCCreateSectionClassEvent result = FOnCreateSectionClass;
			return result;
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCreateSectionClass(TCustomHCCreateSectionClassEvent Value)
        {
			FOnCreateSectionClass = Value;
        }

		/// <summary>
		/// Each event holds a single handler. Adding one replaces whatever handler was there
		/// before, and removing clears it only when the same delegate is passed; the accessors are
		/// synchronized on the instance.
		/// </summary>
		public event TCustomHCCreateSectionClassEvent OnCreateSectionClass
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCreateSectionClass(value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{ if (Object.ReferenceEquals(get_OnCreateSectionClass(), value)) set_OnCreateSectionClass(null);}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
        public TCustomDrawSectionEvent get_OnDrawSection()
        {
			TCustomDrawSectionEvent result = FOnDrawSection;
			return result;
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawSection(TCustomDrawSectionEvent Value)
        {
			FOnDrawSection = Value;
        }

		public event TCustomDrawSectionEvent OnDrawSection
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnDrawSection(value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{ if (Object.ReferenceEquals(get_OnDrawSection(), value)) set_OnDrawSection(null);}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
        public TCustomSectionNotifyEvent get_OnSectionClick()
        {
			TCustomSectionNotifyEvent result = FOnSectionClick;
			return result;
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSectionClick(TCustomSectionNotifyEvent Value)
        {
			FOnSectionClick = Value;
        }

		public event TCustomSectionNotifyEvent OnSectionClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnSectionClick(value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{ if (Object.ReferenceEquals(get_OnSectionClick(), value)) set_OnSectionClick(null);}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
        public TSectionDragEvent get_OnSectionDrag()
        {
			TSectionDragEvent result = FOnSectionDrag;
			return result;
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSectionDrag(TSectionDragEvent Value)
        {
			FOnSectionDrag = Value;
        }

		public event TSectionDragEvent OnSectionDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnSectionDrag(value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{ if (Object.ReferenceEquals(get_OnSectionDrag(), value)) set_OnSectionDrag(null);}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnSectionEndDrag()
        {
			TNotifyEvent result = FOnSectionEndDrag;
			return result;
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSectionEndDrag(TNotifyEvent Value)
        {
			FOnSectionEndDrag = Value;
        }

		public event TNotifyEvent OnSectionEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnSectionEndDrag(value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{ if (Object.ReferenceEquals(get_OnSectionEndDrag(), value)) set_OnSectionEndDrag(null);}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
        public TCustomSectionNotifyEvent get_OnSectionResize()
        {
			TCustomSectionNotifyEvent result = FOnSectionResize;
			return result;
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSectionResize(TCustomSectionNotifyEvent Value)
        {
			FOnSectionResize = Value;
        }

		public event TCustomSectionNotifyEvent OnSectionResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnSectionResize(value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{ if (Object.ReferenceEquals(get_OnSectionResize(), value)) set_OnSectionResize(null);}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
        public TCustomSectionTrackEvent get_OnSectionTrack()
        {
			TCustomSectionTrackEvent result = FOnSectionTrack;
			return result;
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSectionTrack(TCustomSectionTrackEvent Value)
        {
			FOnSectionTrack = Value;
        }

		public event TCustomSectionTrackEvent OnSectionTrack
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnSectionTrack(value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{ if (Object.ReferenceEquals(get_OnSectionTrack(), value)) set_OnSectionTrack(null);}
		}

        /// <summary>
        /// Makes sure the ComCtrls class constructor has run before this type is used.
        /// </summary>
        static TCustomHeaderControl()
        {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
        }

        /// <summary>
        /// Runs from CreateWnd once the window has been recreated. The old collection is freed and
        /// a fresh one created. ReadValue consumes the value marker written by WriteCollection
        /// before ReadCollection loads the saved items. Freeing the stream and setting it to null
        /// means a later CreateWnd builds from the collection again.
        /// </summary>
        private static void TCustomHeaderControl_AssignSectionsFromStream([In] TCustomHeaderControl Self)
        {
          TReader Reader;
          if (Self.FSectionStream != null)
          {
            Self.FSections.Free();
            Self.FSections = Self.CreateSections();
            Reader = new TReader(Self.FSectionStream, 1024);
            try
            {
              Reader.ReadValue();
              Reader.ReadCollection(Self.Sections);
            }
            finally {
              Reader.Free();
            }
            Self.FSectionStream.Free();
            Self.FSectionStream = null;
          }
        }

        /// <summary>
        /// True only when FullDrag is set and the system's drag-full-windows setting is both
        /// readable and turned on.
        /// </summary>
        private static bool TCustomHeaderControl_IsFullDrag([In] TCustomHeaderControl Self)
        {
          bool Result;
          LongBool Dummy = new LongBool();
          Boolean HaveFullDrag;
          if (Self.FullDrag && (Windows.SystemParametersInfo(Windows.SPI_GETDRAGFULLWINDOWS, 0, ref Dummy, 0) != ((LongBool)0)) && (Dummy != ((LongBool)0)))
            HaveFullDrag = true;
          else
            HaveFullDrag = false;
          Result = HaveFullDrag;
          return Result;
        }

        /// <summary>
        /// FUpdatingSectionOrder is raised while the section is moved, so UpdateSections does not
        /// rebuild the items in the middle of the move. The flag is lowered in the finally block
        /// even if something throws.
        /// </summary>
        private static void TCustomHeaderControl_MoveSection([In] TCustomHeaderControl Self, THeaderSection FromSection, THeaderSection ToSection)
        {
          Int32 I;
          Int32[] SectionOrder;
          Self.FUpdatingSectionOrder = true;
          try
          {
            // The dragged section is found by ID and moved to the target's index. The new order
            // array then lists section IDs in collection order, and this array is sent to the
            // header.
            Self.Sections.FindItemID(FromSection.ID).Index = ToSection.Index;
            SectionOrder = new Int32[Self.Sections.Count];
            for (I = 0; I <= Self.Sections.Count - 1; I++)
              SectionOrder[I] = Self.Sections[I].ID;
            CommCtrl.Header_SetOrderArray(Self.Handle, Self.Sections.Count, SectionOrder);
          }
          finally {
            Self.FUpdatingSectionOrder = false;
          }
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class wh : TWinControl.lm
        {
            /// <summary>
            /// Records TCustomHeaderControl as the instance type and TWinControl.lm.apf as the
            /// class parent.
            /// </summary>
            public wh() {
              FInstanceTypeHandle = typeof(TCustomHeaderControl ).TypeHandle;
              this.FClassParent = TWinControl .lm.apf;
            }
            /// <summary>
            /// Stores one shared instance in azs and ensures the class constructor of
            /// TCustomHeaderControl has run.
            /// </summary>
            static wh() {
              azs = new TCustomHeaderControl.wh();
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomHeaderControl ).TypeHandle);
            }
            /// <summary>
            /// Creates a TCustomHeaderControl with AOwner and returns it as object.
            /// </summary>
            public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
              Object Result;
              Result = new TCustomHeaderControl(AOwner);
              return Result;
            }
        }
    }
}
