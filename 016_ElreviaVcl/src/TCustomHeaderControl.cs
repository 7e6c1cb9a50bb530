/*
 * Wraps the native header control as a component that keeps a THeaderSections collection in step
 * with its window. Property setters store a field and recreate the window. CreateParams turns
 * those fields into style bits, and CreateWnd sends the sections back, either from the stream
 * DestroyWnd saved during a recreate or through UpdateSections. CNNotify maps native notifications
 * to sections, mostly through GetSectionFromIndex, and raises click, check, resize, track and drag
 * events. A drag's source and target positions are recorded at HDN_ENDDRAG and applied to the
 * collection when capture is released, while WMSize spreads spare client width over AutoSize
 * sections.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TCustomHeaderControl : TWinControl
	{
		/// <summary>
		/// Reads the native order array, which holds item indices in left-to-right order, and scans
		/// it for Index. It returns the section stored at the position where Index is found: with
		/// order [2,0,1] and Index 0 the match is at position 1, so Sections[1] comes back. No
		/// match gives null, and the scan does not stop early, so a later match would win.
		/// </summary>
		internal THeaderSection GetSectionFromIndex(int Index)
		{
			THeaderSection tempResult;

			int[] Array = default(int[]);
			{
				// Sizes the buffer to Sections.Count and copies any earlier contents. Array starts
				// null, so this only allocates a zeroed buffer, and a negative count gives an
				// empty one.
				int length = 0;
				int[] tempArray;
				length = Sections.Count;
				tempArray = Array;
				int size = length;
				if (length < 0)
					size = 0;
				int[] NewArray = new int[size];
				if (length > 0 && tempArray != null)
				{
					int count;
					count = tempArray.Length;
					if (count > length)
						count = length;
					if (count > 0)
						System.Array.Copy(tempArray,  NewArray,  count);
				}
				Array = NewArray;
			}
			// The native control fills the buffer; this reads Handle, so it works on the live
			// window.
			CommCtrl.Header_GetOrderArray(Handle,  Sections.Count,  ref Array);
			tempResult = null;
			{
				int _2;
				int _1;
				int _3;
				_1 = 0;
				// The loop bound is inclusive, so _2 is raised by one before the do-while. An
				// empty array skips the loop entirely.
				_2 = (Array != null ? Array.Length : 0) - 1;
				_3 = _1;
				if (_2 >= _3)
				{
					_2 = _2 + 1;
					do
					{
						if (Array[_3] == Index)
							tempResult = Sections[_3];
						_3 = _3 + 1;
					}
					while(!(_3 == _2));
				}
			};
			return tempResult;
		}

		/// <summary>
		/// AllowDrag starts true, so with no handler the drag is accepted. A SectionDrag override
		/// or an OnSectionDrag handler can clear it to veto the drag.
		/// </summary>
		internal bool DoSectionDrag(THeaderSection FromSection, THeaderSection ToSection)
		{
			bool AllowDrag;
			AllowDrag = true;
			SectionDrag(FromSection, ToSection, ref AllowDrag);
			return AllowDrag;
		}

		/// <summary>
		/// Runs once capture is released after an accepted drag. It clears the flag first, then
		/// moves the section using the FFromIndex and FToIndex order positions captured at
		/// HDN_ENDDRAG as collection indices. SectionEndDrag is raised last, so handlers see the
		/// new order.
		/// </summary>
		internal void DoSectionEndDrag()
		{
			FSectionDragged = false;
			CommCtrlSectionOrderChanged(this, Sections[FFromIndex], Sections[FToIndex]);
			SectionEndDrag();
		}

		/// <summary>
		/// Change-link callback wired in the constructor; Sender is the image list. Its current
		/// handle is re-sent to the window before every section is refreshed, so image indices
		/// refer to the updated list.
		/// </summary>
		internal void ImageListChange(object Sender)
		{
			CommCtrl.Header_SetImageList(Handle, (Sender as TCustomImageList).Handle);
			UpdateSections();
		}

		/// <summary>
		/// Drag reorder, full drag, hot track and style each become style bits that CreateParams
		/// fixes when the window is created. Their setters therefore store a changed value and
		/// recreate the window, and an unchanged value does nothing.
		/// </summary>
		internal void SetDragReorder([In] bool Value)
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
		/// Copies the given sections into the existing collection through Assign, so the control
		/// keeps its own FSections instance.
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
		/// CreateParams adds these three styles only on Windows 5.1 or later with themes enabled.
		/// The window is recreated only under that same condition and only when a handle exists.
		/// Otherwise the stored field takes effect when the window is next created.
		/// </summary>
		internal void SetCheckBoxes(bool Value)
		{
			if (FCheckBoxes != Value)
			{
				FCheckBoxes = Value;
				if (SysUtils.CheckWin32Version(5, 1) && Themes.ThemeServices().ThemesEnabled && HandleAllocated())
					RecreateWnd();
			}
		}

		internal void SetNoSizing(bool Value)
		{
			if (FNoSizing != Value)
			{
				FNoSizing = Value;
				if (SysUtils.CheckWin32Version(5, 1) && Themes.ThemeServices().ThemesEnabled && HandleAllocated())
					RecreateWnd();
			}
		}

		internal void SetOverflow(bool Value)
		{
			if (FOverflow != Value)
			{
				FOverflow = Value;
				if (SysUtils.CheckWin32Version(5, 1) && Themes.ThemeServices().ThemesEnabled && HandleAllocated())
					RecreateWnd();
			}
		}

		/// <summary>
		/// Builds an HD_ITEM for Sections[Index] and sends it with the given message, passing the
		/// section's own Index as the item number. The text is copied into unmanaged memory for the
		/// call and freed in finally, even if sending throws.
		/// </summary>
		internal void UpdateItem(int Message, int Index)
		{
			THeaderSection Section = Sections[Index];
			_HD_ITEM Item = default(_HD_ITEM);
			Item.Mask = 7u /*HDI_WIDTH or HDI_TEXT or HDI_FORMAT*/;
			Item.cxy = Section.Width;
			Item.pszText = System.Runtime.InteropServices.Marshal.StringToHGlobalAuto(Section.Text);
			try
			{
				TAlignment Alignment;
				// cchTextMax is the text's character count, or zero for a null Text.
				string Text = Section.Text;
				if (Text == null)
					Item.cchTextMax = 0;
				else
					Item.cchTextMax = Text.Length;
				// For right-to-left sections the alignment goes through ChangeBiDiModeAlignment
				// before the switch maps it. Any value other than left or right justify becomes
				// HDF_CENTER.
				Alignment = Section.Alignment;
				if (Section.UseRightToLeftAlignment())
					Controls.ChangeBiDiModeAlignment(ref Alignment);
				switch (Alignment)
				{
					case TAlignment.taLeftJustify:
						Item.fmt = 0 /*HDF_LEFT*/;
						break;
					case TAlignment.taRightJustify:
						Item.fmt = 1 /*HDF_RIGHT*/;
						break;
					default:
						Item.fmt = 2 /*HDF_CENTER*/;
						break;
				}
				// Format flags are ORed onto the alignment bit. For example, a right-justified
				// owner-draw section with a check box gives 1 | 0x8000 | 0x40 = 0x8041.
				if (Section.Style == THeaderSectionStyle.hsOwnerDraw)
					Item.fmt = Item.fmt | 0x8000 /*HDF_OWNERDRAW*/;
				else
					Item.fmt = Item.fmt | 0x4000 /*HDF_STRING*/;
				if (Section.CheckBox)
					Item.fmt = Item.fmt | 0x40 /*HDF_CHECKBOX*/;
				if (Section.Checked)
					Item.fmt = Item.fmt | 0x80 /*HDF_CHECKED*/;
				if (Section.FixedWidth)
					Item.fmt = Item.fmt | 0x100 /*HDF_FIXEDWIDTH*/;
				if (Section.UseRightToLeftReading())
					Item.fmt = Item.fmt | 0x4 /*HDF_RTLREADING*/;
				// The image is attached only when an image list is assigned and the section's
				// image index is non-negative. Otherwise HDI_IMAGE stays out of the mask and
				// iImage is not sent.
				if (Images != null && Section.FImageIndex >= 0)
				{
					Item.Mask = Item.Mask | 0x20u /*HDI_IMAGE*/;
					Item.fmt = Item.fmt | 0x800 /*HDF_IMAGE*/;
					Item.iImage = Section.FImageIndex;
				}
				Messages.SendStructMessage(Handle, (uint)Message, new IntPtr(Section.Index), Item);
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(Item.pszText);
			}
		}

		/// <summary>
		/// Sends one section's current data to the window. With no handle it does nothing, and
		/// CreateWnd later sends the sections.
		/// </summary>
		internal void UpdateSection(int Index)
		{
			if (HandleAllocated())
				UpdateItem(ComCtrls._HDM_SETITEM, Index);
		}

		[MessageMethod(45116 /*CM_BIDIMODECHANGED*/)]
		public virtual void CMBiDiModeChanged(ref TMessage Message)
		{
			// After the inherited handling, each section that follows its parent's BiDiMode is
			// told to refresh. Sections with their own BiDiMode are left as they are.
			base.CMBiDiModeChanged(ref Message);
			if (HandleAllocated())
			{
				int I;
				{
					int _1;
					int _2;
					int _3;
					_1 = 0;
					_2 = Sections.Count - 1;
					_3 = _1;
					if (_2 >= _3)
					{
						_2 = _2 + 1;
						do
						{
							I = _3;
							if (Sections[I].ParentBiDiMode)
								Sections[I].ParentBiDiModeChanged();
							_3 = _3 + 1;
						}
						while(!(_3 == _2));
					}
				};
			}
		}
		
		/// <summary>
		/// Owner-draw handler. It saves the DC state and locks the shared canvas, then binds the
		/// canvas to the item's DC with the control font and a solid button-face brush. DrawSection
		/// then paints the section for itemID, with the pressed flag taken from ODS_SELECTED.
		/// </summary>
		[MessageMethod(48171 /*CN_DRAWITEM*/)]
		public virtual void CNDrawItem(ref TWMDrawItem Message)
		{
			TWMDrawItem  withVar0 = Message;
			int SaveIndex;
			tagDRAWITEMSTRUCT  withVar1 = withVar0.DrawItemStruct;
			SaveIndex = Windows.SaveDC(withVar1.hDC);
			FCanvas.Lock();
			try
			{
				FCanvas.Handle = withVar1.hDC;
				FCanvas.Font = Font;
				FCanvas.Brush.Color = TColor.clBtnFace;
				FCanvas.Brush.Style = TBrushStyle.bsSolid;
				DrawSection(Sections[(int)withVar1.itemID], withVar1.rcItem, (withVar1.itemState & 1u /*ODS_SELECTED*/) != 0);
			}
			finally
			{
				// The canvas is detached before it is unlocked, and the DC is restored last. After
				// the message the canvas holds no DC, and the DC's selected objects are back as
				// they were.
				FCanvas.Handle = IntPtr.Zero;
				FCanvas.Unlock();
				Windows.RestoreDC(withVar1.hDC, SaveIndex);
			}
			// A result of 1 reports that the item was drawn.
			Message.Result = new IntPtr(1);
		}
		
		/// <summary>
		/// Translates header notifications into section events. Item clicks index Sections directly
		/// with the notification's item number, while the other cases go through
		/// GetSectionFromIndex. At the end the notification struct, possibly changed, is copied
		/// back into Message.
		/// </summary>
		[MessageMethod(48206 /*CN_NOTIFY*/)]
		public virtual void CNNotify(ref TWMNotifyHC Message)
		{
			_HD_ITEM Info = default(_HD_ITEM);
			_HD_HITTESTINFO HitTestInfo = default(_HD_HITTESTINFO);
			THeaderSection Section;
			TSectionTrackState State=default(TSectionTrackState);
			int Pos=0;
			tagNMHEADER withVar0 = Message.HDNotify;
			switch (withVar0.Hdr.code)
			{
				case -322 /*HDN_ITEMCLICKW*/: case -302 /*HDN_ITEMCLICKA*/:
					SectionClick(Sections[withVar0.Item]);
					break;
				case -316 /*HDN_ITEMSTATEICONCLICK*/:
					Info = (_HD_ITEM)System.Runtime.InteropServices.Marshal.PtrToStructure(withVar0.PItem, typeof(_HD_ITEM));
					// A click on the state icon flips the Checked state of the matching section.
					Section = GetSectionFromIndex(withVar0.Item);
					Section.Checked = !Section.Checked;
					break;
				case -321 /*HDN_ITEMCHANGEDW*/: case -301 /*HDN_ITEMCHANGEDA*/:
					Info = (_HD_ITEM)System.Runtime.InteropServices.Marshal.PtrToStructure(withVar0.PItem, typeof(_HD_ITEM));
					// Only width changes are handled. The field is written directly, and
					// SectionResize fires only when the stored width actually differs, so a
					// repeated notification with the same width raises no event.
					if ((Info.Mask & 1u /*HDI_WIDTH*/) != 0)
					{
						Section = GetSectionFromIndex(withVar0.Item);
						if (Section.FWidth != Info.cxy)
						{
							Section.FWidth = Info.cxy;
							SectionResize(Section);
						}
					}
					break;
				case -328 /*HDN_TRACKW*/: case -327 /*HDN_ENDTRACKW*/: case -326 /*HDN_BEGINTRACKW*/: case -308 /*HDN_TRACKA*/: case -307 /*HDN_ENDTRACKA*/: case -306 /*HDN_BEGINTRACKA*/:
					Section = GetSectionFromIndex(withVar0.Item);
					// End codes give tsTrackEnd, begin codes give tsTrackBegin, and the remaining
					// move codes give tsTrackMove.
					switch (withVar0.Hdr.code)
					{
						case -327 /*HDN_ENDTRACKW*/: case -307 /*HDN_ENDTRACKA*/:
							State = TSectionTrackState.tsTrackEnd;
							break;
						case -326 /*HDN_BEGINTRACKW*/: case -306 /*HDN_BEGINTRACKA*/:
							State = TSectionTrackState.tsTrackBegin;
							break;
						default:
							State = TSectionTrackState.tsTrackMove;
							break;
					}
					try
					{
						// On begin and move, the tracked section is recorded together with its
						// width at that moment and the cursor position in client coordinates.
						// WndProc needs these for full-window dragging.
						if (State != TSectionTrackState.tsTrackEnd)
						{
							FTrackSection = Section;
							FTrackWidth = Section.Width;
							Pos = (int)Windows.GetMessagePos();
							TSmallPoint  tempVar0 = Types.SmallPoint((uint)Pos);
							FTrackPos.X = tempVar0.X;
							FTrackPos.Y = tempVar0.Y;
							Windows.ScreenToClient(Handle, ref FTrackPos);
						}
						Info = (_HD_ITEM)System.Runtime.InteropServices.Marshal.PtrToStructure(withVar0.PItem, typeof(_HD_ITEM));
						// The proposed width is clamped to the minimum first and then the maximum,
						// so if FMinWidth exceeded FMaxWidth the maximum would win. For example,
						// with min 20 and max 200, a proposed 250 becomes 200.
						if (Info.cxy < Section.FMinWidth)
							Info.cxy = Section.FMinWidth;
						if (Info.cxy > Section.FMaxWidth)
							Info.cxy = Section.FMaxWidth;
						SectionTrack(Section, Info.cxy, State);
						// The clamped width is written back into the native HD_ITEM at the cxy
						// field's offset. The header control then uses the limited width instead
						// of the one it proposed.
						System.Runtime.InteropServices.Marshal.WriteInt32(withVar0.PItem, (int)System.Runtime.InteropServices.Marshal.OffsetOf(typeof(_HD_ITEM), "cxy"), Info.cxy);
					}
					finally
					{
						// FTrackSection is cleared on end even if a handler throws. WndProc then
						// stops treating mouse moves as tracking.
						if (State == TSectionTrackState.tsTrackEnd)
							FTrackSection = null;
					}
					break;
				case -311 /*HDN_ENDDRAG*/:
					// A zero result lets the header control carry out its own reorder.
					Message.Result = IntPtr.Zero;
					Pos = (int)Windows.GetMessagePos();
					// The hit point uses the cursor's screen X converted to client coordinates and
					// the vertical middle of the client area. Only the horizontal drop position
					// therefore matters.
					HitTestInfo.Point.X = (short)(Pos & 0xFFFF);
					Windows.ScreenToClient(Handle, ref HitTestInfo.Point);
					HitTestInfo.Point.Y = ClientHeight / 2;
					object HitTestObject = HitTestInfo;
					Messages.SendGetStructMessage(Handle, 4614 /*HDM_HITTEST*/, IntPtr.Zero, ref HitTestObject, true);
					HitTestInfo = (_HD_HITTESTINFO)HitTestObject;
					Info.Mask = 0x80u /*HDI_ORDER*/;
					// A drop outside all items maps to position 0 when it is to the left, and to
					// the last position when it is to the right or nowhere. With none of these
					// flags, FToIndex keeps its previous value. A drop on an item takes that
					// item's display order.
					if (HitTestInfo.Item < 0)
					{
						if ((HitTestInfo.Flags & 0x800u /*HHT_TOLEFT*/) != 0)
							FToIndex = 0;
						else
							if (((HitTestInfo.Flags & 0x400u /*HHT_TORIGHT*/) != 0) || ((HitTestInfo.Flags & 1u /*HHT_NOWHERE*/) != 0))
								FToIndex = Sections.Count - 1;
					}
					else
					{
						CommCtrl.Header_GetItem(Handle, HitTestInfo.Item, ref Info);
						FToIndex = Info.iOrder;
					}
					// Info's mask still asks only for HDI_ORDER, so this reads the dragged item's
					// display order as the source position.
					CommCtrl.Header_GetItem(Handle, withVar0.Item, ref Info);
					FFromIndex = Info.iOrder;
					// FSectionDragged records whether the drag was allowed. Moving the section in
					// the collection waits until NM_RELEASEDCAPTURE.
					FSectionDragged = DoSectionDrag(Sections[FFromIndex], Sections[FToIndex]);
					break;
				case -16 /*NM_RELEASEDCAPTURE*/:
					// Only a drag that was accepted at HDN_ENDDRAG is applied to the collection
					// when capture is released.
					if (FSectionDragged)
						DoSectionEndDrag();
					break;
			}
			Message.HDNotify = withVar0;
		}
		
		/// <summary>
		/// Hit-tests the press point. The inherited handler runs unless the press lands on the body
		/// of a section whose AllowClick is false. A negative item index, or a hit without
		/// HHT_ONHEADER such as a divider, is always passed on.
		/// </summary>
		[MessageMethod(513 /*WM_LBUTTONDOWN*/)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			int I;
			_HD_HITTESTINFO HitTestInfo = default(_HD_HITTESTINFO);
			HitTestInfo.Point.X = Message.Pos.X;
			HitTestInfo.Point.Y = Message.Pos.Y;
			object HitTestObject = HitTestInfo;
			I = (int)Messages.SendGetStructMessage(Handle, 4614 /*HDM_HITTEST*/, IntPtr.Zero, ref HitTestObject, true);
			HitTestInfo = (_HD_HITTESTINFO)HitTestObject;
			if ((I < 0) || !((HitTestInfo.Flags & 2u /*HHT_ONHEADER*/) != 0) || Sections[I].AllowClick)
				base.WMLButtonDown(ref Message);
		}
		
		/// <summary>
		/// After a resize, except while loading, spreads the width that fixed-width sections leave
		/// over the AutoSize sections. A section that did not keep its assigned share leaves the
		/// split, and its actual width is taken off the pool. The split repeats until a pass
		/// removes no section or none are left.
		/// </summary>
		[MessageMethod(5 /*WM_SIZE*/)]
		public virtual void WMSize(ref TWMSize Message)
		{
			base.WMSize(ref Message);
			if (HandleAllocated() && (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csLoading) == 0))
			{
				int I;
				THeaderSection Section;
				TList AutoSizeList = new TList();
				try
				{
					int OldWidth, NewWidth, Count, Extra;
					int _4;
					{
						int _1;
						int _2;
						int _3;
						NewWidth = ClientWidth;
						_1 = 0;
						_2 = Sections.Count - 1;
						_3 = _1;
						if (_2 >= _3)
						{
							_2 = _2 + 1;
							do
							{
								I = _3;
								Section = Sections[I];
								if (Section.AutoSize)
									AutoSizeList.Add(Section);
								else
									NewWidth -= Section.Width;
								_3 = _3 + 1;
							}
							while(!(_3 == _2));
						}
					};
					if (AutoSizeList.Count > 0)
					{
						// The width assignments below are wrapped in BeginUpdate and EndUpdate,
						// and EndUpdate runs in finally.
						Sections.BeginUpdate();
						try
						{
							// Each pass that does not end the loop removes at least one section,
							// because the loop stops when the count is unchanged. The loop
							// therefore always terminates.
							do
							{
								// Example: 200 pixels over 3 sections gives a share of 66 with a
								// remainder of 2. Sections are assigned from the last index down,
								// and index 0 gets 66 + 2 = 68.
								Count = AutoSizeList.Count;
								Extra = NewWidth % Count;
								OldWidth = NewWidth / Count;
								_4 = Count - 1;
								if (_4 >= 0)
								{
									do
									{
										Section = AutoSizeList[_4] as THeaderSection;
										if (_4 == 0)
											OldWidth = OldWidth + Extra;
										Section.Width = OldWidth;
										--_4;
									}
									while(!(_4 == -1));
								}
								// The second pass recomputes the same shares and drops any section
								// whose Width now reads differently from its share. Subtracting
								// that width leaves the rest of the pool for the sections that
								// remain.
								OldWidth = NewWidth / Count;
								_4 = Count - 1;
								if (_4 >= 0)
								{
									do
									{
										Section = AutoSizeList[_4] as THeaderSection;
										if (_4 == 0)
											OldWidth = OldWidth + Extra;
										if (Section.Width != OldWidth)
										{
											AutoSizeList.Delete(_4);
											NewWidth -= Section.Width;
										}
										--_4;
									}
									while(!(_4 == -1));
								}
							}
							while(!((AutoSizeList.Count == 0) || (AutoSizeList.Count == Count)));
						}
						finally
						{
							Sections.EndUpdate();
						}
					}
				}
				finally
				{
					AutoSizeList.Free();
				}
			}
		}
		
		/// <summary>
		/// Repaints the whole control after every move or resize. CreateParams removes the class's
		/// horizontal and vertical redraw styles.
		/// </summary>
		[MessageMethod(71 /*WM_WINDOWPOSCHANGED*/)]
		public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
		{
			base.WMWindowPosChanged(ref Message);
			Invalidate();
		}
		
		/// <summary>
		/// The OnCreateSectionClass handler, if set, can replace the value passed by reference.
		/// That value's __n44d8890f883820620ec58307 method then builds the section from Sections. A
		/// result that is not a THeaderSection becomes null through the as cast.
		/// </summary>
		protected internal virtual THeaderSection CreateSection()
		{
			THeaderSection tempResult;

			THeaderSection.vr Section = THeaderSection.vr.bcm;
			if (FOnCreateSectionClass != null)
			{
				FOnCreateSectionClass(this,  ref Section);
			}
			tempResult = Section.__n44d8890f883820620ec58307(Sections) as THeaderSection;
			return tempResult;
		}
		
		protected internal virtual THeaderSections CreateSections()
		{
			THeaderSections tempResult;
			tempResult = new THeaderSections(this);
			return tempResult;
		}

		/// <summary>
		/// Initialises the common controls class and subclasses the native header window class. The
		/// base style comes from gv.HeaderStyles indexed by FStyle, and the stored flags are ORed
		/// on.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			ComCtrls.InitCommonControl(CommCtrl.ICC_LISTVIEW_CLASSES);
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "SysHeader32");
			Params.Style = Params.Style | gv.HeaderStyles[(byte) FStyle];
			if (FFullDrag)
				Params.Style = Params.Style | 0x80u /*HDS_FULLDRAG*/;
			if (FHotTrack)
				Params.Style = Params.Style | 0x4u /*HDS_HOTTRACK*/;
			if (FDragReorder)
				Params.Style = Params.Style | 0x40u /*HDS_DRAGDROP*/;  // dragdrop
			// Clearing CS_HREDRAW and CS_VREDRAW stops the window class from forcing a repaint on
			// every resize; WMWindowPosChanged invalidates instead.
			Params.WindowClass.style = Params.WindowClass.style & ~(3u /*CS_HREDRAW or CS_VREDRAW*/);
			// Check boxes, overflow and no-sizing are added only on version 5.1 or later with
			// themes enabled, the same condition their setters use.
			if (SysUtils.CheckWin32Version(5, 1) && Themes.ThemeServices().ThemesEnabled)
			{
				if (FCheckBoxes)
					Params.Style = Params.Style | 0x400u /*HDS_CHECKBOXES*/;
				if (FOverflow)
					Params.Style = Params.Style | 0x1000u /*HDS_OVERFLOW*/;
				if (FNoSizing)
					Params.Style = Params.Style | 0x800u /*HDS_NOSIZING*/;
			}
		}

		/// <summary>
		/// The image list is set first so that sections sent afterwards can use image indices. A
		/// stream saved by DestroyWnd during recreation is reloaded into a fresh collection;
		/// otherwise every section is sent to the new window.
		/// </summary>
		[UIPermissionAttribute(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			if (Images != null && Images.HandleAllocated())
				CommCtrl.Header_SetImageList(Handle, Images.Handle);
			if (FSectionStream != null)
				CommCtrlSectionLoad(this);
			else
				UpdateSections();
		}
		
		/// <summary>
		/// Only when the window is being recreated, the sections are serialised into a memory
		/// stream. The stream is rewound so CommCtrlSectionLoad can read it in CreateWnd. A final
		/// destroy saves nothing.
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
					FSectionStream.Position=0;
				}
			}
			base.DestroyWnd();
		}
		
		/// <summary>
		/// Without an OnDrawSection handler, the section's rectangle is simply filled with the
		/// canvas brush, which CNDrawItem sets to clBtnFace.
		/// </summary>
		protected internal virtual void DrawSection(THeaderSection Section, [In] TRect Rect, bool Pressed)
		{
			if (FOnDrawSection != null)
				FOnDrawSection(this, Section, Rect, Pressed);
			else
				FCanvas.FillRect(Rect);
		}
		
		/// <summary>
		/// When the assigned image list is removed, setting Images to null goes through SetImages.
		/// SetImages unregisters the change link and clears the window's image list.
		/// </summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				if (object.Equals(AComponent, Images))
					Images = null;
			}
		}
		
		/// <summary>
		/// Virtual event raisers. Each calls its stored handler only when one is set, so
		/// descendants can override them and react without a handler.
		/// </summary>
		protected internal virtual void SectionClick(THeaderSection Section)
		{
			if (FOnSectionClick != null)
				FOnSectionClick(this, Section);
		}
		
		protected internal virtual void SectionCheck(THeaderSection Section)
		{
			if (FOnSectionCheck != null)
				FOnSectionCheck(this, Section);
		}
		
		/// <summary>
		/// AllowDrag is passed by reference so the handler's decision returns to DoSectionDrag.
		/// </summary>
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
		
		protected internal virtual void SectionTrack(THeaderSection Section, int Width, TSectionTrackState State)
		{
			if (FOnSectionTrack != null)
				FOnSectionTrack(this, Section, Width, State);
		}
		
		/// <summary>
		/// Moves the change link from the old list to the new one and asks the new list for a free
		/// notification, so Notification can drop the reference. The window's image list is then
		/// set, or cleared for null, and all sections are refreshed.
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
				CommCtrl.Header_SetImageList(Handle, IntPtr.Zero);
			UpdateSections();
		}
		
		/// <summary>
		/// While full-window tracking is on, a section is being tracked and the mouse is captured,
		/// each mouse move becomes a tsTrackMove event. The width is the width at track start plus
		/// the cursor's horizontal travel. When the width is outside the section's limits, Width
		/// holds the overshoot, the event reports the limit, and MouseMsg's X is pulled back by the
		/// overshoot.
		/// </summary>
		protected internal override void WndProc(ref TMessage Message)
		{
			TWMMouse MouseMsg;
			int Width;
			bool Clipped;
			if ((Message.Msg == 512 /*WM_MOUSEMOVE*/) && FullDragging(this) && (FTrackSection != null) && MouseCapture)
			{
				MouseMsg = new TWMMouse(Message);
				// Example: start width 100 at X 80 with the cursor now at 50 gives 70. With
				// FMinWidth 80 the overshoot is -10, so the event reports 70 - (-10) = 80 and XPos
				// becomes 60.
				Width = FTrackWidth + (int)MouseMsg.XPos - FTrackPos.X;
				Clipped = false;
				if (Width < FTrackSection.FMinWidth)
				{
					Width -= FTrackSection.FMinWidth;
					Clipped = true;
				}
				if (Width > FTrackSection.FMaxWidth)
				{
					Width -= FTrackSection.FMaxWidth;
					Clipped = true;
				}
				SectionTrack(FTrackSection, Clipped ? FTrackWidth + (int)MouseMsg.XPos - FTrackPos.X - Width : Width, TSectionTrackState.tsTrackMove);
				if (Clipped)
					MouseMsg.XPos = (short)(MouseMsg.XPos - Width);
			}
			base.WndProc(ref Message);
		}

		/// <summary>
		/// Creates the sections through the virtual CreateSections, a canvas bound to this control,
		/// and a change link routed to ImageListChange. The defaults are top alignment, height 17
		/// and full drag on, with reorder, check boxes, overflow and no-sizing off.
		/// </summary>
		public TCustomHeaderControl(Component AOwner) : base(AOwner)
		{
			ControlStyle = new TControlStyle();
			Align = TAlign.alTop;
			Height = 17;
			FSections = CreateSections();
			FCanvas = new TControlCanvas();
			((TControlCanvas) FCanvas).Control = this;
			FImageChangeLink = new TChangeLink();
			FImageChangeLink.set_OnChange(new TNotifyEvent(this.ImageListChange));
			FFullDrag = true;
			FDragReorder = false;
			FSectionDragged = false;
			FUpdatingSectionOrder = false;
			FSectionStream = null;
			FCheckBoxes = false;
			FNoSizing = false;
			FOverflow = false;
		}

		/// <summary>
		/// Disposed_ stops a second run. The canvas, sections, change link and any pending section
		/// stream are freed before the inherited Dispose.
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
		/// CNDrawItem binds this canvas to the item's DC around the DrawSection call, so an
		/// OnDrawSection handler can paint through it.
		/// </summary>
		[Browsable(false)]
		public TCanvas Canvas
		{
			get
			{
				TCanvas tempResult;
				tempResult = FCanvas;
				return tempResult;
			}
		}

		public override void FlipChildren(bool AllLevels)
		{
			int I, OldWidth, NewWidth;
			THeaderSections TempSections;
			if (HandleAllocated() && (Sections.Count > 0))
			{
				// NewWidth is the client width minus every section except the last; OldWidth is
				// the first section's width.
				NewWidth = ClientWidth;
				OldWidth = Sections[0].Width;
				{
					int _1;
					int _2;
					int _3;
					_1 = 0;
					_2 = Sections.Count - 2;
					_3 = _1;
					if (_2 >= _3)
					{
						_2 = _2 + 1;
						do
						{
							NewWidth -= Sections[_3].Width;
							_3 = _3 + 1;
						}
						while(!(_3 == _2));
					}
				};
				// The sections are copied to a temporary collection and assigned back in reverse,
				// so Sections[I] takes the old Sections[Count - I - 1].
				TempSections = new THeaderSections(this);
				try
				{
					{
						int _4;
						int _5;
						int _6;
						_4 = 0;
						_5 = Sections.Count - 1;
						_6 = _4;
						THeaderSection tempVar;
						if (_5 >= _6)
						{
							_5 = _5 + 1;
							do
							{
								I = _6;
								tempVar = TempSections.Add();
								tempVar.Assign(Sections[I]);
								_6 = _6 + 1;
							}
							while(!(_6 == _5));
						}
					};
					{
						int _7;
						int _8;
						int _9;
						_7 = 0;
						_8 = Sections.Count - 1;
						_9 = _7;
						if (_8 >= _9)
						{
							_8 = _8 + 1;
							do
							{
								I = _9;
								Sections[I].Assign(TempSections[Sections.Count - I - 1]);
								_9 = _9 + 1;
							}
							while(!(_9 == _8));
						}
					};
				}
				finally
				{
					TempSections.Free();
				}
				// Example: a client width of 300 with widths [50, 80, 100] gives NewWidth 170.
				// After reversing to [100, 80, 50], the last section gets 50 again and the first
				// becomes 170, so the row fills the client width. A single section is left
				// unchanged.
				if (Sections.Count > 1)
				{
					Sections[Sections.Count - 1].Width = OldWidth;
					Sections[0].Width = NewWidth;
				}
				UpdateSections();
			}
		}
		
		/// <summary>
		/// Republishes inherited properties with designer defaults; each accessor only forwards to
		/// the base member.
		/// </summary>
		[DefaultValue((short)TAlign.alTop)]
		[Browsable(true)]
		public TAlign Align
		{
			get
			{
				TAlign tempResult;
				tempResult = base.Align;
				return tempResult;
			}
			set
			{
				base.Align = value;
			}
		}

		[SpecialName]
		public TAnchors get_Anchors()
		{
			TAnchors tempResult;
			tempResult = base.Anchors;
			return tempResult;
		}
		[SpecialName]
		public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		public bool stored_Anchors()
		{
			bool tempResult;
			tempResult = base.stored_Anchors();
			return tempResult;
		}
		
		[SpecialName]
		public TBiDiMode get_BiDiMode()
		{
			TBiDiMode tempResult;
			tempResult = base.BiDiMode;
			return tempResult;
		}
		[SpecialName]
		public void set_BiDiMode(TBiDiMode Value)
		{
			base.BiDiMode = Value;
		}

		public bool stored_BiDiMode()
		{
			bool tempResult;
			tempResult = base.stored_BiDiMode();
			return tempResult;
		}
		
		[Browsable(true)]
		[DefaultValue(0)]
		public TBorderWidth BorderWidth
		{
			get
			{
				TBorderWidth tempResult;
				tempResult = base.BorderWidth;
				return tempResult;
			}
			set
			{
				base.BorderWidth = value;
			}
		}
		
		[DefaultValue((short)(-12) /*crDrag*/)]
		[Browsable(true)]
		public TCursor DragCursor
		{
			get
			{
				TCursor tempResult;
				tempResult = base.DragCursor;
				return tempResult;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue((short)TDragKind.dkDrag)]
		public TDragKind DragKind
		{
			get
			{
				TDragKind tempResult;
				tempResult = base.DragKind;
				return tempResult;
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
				TDragMode tempResult;
				tempResult = base.DragMode;
				return tempResult;
			}
			set
			{
				base.DragMode = value;
			}
		}
		
		/// <summary>
		/// Getters return the stored field. Setters go through the Set methods, which recreate the
		/// window when the value changes.
		/// </summary>
		[DefaultValue(false)]
		[Browsable(true)]
		public bool DragReorder
		{
			get
			{
				bool tempResult;
				tempResult = FDragReorder;
				return tempResult;
			}
			[param: In]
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
				bool tempResult;
				tempResult = FFullDrag;
				return tempResult;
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
				bool tempResult;
				tempResult = FHotTrack;
				return tempResult;
			}
			set
			{
				SetHotTrack(value);
			}
		}
		
		[SpecialName]
		public bool get_Enabled()
		{
			bool tempResult;
			tempResult = base.Enabled;
			return tempResult;
		}
		[SpecialName]
		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public bool stored_Enabled()
		{
			bool tempResult;
			tempResult = base.stored_Enabled();
			return tempResult;
		}
		
		[SpecialName]
		public TFont get_Font()
		{
			TFont tempResult;
			tempResult = base.Font;
			return tempResult;
		}
		[SpecialName]
		public void set_Font(TFont Value)
		{
			base.Font = Value;
		}

		public bool stored_Font()
		{
			bool tempResult;
			tempResult = base.stored_Font();
			return tempResult;
		}
		
		/// <summary>
		/// Assignment goes through SetImages, which keeps the change link and the native image list
		/// in step.
		/// </summary>
		[Browsable(true)]
		public TCustomImageList Images
		{
			get
			{
				TCustomImageList tempResult;
				tempResult = FImages;
				return tempResult;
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
				TSizeConstraints tempResult;
				tempResult = base.Constraints;
				return tempResult;
			}
			[param: In]
			set
			{
				base.Constraints = value;
			}
		}
		
		/// <summary>
		/// Assignment copies items into the existing collection instead of replacing it.
		/// </summary>
		[Browsable(true)]
		public THeaderSections Sections
		{
			get
			{
				THeaderSections tempResult;
				tempResult = FSections;
				return tempResult;
			}
			set
			{
				SetSections(value);
			}
		}
		
		[Browsable(true)]
		public THeaderStyle Style
		{
			get
			{
				THeaderStyle tempResult;
				tempResult = FStyle;
				return tempResult;
			}
			set
			{
				SetStyle(value);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCustomHCCreateSectionClassEvent get_OnCreateSectionClass()
		{
			TCustomHCCreateSectionClassEvent tempResult;
			tempResult = FOnCreateSectionClass;
			return tempResult;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCreateSectionClass(TCustomHCCreateSectionClassEvent Value)
		{
			FOnCreateSectionClass = Value;
		}

		/// <summary>
		/// Each handler is held in a single field. The add accessor stores through the setter, so
		/// it replaces any earlier handler instead of combining with it.
		/// </summary>
		public event TCustomHCCreateSectionClassEvent OnCreateSectionClass
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCreateSectionClass(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCustomDrawSectionEvent get_OnDrawSection()
		{
			TCustomDrawSectionEvent tempResult;
			tempResult = FOnDrawSection;
			return tempResult;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDrawSection(TCustomDrawSectionEvent Value)
		{
			FOnDrawSection = Value;
		}

		public event TCustomDrawSectionEvent OnDrawSection
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDrawSection(value);
			}
			remove
			{
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCustomSectionNotifyEvent get_OnSectionClick()
		{
			TCustomSectionNotifyEvent tempResult;
			tempResult = FOnSectionClick;
			return tempResult;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSectionClick(TCustomSectionNotifyEvent Value)
		{
			FOnSectionClick = Value;
		}

		public event TCustomSectionNotifyEvent OnSectionClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnSectionClick(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCustomSectionNotifyEvent get_OnSectionCheck()
		{
			TCustomSectionNotifyEvent tempResult;
			tempResult = FOnSectionCheck;
			return tempResult;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSectionCheck(TCustomSectionNotifyEvent Value)
		{
			FOnSectionCheck = Value;
		}

		public event TCustomSectionNotifyEvent OnSectionCheck
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnSectionCheck(value);
			}
			remove
			{
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TSectionDragEvent get_OnSectionDrag()
		{
			TSectionDragEvent tempResult;
			tempResult = FOnSectionDrag;
			return tempResult;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSectionDrag(TSectionDragEvent Value)
		{
			FOnSectionDrag = Value;
		}

		public event TSectionDragEvent OnSectionDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnSectionDrag(value);
			}
			remove
			{
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnSectionEndDrag()
		{
			TNotifyEvent tempResult;
			tempResult = FOnSectionEndDrag;
			return tempResult;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSectionEndDrag(TNotifyEvent Value)
		{
			FOnSectionEndDrag = Value;
		}

		public event TNotifyEvent OnSectionEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnSectionEndDrag(value);
			}
			remove
			{
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCustomSectionNotifyEvent get_OnSectionResize()
		{
			TCustomSectionNotifyEvent tempResult;
			tempResult = FOnSectionResize;
			return tempResult;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSectionResize(TCustomSectionNotifyEvent Value)
		{
			FOnSectionResize = Value;
		}

		public event TCustomSectionNotifyEvent OnSectionResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnSectionResize(value);
			}
			remove
			{
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCustomSectionTrackEvent get_OnSectionTrack()
		{
			TCustomSectionTrackEvent tempResult;
			tempResult = FOnSectionTrack;
			return tempResult;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSectionTrack(TCustomSectionTrackEvent Value)
		{
			FOnSectionTrack = Value;
		}

		public event TCustomSectionTrackEvent OnSectionTrack
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnSectionTrack(value);
			}
			remove
			{
			}
		}
		
		[DefaultValue(false)]
		[Browsable(true)]
		public bool CheckBoxes
		{
			get
			{
				bool tempResult;
				tempResult = FCheckBoxes;
				return tempResult;
			}
			set
			{
				SetCheckBoxes(value);
			}
		}

		[DefaultValue(false)]
		[Browsable(true)]
		public bool NoSizing
		{
			get
			{
				bool tempResult;
				tempResult = FNoSizing;
				return tempResult;
			}
			set
			{
				SetNoSizing(value);
			}
		}
		
		[Browsable(true)]
		[DefaultValue(false)]
		public bool OverFlow
		{
			get
			{
				bool tempResult;
				tempResult = FOverflow;
				return tempResult;
			}
			set
			{
				SetOverflow(value);
			}
		}

		/// <summary>
		/// Runs the ComCtrls class constructor before this class is used; CreateParams and
		/// UpdateSection rely on its members.
		/// </summary>
		static TCustomHeaderControl()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
		
		/// <summary>
		/// Replaces the collection with a fresh one from CreateSections and reads it back from the
		/// stream that DestroyWnd wrote. ReadValue consumes the value tag that WriteCollection
		/// writes before the items. The stream is then freed and nulled, so each saved state loads
		/// once and the next recreate starts a new stream.
		/// </summary>
		private static void CommCtrlSectionLoad([In] TCustomHeaderControl Self)
		{
			if (Self.FSectionStream != null)
			{
				Self.FSections.Free();
				Self.FSections = Self.CreateSections();
				TReader Reader = new TReader(Self.FSectionStream, 1024);
				try
				{
					Reader.ReadValue();
					Reader.ReadCollection(Self.Sections);
				}
				finally
				{
					Reader.Free();
				}
				Self.FSectionStream.Free();
				Self.FSectionStream = null;
			}
		}
		
		/// <summary>
		/// True only when the FullDrag property is set and the system setting for showing window
		/// contents while dragging is on. A failed query counts as off.
		/// </summary>
		private static bool FullDragging([In] TCustomHeaderControl Self)
		{
			bool tempResult;

			LongBool TempDragFull = default(LongBool);
			int AState;
			if (Self.FullDrag && (Windows.SystemParametersInfo(38 /*SPI_GETDRAGFULLWINDOWS*/, 0, ref TempDragFull, 0) != (LongBool)0) && (TempDragFull != (LongBool)0))
				AState = 1;
			else
				AState = 0;
			tempResult = AState != 0;
			return tempResult;
		}
		
		/// <summary>
		/// Moves the section that has FromSection's ID to ToSection's index in the collection. It
		/// then writes every section's ID, in collection order, as the native order array.
		/// FUpdatingSectionOrder stays raised for the duration and is cleared in finally, even on
		/// failure.
		/// </summary>
		private static void CommCtrlSectionOrderChanged([In] TCustomHeaderControl Self, THeaderSection FromSection, THeaderSection ToSection)
		{
			Self.FUpdatingSectionOrder = true;
			int[] Array = default(int[]);
			try
			{
				Self.Sections.FindItemID(FromSection.ID).Index = ToSection.Index;
				int _1;
				int _2;
				int _3;
				{
					int length = 0;
					int[] tempArray;
					length = Self.Sections.Count;
					tempArray = Array;
					int size = length;
					if (length < 0)
						size = 0;
					int[] NewArray = new int[size];
					if (length > 0 && tempArray != null)
					{
						int count;
						count = tempArray.Length;
						if (count > length)
							count = length;
						if (count > 0)
							System.Array.Copy(tempArray,  NewArray,  count);
					}
					Array = NewArray;
				}
				_1 = 0;
				_2 = Self.Sections.Count - 1;
				_3 = _1;
				if (_2 >= _3)
				{
					_2 = _2 + 1;
					do
					{
						Array[_3] = Self.Sections[_3].ID;
						_3 = _3 + 1;
					}
					while(!(_3 == _2));
				}
				CommCtrl.Header_SetOrderArray(Self.Handle, Self.Sections.Count, Array);
			}
			finally
			{
				Self.FUpdatingSectionOrder = false;
			}
		}
		
		/// <summary>
		/// Its constructor records TCustomHeaderControl's type handle with TWinControl.mg.atk as
		/// parent. Its static constructor stores a shared instance in bco and runs the outer class
		/// constructor. Its override builds a TCustomHeaderControl for the given owner.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class vt : TWinControl.mg
		{
			public vt()
			{
				FInstanceTypeHandle = typeof(TCustomHeaderControl).TypeHandle;
				FClassParent = TWinControl.mg.atk;
			}

			static vt()
			{
				bco = new TCustomHeaderControl.vt();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomHeaderControl).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component /*TComponent*/ AOwner)
			{
				object tempResult;
				tempResult = new TCustomHeaderControl(AOwner);
				return tempResult;
			}
		}
	}
}
