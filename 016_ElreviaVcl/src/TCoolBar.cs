/*
 * Hosts a set of bands inside a native rebar window and keeps that window and the managed
 * TCoolBands collection in step. UpdateBands rebuilds every window band from the collection
 * through UpdateItem. ReadBands copies the order, width and row breaks the window reports back
 * into the collection. RefreshControl sizes a band from its child control, and GetCaptionSize,
 * GetRowHeight and GetBandsHeight supply the measurements that auto-sizing uses. FUpdateCount is
 * shared by all of these: while it is above zero, ReadBands, UpdateBand, UpdateBands,
 * ControlChange and AlignControls return early, which stops the two sides from feeding each other
 * in a loop. Each band's FID carries its window position in the low 31 bits and a new-row flag in
 * the sign bit.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TCoolBar : TToolWindow
	{
		/// <summary>
		/// Only raises the counter, with no window call. Every caller pairs it with EndUpdate in a
		/// finally block, so an exception cannot leave the counter raised and block ReadBands,
		/// UpdateBand and UpdateBands for good.
		/// </summary>
		internal void BeginUpdate()
		{
			FUpdateCount++;
		}

		/// <summary>
		/// Runs as the OnChange handler of FBitmap, hooked up in the constructor. It copies the new
		/// picture into FDDB, which UpdateItem hands to the window as the background of bands that
		/// use the parent bitmap, and then lets each band react.
		/// </summary>
		internal void BitmapChanged(object Sender)
		{
			FDDB.Assign(FBitmap);
			if (!FDDB.Empty)
			{
				// The handle type is only switched when there is a picture to convert; an empty
				// FDDB is left alone.
				FDDB.HandleType = TBitmapHandleType.bmDDB;
			}
			for (int i = 0; i < FBands.Count; i++)
			{
				Bands[i].ParentBitmapChanged();
			}
			// No redraw is requested before the window exists; the next UpdateBands call takes the
			// new handle from FDDB anyway.
			if (HandleAllocated())
			{
				Units.Windows.RedrawWindow(Handle, IntPtr.Zero, 0u, 133u);
			}
		}

		/// <summary>
		/// Lowers the counter without any refresh, so callers that need the window brought up to
		/// date call ReadBands or UpdateBands themselves afterwards.
		/// </summary>
		internal void EndUpdate()
		{
			FUpdateCount--;
		}

		/// <summary>
		/// True only when AutoSize is on and the alignment leaves the bar's depth free to change. A
		/// vertical bar grows in width and may be alNone, alLeft or alRight. A horizontal bar grows
		/// in height and may be alNone, alTop or alBottom. For example, a horizontal bar with
		/// alLeft returns false even with AutoSize set.
		/// </summary>
		internal bool IsAutoSized()
		{
			if (AutoSize)
			{
				TAlign align = Align;
				if (Vertical && (align == TAlign.alNone || align == TAlign.alLeft || align == TAlign.alRight))
				{
					return true;
				}
				if (!Vertical && (align == TAlign.alNone || align == TAlign.alTop || align == TAlign.alBottom))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Used by WMEraseBkgnd and CNNotify: once a window exists and the bar is not resizing
		/// itself to fit its bands, the background has to be repainted or invalidated by this code.
		/// </summary>
		internal bool IsBackgroundDirty()
		{
			return HandleAllocated() && !IsAutoSized();
		}

		internal TAlign GetAlign()
		{
			return base.Align;
		}

		/// <summary>
		/// Builds a new font handle for band captions from the system's non-client metrics. The
		/// buffer's first four bytes receive the structure size before the SystemParametersInfo
		/// call. If that call returns zero, only lfCaptionFont is filled, from the LOGFONT of stock
		/// object 13. In both cases the weight is forced to 400 before CreateFontIndirect. The
		/// buffer is freed in the finally block even if a call throws. The caller takes the
		/// returned handle; CreateWnd and CMWinIniChange put it into FCaptionFont.
		/// </summary>
		[return: HFONT]
		internal uint GetCaptionFont()
		{
			uint size = (uint)Marshal.SizeOf(typeof(tagNONCLIENTMETRICS));
			uint font;
			IntPtr buffer = Marshal.AllocHGlobal((int)size);
			tagNONCLIENTMETRICS metrics = default(tagNONCLIENTMETRICS);
			try
			{
				Marshal.WriteInt32(buffer, (int)size);
				if (Units.Windows.SystemParametersInfo(41u, 0u, buffer, 0u) == (LongBool)0)
				{
					Units.Windows.GetObject(Units.Windows.GetStockObject(13), Marshal.SizeOf(metrics.lfCaptionFont), out metrics.lfCaptionFont);
				}
				else
				{
					metrics = (tagNONCLIENTMETRICS)Marshal.PtrToStructure(buffer, typeof(tagNONCLIENTMETRICS));
				}
				metrics.lfCaptionFont.lfWeight = 400;
				font = Units.Windows.CreateFontIndirect(ref metrics.lfCaptionFont);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
			return font;
		}

		/// <summary>
		/// Measures FCaptionFont through a temporary canvas bound to this control. It returns 0
		/// when there is no window handle or when GetTextMetrics fails, so callers must run it
		/// after the font handle is set and the window exists.
		/// </summary>
		internal int GetCaptionFontHeight()
		{
			int height = 0;
			if (HandleAllocated())
			{
				TControlCanvas canvas = new TControlCanvas();
				try
				{
					canvas.Control = this;
					canvas.Font = FCaptionFont;
					tagTEXTMETRIC metric;
					if (Units.Windows.GetTextMetrics(canvas.Handle, out metric) != (LongBool)0)
					{
						height = metric.tmHeight;
					}
				}
				finally
				{
					canvas.Free();
				}
			}
			return height;
		}

		/// <summary>
		/// Returns the room a band's header takes along the bar: caption, image, padding and grip
		/// allowance. It returns 0 for a null band, or for a hidden band outside design time. At
		/// design time a band with no control and no text is measured by its DisplayName. A
		/// horizontal bar uses the caption's pixel width; a vertical bar uses the caption font
		/// height. Worked example, horizontal: caption width 30, ImageIndex 0, image width 16,
		/// FixedOrder off, FixedSize off. The steps are 30, then +2 gives 32, +16 gives 48, +4
		/// gives 52, and +4+5 gives 61.
		/// </summary>
		internal int GetCaptionSize(TCoolBand Band)
		{
			int result = 0;
			bool hasCaption = false;
			if (Band != null)
			{
				bool designing = (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
				if (designing || Band.Visible)
				{
					bool showDisplayName = designing && Band.Control == null && string.IsNullOrEmpty(Band.Text);
					if (ShowText || showDisplayName)
					{
						string caption;
						if (showDisplayName)
						{
							caption = Band.DisplayName;
						}
						else
						{
							caption = Band.Text;
						}
						if (!string.IsNullOrEmpty(caption))
						{
							hasCaption = true;
							if (Vertical)
							{
								result = FCaptionFontHeight;
							}
							else
							{
								TControlCanvas canvas = new TControlCanvas();
								try
								{
									canvas.Control = this;
									canvas.Font = FCaptionFont;
									result = canvas.TextWidth(caption);
								}
								finally
								{
									canvas.Free();
								}
							}
						}
					}
					// The 2 pixels are added only as a gap between a caption and an image. An
					// image index with no image list still reserves 4 pixels if there is no
					// caption either, although hasCaption stays false in that case.
					if (Band.ImageIndex >= 0)
					{
						if (hasCaption)
						{
							result += 2;
						}
						if (FImages != null)
						{
							hasCaption = true;
							if (Vertical)
							{
								result += FImages.Height;
							}
							else
							{
								result += FImages.Width;
							}
						}
						else if (!hasCaption)
						{
							result += 4;
						}
					}
					if (hasCaption)
					{
						result += 4;
					}
					// The extra 9 pixels are skipped for a FixedSize band, and for the first
					// window band when FixedOrder is on, because FID's low bits are 0 there.
					if (!FixedOrder || (Band.FID & int.MaxValue) > 0)
					{
						if (!Band.FixedSize)
						{
							result += 4;
							result += 5;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the height of the row that contains band Index: the tallest visible member's
		/// child height, caption extent or image extent, plus 4. The axes are swapped compared with
		/// GetCaptionSize. Here a vertical bar measures the caption's text width and a horizontal
		/// bar uses the font height, because this is the depth across the bar.
		/// </summary>
		internal int GetRowHeight(int Index)
		{
			int result = 0;
			int last = FBands.Count - 1;
			bool designing = (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
			// With FixedSize on, every band is treated as one row: the scan starts at 0 and runs
			// to the last band.
			if (FixedSize)
			{
				Index = 0;
			}
			else
			{
				// Walks forward to the last band before the next visible band that starts a row,
				// meaning one with Break set or with the sign bit of FID set by ReadBands. Hidden
				// bands never end a row outside design time. Example: five bands where only band 3
				// has Break. Starting at Index 1, next goes to 2, then stops because band 3 starts
				// a row, so last becomes 2.
				int next = Index;
				while (next < last)
				{
					TCoolBand following = FBands[next + 1];
					if ((designing || following.Visible) && (following.Break || (following.FID & int.MinValue) != 0))
					{
						break;
					}
					next++;
				}
				last = next;
				// Walks back to the band that starts this row, or to band 0. In the example, Index
				// 1 is not a row start, so it moves to 0 and the row covers bands 0 to 2.
				while (Index > 0)
				{
					TCoolBand current = FBands[Index];
					if ((designing || current.Visible) && (current.Break || (current.FID & int.MinValue) != 0))
					{
						break;
					}
					Index--;
				}
			}
			for (int i = Index; i <= last; i++)
			{
				TCoolBand band = FBands[i];
				if (designing || band.Visible)
				{
					int height;
					// A band with a control starts from its MinHeight. With no border (bsNone), 4
					// pixels come off that figure, and the 4 added after the image check restores
					// them. Example: MinHeight 24, bsNone, caption font height 13, image width 16
					// gives 20, then 20, then 20, and finally 24.
					if (band.Control != null)
					{
						height = band.MinHeight;
						if (band.BorderStyle == TBorderStyle.bsNone)
						{
							height -= 4;
						}
					}
					else
					{
						height = 0;
					}
					bool showDisplayName = designing && band.Control == null && string.IsNullOrEmpty(band.Text);
					int extent;
					if (ShowText || showDisplayName)
					{
						string caption;
						if (showDisplayName)
						{
							caption = band.DisplayName;
						}
						else
						{
							caption = band.Text;
						}
						if (!string.IsNullOrEmpty(caption))
						{
							if (Vertical)
							{
								TControlCanvas canvas = new TControlCanvas();
								try
								{
									canvas.Control = this;
									canvas.Font = FCaptionFont;
									extent = canvas.TextWidth(caption);
								}
								finally
								{
									canvas.Free();
								}
							}
							else
							{
								extent = FCaptionFontHeight;
							}
						}
						else
						{
							extent = 0;
						}
						if (extent > height)
						{
							height = extent;
						}
					}
					// The image list property is used here, and GetCaptionSize reads FImages
					// directly. Both return the same reference.
					if (Images != null && band.ImageIndex >= 0)
					{
						if (Vertical)
						{
							extent = Images.Height;
						}
						else
						{
							extent = Images.Width;
						}
						if (extent > height)
						{
							height = extent;
						}
					}
					// The same 4-pixel padding is added to every visible band, including one with
					// nothing to show, so an empty visible band still gives a row height of 4.
					height += 4;
					if (height > result)
					{
						result = height;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Sizes a band from the control it hosts and copies the control's Visible into the band
		/// first. The band's length is the control's length along the bar plus the caption size
		/// plus 4, and 1 more when themes are on. MinHeight is the control's depth. Example,
		/// horizontal: control width 100, caption size 61, themes on gives 166. If the band is
		/// FixedSize, or it is the first band under FixedOrder, 4 comes off and the result is 162.
		/// Nothing is written when the size matches and the window already hosts the same child.
		/// </summary>
		internal void RefreshControl(TCoolBand Band)
		{
			if (Band != null && Band.Control != null)
			{
				Band.Visible = Band.Control.Visible;
				// The property assignments below run with the counter raised, so any UpdateBand or
				// ReadBands they cause returns early. The window is brought up to date once, after
				// EndUpdate.
				BeginUpdate();
				bool changed;
				try
				{
					int captionSize = GetCaptionSize(Band);
					int controlLength, controlDepth;
					if (Vertical)
					{
						controlLength = Band.Control.Height;
						controlDepth = Band.Control.Width;
					}
					else
					{
						controlLength = Band.Control.Width;
						controlDepth = Band.Control.Height;
					}
					int width = controlLength + captionSize + 4;
					if (Units.Themes.ThemeServices().ThemesEnabled)
					{
						width++;
					}
					int minHeight = controlDepth;
					if (width != Band.Width || minHeight != Band.MinHeight || !IsBandControlCurrent(Band))
					{
						changed = true;
						// This is the same condition under which GetCaptionSize leaves out the
						// grip allowance, and the same 4 comes off here for that case.
						if (Band.FixedSize || FixedOrder && (Band.FID & int.MaxValue) == 0)
						{
							width -= 4;
						}
						Band.Width = width;
						Band.MinHeight = minHeight;
					}
					else
					{
						changed = false;
					}
				}
				finally
				{
					EndUpdate();
				}
				// Bands.Update pushes the new size to the window, and ReadBands then picks up any
				// reflow the window did, such as new row breaks.
				if (changed)
				{
					Bands.Update(Band);
					ReadBands();
				}
			}
		}

		/// <summary>
		/// The value is read back after assigning, so the comparison uses what the base setter
		/// actually kept, not the value that was requested.
		/// </summary>
		internal void SetAlign(TAlign Value)
		{
			TAlign oldAlign = base.Align;
			base.Align = Value;
			TAlign newAlign = base.Align;
			// Changing to a top or bottom alignment makes the bar horizontal, and changing to left
			// or right makes it vertical. alNone and alClient keep the current orientation.
			// Nothing is changed while csReading is set, so a stored Vertical value is applied
			// exactly as it was stored.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0 && newAlign != oldAlign)
			{
				if (newAlign == TAlign.alTop || newAlign == TAlign.alBottom)
				{
					Vertical = false;
				}
				else if (newAlign == TAlign.alLeft || newAlign == TAlign.alRight)
				{
					Vertical = true;
				}
			}
		}

		/// <summary>
		/// Copies the given collection's contents into the existing FBands instead of replacing the
		/// object, so FBands stays owned by this bar.
		/// </summary>
		internal void SetBands(TCoolBands Value)
		{
			FBands.Assign(Value);
		}

		/// <summary>
		/// The border style feeds a window style bit in CreateParams, so a change takes effect only
		/// by recreating the window. The same holds for the BandMaximize, FixedSize and FixedOrder
		/// setters below.
		/// </summary>
		internal void SetBandBorderStyle(TBorderStyle Value)
		{
			if (FBandBorderStyle != Value)
			{
				FBandBorderStyle = Value;
				RecreateWnd();
			}
		}

		internal void SetBandMaximize(TCoolBandMaximize Value)
		{
			if (FBandMaximize != Value)
			{
				FBandMaximize = Value;
				RecreateWnd();
			}
		}

		internal void SetBitmap(TBitmap Value)
		{
			FBitmap.Assign(Value);
		}

		internal void SetFixedSize(bool Value)
		{
			if (FFixedSize != Value)
			{
				FFixedSize = Value;
				RecreateWnd();
			}
		}

		internal void SetFixedOrder(bool Value)
		{
			if (FFixedOrder != Value)
			{
				FFixedOrder = Value;
				RecreateWnd();
			}
		}

		/// <summary>
		/// Passes an image list handle to the rebar window. A handle of 0 has no message path here,
		/// so the window is recreated without a list. Any other handle is sent through message 1028
		/// in a tagREBARINFO whose mask is 1, and the bar is repainted. Nothing happens before the
		/// window exists; UpdateBands sends the handle after it builds the bands.
		/// </summary>
		internal void SetImageList(int Value)
		{
			if (HandleAllocated())
			{
				if (Value == 0)
				{
					RecreateWnd();
				}
				else
				{
					tagREBARINFO info = default(tagREBARINFO);
					info.cbSize = (uint)Marshal.SizeOf(typeof(tagREBARINFO));
					info.fMask = 1u;
					info.himl = Value;
					object boxedInfo = info;
					Perform(1028u, 0, ref boxedInfo);
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Moves the change link from the old list to the new one so that ImageListChange only
		/// reacts to the current list. FreeNotification makes Notification clear Images when the
		/// list is destroyed.
		/// </summary>
		internal void SetImages(TCustomImageList Value)
		{
			if (FImages != null)
			{
				FImages.UnRegisterChanges(FImageChangeLink);
			}
			FImages = Value;
			if (FImages != null)
			{
				FImages.RegisterChanges(FImageChangeLink);
				FImages.FreeNotification(this);
				SetImageList(FImages.Handle);
			}
			else
			{
				SetImageList(0);
			}
		}

		/// <summary>
		/// While csLoading is set the rebuild is left to Loaded, which calls UpdateBands once after
		/// all properties are read.
		/// </summary>
		internal void SetShowText(bool Value)
		{
			if (FShowText != Value)
			{
				FShowText = Value;
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
				{
					UpdateBands();
				}
			}
		}

		/// <summary>
		/// The window is recreated first, so the orientation style comes from CreateParams. The
		/// redraw then only runs when not loading and when the recreated handle exists.
		/// </summary>
		internal void SetVertical(bool Value)
		{
			if (FVertical != Value)
			{
				FVertical = Value;
				RecreateWnd();
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && HandleAllocated())
				{
					Units.Windows.RedrawWindow(Handle, IntPtr.Zero, 0u, 1029u);
				}
			}
		}

		/// <summary>
		/// Runs through FImageChangeLink. Changes from any list other than the current Images are
		/// ignored. A list without a handle is passed on as 0, which makes SetImageList recreate
		/// the window without images.
		/// </summary>
		internal void ImageListChange(object Sender)
		{
			if (HandleAllocated() && object.Equals(Sender, Images))
			{
				if (Images.HandleAllocated())
				{
					SetImageList(Images.Handle);
				}
				else
				{
					SetImageList(0);
				}
			}
		}

		/// <summary>
		/// Asks the window which band lies under Pos and returns that hit test's flags. The
		/// hit-test message 1032 gives a band index. A RB_GETBANDINFO query with mask 256 then
		/// reads that band's wID. UpdateItem sets wID to the band's hash code, so
		/// FCoolBandHashTable maps it back to the TCoolBand. Band is set to null when the query
		/// fails or wID is 0. Callers treat (flags &amp; 3) == 0 as the drag-grip area.
		/// </summary>
		internal int PtInGripRect(TPoint Pos, ref TCoolBand Band)
		{
			_RB_HITTESTINFO hitTest = default(_RB_HITTESTINFO);
			hitTest.pt = Pos;
			tagREBARBANDINFO info = default(tagREBARBANDINFO);
			object boxedHitTest = hitTest;
			int index = Perform(1032u, 0, ref boxedHitTest);
			hitTest = (_RB_HITTESTINFO)boxedHitTest;
			info.cbSize = (uint)Marshal.SizeOf(typeof(tagREBARBANDINFO));
			info.fMask = 256u;
			object boxedInfo = info;
			int found = Perform((uint)Units.ComCtrls._RB_GETBANDINFO, index, ref boxedInfo);
			info = (tagREBARBANDINFO)boxedInfo;
			if (found != 0 && info.wID != 0)
			{
				Band = FBands.FCoolBandHashTable[info.wID] as TCoolBand;
			}
			else
			{
				Band = null;
			}
			return (int)hitTest.flags;
		}

		/// <summary>
		/// Copies the layout the window reports into the collection, and returns true when any
		/// band's Break, Index or Width changed. It does nothing and returns false without a handle
		/// or while FUpdateCount is above zero. The counter is raised during the loop, so the
		/// property assignments cannot send updates back to the window.
		/// </summary>
		internal bool ReadBands()
		{
			bool result = false;
			tagREBARBANDINFO info = default(tagREBARBANDINFO);
			TRect bandRect = default(TRect);
			// BandBorderStyle bsSingle adds 2 pixels between adjacent bands in the row-width sum
			// below. clientSize is the bar's length along its main axis.
			if (HandleAllocated() && FUpdateCount == 0)
			{
				info.cbSize = (uint)Marshal.SizeOf(typeof(tagREBARBANDINFO));
				info.fMask = 321u;
				BeginUpdate();
				try
				{
					uint bandIndex = 0u;
					int itemIndex = 0;
					uint borderWidth;
					if (BandBorderStyle == TBorderStyle.bsSingle)
					{
						borderWidth = 2u;
					}
					else
					{
						borderWidth = 0u;
					}
					uint clientSize;
					if (Vertical)
					{
						clientSize = (uint)ClientHeight;
					}
					else
					{
						clientSize = (uint)ClientWidth;
					}
					uint rowWidth = 0u;
					// bandIndex walks the window's bands and itemIndex walks the collection. They
					// move together, but outside design time itemIndex also skips hidden bands,
					// because UpdateItem inserted no window band for them.
					for (; bandIndex < FBands.FVisibleCount && itemIndex < FBands.Count; bandIndex++, itemIndex++)
					{
						object boxedInfo = info;
						int found = Perform((uint)Units.ComCtrls._RB_GETBANDINFO, (int)bandIndex, ref boxedInfo);
						info = (tagREBARBANDINFO)boxedInfo;
						if (found != 0 && info.wID != 0)
						{
							if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
							{
								while (itemIndex < FBands.Count && !FBands[itemIndex].Visible)
								{
									itemIndex++;
								}
							}
							TCoolBand band = FBands.FCoolBandHashTable[info.wID] as TCoolBand;
							object boxedRect = bandRect;
							int gotRect = Perform(1033u, (int)bandIndex, ref boxedRect);
							bandRect = (TRect)boxedRect;
							if (gotRect != 0)
							{
								info.cx = (uint)(bandRect.Right - bandRect.Left);
							}
							int width = (int)info.cx;
							bool isBreak = (info.fStyle & 1u) != 0u;
							// Row-width example: client length 200, border 2, band widths 80, 70
							// and 60. Band 0 starts at 80. Band 1 gives 80+70+2 = 152, which fits,
							// so FID is 1. Band 2 gives 152+60+2 = 214, which is more than 200, so
							// the row restarts at 60. FID then becomes int.MinValue | 2, and
							// GetRowHeight and GetBandsHeight read that as the start of a new row.
							if (isBreak || bandIndex == 0u)
							{
								rowWidth = info.cx;
							}
							else
							{
								rowWidth += info.cx + borderWidth;
							}
							if (rowWidth > clientSize)
							{
								rowWidth = info.cx;
								band.FID = int.MinValue | (int)bandIndex;
							}
							else
							{
								band.FID = (int)bandIndex;
							}
							// When the window order differs, the band now at itemIndex takes the
							// moved band's old index, and then the moved band takes itemIndex.
							// This reorders the collection to match the window. A change in any of
							// the three values is reported through the result, and CNBandChange
							// turns it into a Change call.
							if (band.Break != isBreak || band.Index != itemIndex || band.Width != width)
							{
								result = true;
								band.Break = isBreak;
								FBands[itemIndex].Index = band.Index;
								band.Index = itemIndex;
								band.Width = width;
							}
						}
					}
				}
				finally
				{
					EndUpdate();
				}
			}
			return result;
		}

		/// <summary>
		/// Fills one tagREBARBANDINFO from band FromIndex and sends it as the given message (insert
		/// or set) to window position ToIndex. It returns true when the window accepts it. The
		/// band's control is first re-parented onto this bar and given the band's visibility. The
		/// window entry itself is only written for a visible band, or for any band at design time.
		/// </summary>
		internal bool UpdateItem(int Message, int FromIndex, int ToIndex)
		{
			bool result = false;
			tagREBARBANDINFO info = default(tagREBARBANDINFO);
			if (HandleAllocated())
			{
				TCoolBand band = Bands[FromIndex];
				bool designing = (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
				bool wasFocused;
				// The re-parenting runs with the counter raised, so if setting Parent leads to
				// ControlChange or AlignControls, they return at once and no second band is added
				// for the same control.
				if (band.Control != null)
				{
					TWinControl control = band.Control;
					wasFocused = control.Focused();
					BeginUpdate();
					try
					{
						control.Parent = this;
					}
					finally
					{
						EndUpdate();
					}
					control.Visible = band.Visible;
				}
				else
				{
					wasFocused = false;
				}
				if (designing || band.Visible)
				{
					info.cbSize = (uint)Marshal.SizeOf(typeof(tagREBARBANDINFO));
					// The hash code becomes the window band's wID. ReadBands and PtInGripRect use
					// that wID as the key into FBands.FCoolBandHashTable to find this band again,
					// and treat a wID of 0 as no band.
					info.wID = band.GetHashCode();
					if (band.ParentColor)
					{
						info.clrBack = (uint)Units.Graphics.ColorToRGB(Color);
					}
					else
					{
						info.clrBack = (uint)Units.Graphics.ColorToRGB(band.Color);
					}
					info.fStyle = hp.BreakStyles[band.Break ? 1 : 0] | hp.FixedSizeStyles[band.FixedSize ? 1 : 0] | hp.BorderStyles[(int)band.BorderStyle] | hp.FixedBmpStyles[band.FixedBackground ? 1 : 0];
					// Gripper bits are added only when the common-controls version value is at
					// least 262215. The index into hp.GripperStyles is 1 for a FixedSize band, or
					// for band 0 when FixedOrder is on, and 0 for every other band.
					if (Units.ComCtrls.GetComCtlVersion() >= 262215)
					{
						int gripper;
						if ((!FixedOrder || FromIndex != 0) && !band.FixedSize)
						{
							gripper = 0;
						}
						else
						{
							gripper = 1;
						}
						info.fStyle = info.fStyle | hp.GripperStyles[gripper];
					}
					info.fMask = 459u;
					if (band.ParentBitmap)
					{
						info.hbmBack = FDDB.Handle;
					}
					else
					{
						info.hbmBack = band.FDDB.Handle;
					}
					info.iImage = band.ImageIndex;
					if (band.Control != null)
					{
						if (band.Control.Visible || designing)
						{
							info.hwndChild = band.Control.Handle;
						}
					}
					info.cx = (uint)band.Width;
					// A fixed-size band with no MinWidth of its own falls back to its control's
					// length along the bar. Without a control the MinWidth is sent as it is, even
					// if it is 0 or negative.
					if (band.FixedSize && band.MinWidth <= 0 && band.Control != null)
					{
						if (Vertical)
						{
							info.cxMinChild = (uint)band.Control.Height;
						}
						else
						{
							info.cxMinChild = (uint)band.Control.Width;
						}
					}
					else
					{
						info.cxMinChild = (uint)band.MinWidth;
					}
					info.cyMinChild = (uint)band.MinHeight;
					info.fMask = info.fMask | 16u | 32u;
					bool showDisplayName = designing && band.Control == null && string.IsNullOrEmpty(band.Text);
					if (ShowText || showDisplayName)
					{
						string caption;
						if (showDisplayName)
						{
							caption = band.DisplayName;
						}
						else
						{
							caption = band.Text;
						}
						info.lpText = caption;
						info.fMask = info.fMask | 4u;
					}
					object boxedInfo = info;
					int sent = Perform((uint)Message, ToIndex, ref boxedInfo);
					info = (tagREBARBANDINFO)boxedInfo;
					result = sent != 0;
					// Focus is restored only when the control had it before the re-parenting and
					// the message, and only when its handle is nonzero.
					if (wasFocused)
					{
						TWinControl control = band.Control;
						if (control.Handle != 0u)
						{
							Units.Windows.SetFocus(control.Handle);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Writes a single band back to the window at the position stored in FID's low bits by
		/// ReadBands. Like UpdateBands, it is skipped before the window exists and while the
		/// counter is raised.
		/// </summary>
		internal void UpdateBand(int Index)
		{
			if (HandleAllocated() && FUpdateCount == 0)
			{
				UpdateItem(Units.ComCtrls._RB_SETBANDINFO, Index, Bands[Index].FID & int.MaxValue);
			}
		}

		/// <summary>
		/// Deletes every band from the window and inserts them again from the collection. It then
		/// records how many the window holds, re-reads the layout and resizes if AutoSize is on.
		/// Hidden bands are not inserted outside design time, so the count stored in FVisibleCount
		/// can be lower than Bands.Count.
		/// </summary>
		internal void UpdateBands()
		{
			if (HandleAllocated() && FUpdateCount == 0)
			{
				BeginUpdate();
				// Screen updates are locked during the rebuild. The lock is released in the
				// finally block only if this call obtained it.
				bool locked = (int)Units.Windows.LockWindowUpdate(Units.Windows.GetDesktopWindow()) != 0;
				try
				{
					int oldCount = Perform(1036u, 0, 0);
					// Message 1026 is sent with index 0 as many times as message 1036 reported
					// bands before the rebuild, so the window starts empty.
					for (int remaining = oldCount; remaining > 0; remaining--)
					{
						Perform(1026u, 0, 0);
					}
					// With FixedOrder the bands are inserted in order at position -1. Otherwise
					// each band is inserted at position 0 going backwards. Both leave the window
					// in collection order.
					if (FixedOrder)
					{
						for (int i = 0; i < Bands.Count; i++)
						{
							UpdateItem(Units.ComCtrls._RB_INSERTBAND, i, -1);
						}
					}
					else
					{
						for (int i = Bands.Count - 1; i >= 0; i--)
						{
							UpdateItem(Units.ComCtrls._RB_INSERTBAND, i, 0);
						}
					}
					if (FImages != null)
					{
						SetImageList(FImages.Handle);
					}
					// The bar is invalidated only when the window ends up with fewer bands than
					// before, because the area the removed bands covered would not otherwise be
					// repainted.
					if (oldCount > Perform(1036u, 0, 0))
					{
						Invalidate();
					}
				}
				finally
				{
					if (locked)
					{
						Units.Windows.LockWindowUpdate(0u);
					}
					EndUpdate();
				}
				// This runs after EndUpdate because ReadBands returns at once while FUpdateCount
				// is above zero.
				FBands.FVisibleCount = (uint)Perform(1036u, 0, 0);
				ReadBands();
				if (AutoSize)
				{
					AdjustSize();
				}
			}
		}

		/// <summary>
		/// Lets the default handler finish first, then posts message 5121 to itself. WndProc
		/// rewrites that message to 5120, so CNBandChange re-reads the layout after the capture
		/// change has been processed.
		/// </summary>
		[MessageMethod(533)]
		public virtual void WMCaptureChanged(ref TMessage Message)
		{
			object boxedMessage = Message;
			DefaultHandler(ref boxedMessage);
			Message = boxedMessage as TMessage;
			Units.Windows.PostMessage(Handle, 5121u, 0, 0);
		}

		/// <summary>
		/// Without themes, the base erase runs only when the background is not covered by
		/// auto-sizing, or when an auto-sized bar has no bands. The default handler always runs
		/// afterwards. PaintWindow sends message 20 directly, so this handler also runs during
		/// painting.
		/// </summary>
		[MessageMethod(20)]
		public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
		{
			if (!Units.Themes.ThemeServices().ThemesEnabled)
			{
				if (IsBackgroundDirty() || IsAutoSized() && Bands.Count == 0)
				{
					base.WMEraseBkgnd(ref Message);
				}
			}
			object boxedMessage = Message;
			DefaultHandler(ref boxedMessage);
			Message = boxedMessage as TWMEraseBkgnd;
		}

		/// <summary>
		/// Records where the button went down, but only over the grip area as PtInGripRect reports
		/// it. WMLButtonUp compares the release point with this position.
		/// </summary>
		[MessageMethod(513)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			TCoolBand band = null;
			TSmallPoint pos = Message.Pos;
			TPoint point;
			point.X = pos.X;
			point.Y = pos.Y;
			if ((PtInGripRect(point, ref band) & 3) == 0)
			{
				FTrackDrag = Message.Pos;
			}
			base.WMLButtonDown(ref Message);
		}

		/// <summary>
		/// The base handler runs when the bar is not being designed and BandMaximize is not bmNone,
		/// or when the pointer moved more than one pixel on either axis. Otherwise mouse capture is
		/// just released. For example, pressing at (10,10) and releasing at (11,9) counts as no
		/// movement; at design time, or with bmNone, the click only releases capture.
		/// </summary>
		[MessageMethod(514)]
		public virtual void WMLButtonUp(ref TWMMouse Message)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && BandMaximize != TCoolBandMaximize.bmNone || (FTrackDrag.X < Message.XPos - 1 || FTrackDrag.X > Message.XPos + 1 || FTrackDrag.Y < Message.YPos - 1 || FTrackDrag.Y > Message.YPos + 1))
			{
				base.WMLButtonUp(ref Message);
			}
			else
			{
				MouseCapture = false;
			}
		}

		/// <summary>
		/// The result comes straight from DefWindowProc with the message's own fields, without
		/// calling the inherited handler.
		/// </summary>
		[MessageMethod(85)]
		public virtual void WMNotifyFormat(ref TWMNotifyFormat Message)
		{
			Message.Result = Units.ComCtrls.DefWindowProc(Handle, Message.Msg, (int)Message.From, Message.Command);
		}

		/// <summary>
		/// Sets the cursor only for the bar's own window with hit-test code 1, and marks the
		/// message as handled. Any other case goes to the base handler.
		/// </summary>
		[MessageMethod(32)]
		public virtual void WMSetCursor(ref TWMSetCursor Message)
		{
			TCoolBand band = null;
			if (Message.CursorWnd == Handle && Message.HitTest == 1)
			{
				Message.Result = 1;
				int messagePos = (int)Units.Windows.GetMessagePos();
				TPoint point;
				// The cursor position from GetMessagePos is split into its low word for X and high
				// word for Y. It is then converted to client coordinates, because PtInGripRect
				// expects client coordinates.
				point.X = messagePos & 65535;
				point.Y = (messagePos >> 16) & 65535;
				Units.Windows.ScreenToClient(Message.CursorWnd, ref point);
				int hitFlags = PtInGripRect(point, ref band);
				if ((hitFlags & 3) == 0)
				{
					if (hitFlags == 2)
					{
						Units.Windows.SetCursor(Units.Forms.Screen.get_Cursors(-21));
					}
					else if (Vertical)
					{
						Units.Windows.SetCursor(Units.Forms.Screen.get_Cursors(-7));
					}
					else
					{
						Units.Windows.SetCursor(Units.Forms.Screen.get_Cursors(-9));
					}
				}
				else
				{
					Units.Windows.SetCursor(Units.Forms.Screen.get_Cursors(0));
				}
			}
			else
			{
				base.WMSetCursor(ref Message);
			}
		}

		[MessageMethod(5)]
		public virtual void WMSize(ref TWMSize Message)
		{
			base.WMSize(ref Message);
		}

		/// <summary>
		/// Passes the colour change to every band so that bands using ParentColor can follow it. It
		/// then redraws the whole window, since UpdateItem sends the colour only when a band is
		/// written.
		/// </summary>
		[MessageMethod(45069)]
		public virtual void CMColorChanged(ref TMessage Message)
		{
			base.CMColorChanged(ref Message);
			if (FBands != null)
			{
				for (int i = 0; i < FBands.Count; i++)
				{
					Bands[i].ParentColorChanged();
				}
			}
			if (HandleAllocated())
			{
				Units.Windows.RedrawWindow(Handle, IntPtr.Zero, 0u, 1029u);
			}
		}

		/// <summary>
		/// At design time a press on the grip area is claimed by the bar itself (Result 1), so
		/// bands can be dragged in the designer. While WndProc has csDesignInteractive set, the
		/// grip test is skipped and the base handler decides.
		/// </summary>
		[MessageMethod(45084)]
		public virtual void CMDesignHitTest(ref TWMMouse Message)
		{
			bool onGrip;
			TCoolBand band = null;
			if ((ControlStyle & TControlStyle.csDesignInteractive) == 0)
			{
				TSmallPoint pos = Message.Pos;
				TPoint point;
				point.X = pos.X;
				point.Y = pos.Y;
				onGrip = (PtInGripRect(point, ref band) & 3) == 0;
			}
			else
			{
				onGrip = false;
			}
			if (onGrip)
			{
				Message.Result = 1;
			}
			else
			{
				base.CMDesignHitTest(ref Message);
			}
		}

		/// <summary>
		/// Reached by the message WMCaptureChanged posts, after WndProc rewrites it. Change is
		/// raised only when ReadBands found a difference.
		/// </summary>
		[MessageMethod(5120)]
		public virtual void CNBandChange(ref TMessage Message)
		{
			if (ReadBands())
			{
				Change();
			}
		}

		/// <summary>
		/// Handles only notification code -831. An auto-sized bar that is neither loading nor being
		/// destroyed re-reads its layout and resizes, with the counter raised so no band updates go
		/// back during the resize. Otherwise, if the background is not covered by auto-sizing, the
		/// bar is invalidated.
		/// </summary>
		[MessageMethod(48206)]
		public virtual void CNNotify(ref TWMNotify Message)
		{
			if (Message.NMHdr.code == -831)
			{
				if (IsAutoSized() && (TComponentHelper.get_ComponentState(this) & (TComponentState.csLoading | TComponentState.csDestroying)) == 0)
				{
					ReadBands();
					BeginUpdate();
					try
					{
						if (AutoSize)
						{
							AdjustSize();
						}
					}
					finally
					{
						EndUpdate();
					}
				}
				else if (IsBackgroundDirty())
				{
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Outside loading, the message is renumbered to 21 and passed to the default handler. The
		/// same TMessage object is reused, so its Msg field keeps the new value after the call.
		/// </summary>
		[MessageMethod(45092)]
		public virtual void CMSysColorChange(ref TMessage Message)
		{
			base.CMSysColorChange(ref Message);
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
			{
				Message.Msg = 21;
				object boxedMessage = Message;
				DefaultHandler(ref boxedMessage);
				Message = boxedMessage as TMessage;
			}
		}

		/// <summary>
		/// Recreating the window runs CreateWnd again, which reloads the caption font and rebuilds
		/// the bands.
		/// </summary>
		[MessageMethod(45109)]
		public virtual void CMSysFontChanged(ref TMessage Message)
		{
			base.CMSysFontChanged(ref Message);
			RecreateWnd();
		}

		/// <summary>
		/// The font handle must be set before the height is measured, because GetCaptionFontHeight
		/// measures FCaptionFont.
		/// </summary>
		[MessageMethod(45093)]
		public virtual void CMWinIniChange(ref TWMWinIniChange Message)
		{
			base.CMWinIniChange(ref Message);
			FCaptionFont.Handle = GetCaptionFont();
			FCaptionFontHeight = GetCaptionFontHeight();
		}

		/// <summary>
		/// When a windowed control is dropped on the bar, a band is added to host it; when one is
		/// removed, the band hosting it is freed. Nothing happens while loading, or while the
		/// counter is raised, which keeps UpdateItem's own re-parenting from adding bands.
		/// </summary>
		protected internal override void ControlChange(bool Inserting, TControl Child)
		{
			if (FUpdateCount == 0 && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && Child is TWinControl)
			{
				if (Inserting)
				{
					TCoolBand band = Bands.Add();
					band.SetControl(Child as TWinControl);
				}
				else
				{
					TCoolBand band = Bands.FindBand(Child);
					if (band != null)
					{
						band.Free();
					}
				}
			}
		}

		/// <summary>
		/// Instead of standard alignment, child positions come from their bands. A general realign
		/// (AControl null) with at least one band reads the layout and refreshes every band. A
		/// realign for a windowed control refreshes only its band. A null result from FindBand is
		/// fine because RefreshControl ignores null.
		/// </summary>
		protected internal override void AlignControls(TControl AControl, ref TRect Rect)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0 && FUpdateCount == 0)
			{
				if (AControl == null && Bands.Count > 0 || AControl is TWinControl)
				{
					ReadBands();
					if (AControl == null)
					{
						for (int i = 0; i < FBands.Count; i++)
						{
							RefreshControl(FBands[i]);
						}
					}
					else
					{
						RefreshControl(FBands.FindBand(AControl as TWinControl));
					}
				}
			}
		}

		/// <summary>
		/// The new depth is the sum of row heights plus the bar's non-client extra. For example,
		/// bands height 52, Height 56 and ClientHeight 52 give a NewHeight of 56. At design time an
		/// empty bar returns false and keeps its size, so it stays visible in the designer.
		/// </summary>
		protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
		{
			bool result = false;
			if (HandleAllocated() && IsAutoSized())
			{
				if (FBands.Count > 0 || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
				{
					TAlign align = Align;
					if (Vertical && (align == TAlign.alNone || align == TAlign.alLeft || align == TAlign.alRight))
					{
						result = true;
						NewWidth = GetBandsHeight() + Width - ClientWidth;
					}
					else if (!Vertical && (align == TAlign.alNone || align == TAlign.alTop || align == TAlign.alBottom))
					{
						result = true;
						NewHeight = GetBandsHeight() + Height - ClientHeight;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// At design time the form's designer is told the form was modified, so layout changes made
		/// by dragging bands are saved. Then the single OnChange handler, if any, is called.
		/// </summary>
		protected internal virtual void Change()
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
			{
				TCustomForm form = Units.Forms.GetParentForm(this, true);
				if (form != null && form.Designer != null)
				{
					((IDesignerNotify)form.Designer).Modified();
				}
			}
			if (FOnChange != null)
			{
				FOnChange(this);
			}
		}

		/// <summary>
		/// The window class is ReBarWindow32. Extra style bits come from the hr tables: one entry
		/// indexed by the band border style, and one indexed by 0 or 1 for each of FixedOrder,
		/// FixedSize and Vertical. BandMaximize bmDblClick adds bit 32768. The class style clears
		/// bits 1 and 2 and sets bit 8.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "ReBarWindow32");
			Params.Style = Params.Style | 78u | hr.BandBorderStyles[(int)FBandBorderStyle] | hr.FixedStyles[FFixedOrder ? 1 : 0] | hr.HeightStyles[FFixedSize ? 1 : 0] | hr.VerticalStyles[FVertical ? 1 : 0];
			if (BandMaximize == TCoolBandMaximize.bmDblClick)
			{
				Params.Style = Params.Style | 32768u;
			}
			Params.WindowClass.style = Params.WindowClass.style & ~3u | 8u;
		}

		/// <summary>
		/// The caption font and its height are set up before UpdateBands, because the sizes sent
		/// for each band depend on them. While loading, the rebuild waits for Loaded.
		/// </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			FCaptionFont.Handle = GetCaptionFont();
			FCaptionFontHeight = GetCaptionFontHeight();
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
			{
				UpdateBands();
			}
		}

		/// <summary>
		/// When a background picture is loaded, its palette is used for the bar; otherwise the
		/// inherited palette is.
		/// </summary>
		[return: HPALETTE]
		protected internal override uint GetPalette()
		{
			if (!FDDB.Empty)
			{
				return FDDB.Palette;
			}
			return base.GetPalette();
		}

		/// <summary>
		/// Returns the band under Pos whatever region of it was hit, or null. The hit-test flags
		/// are thrown away.
		/// </summary>
		protected internal TCoolBand HitTest(TPoint Pos)
		{
			TCoolBand band = null;
			PtInGripRect(Pos, ref band);
			return band;
		}

		/// <summary>
		/// Builds the window bands once after streaming, since CreateWnd and SetShowText skip the
		/// rebuild while loading.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			UpdateBands();
		}

		/// <summary>
		/// Only removals outside destruction are handled. A removed windowed control only loses its
		/// band link, so the band itself stays. A removed image list clears Images, which unhooks
		/// the change link and resets the window's list.
		/// </summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0 && Operation == TOperation.opRemove)
			{
				if (AComponent is TWinControl)
				{
					TCoolBand band = Bands.FindBand(AComponent as TControl);
					if (band != null)
					{
						band.FControl = null;
					}
				}
				else if (object.Equals(AComponent, FImages))
				{
					Images = null;
				}
			}
		}

		/// <summary>
		/// At design time, messages 512, 515 and 518 pass through the base with csDesignInteractive
		/// set, so CMDesignHitTest defers to the base while they run. The flag is cleared in the
		/// finally block even if handling throws. Message 514 releases capture and then continues
		/// normally.
		/// </summary>
		protected internal override void WndProc(ref TMessage Message)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
			{
				switch (Message.Msg)
				{
				case 512:
				case 515:
				case 518:
					ControlStyle |= TControlStyle.csDesignInteractive;
					try
					{
						base.WndProc(ref Message);
					}
					finally
					{
						ControlStyle &= ~TControlStyle.csDesignInteractive;
					}
					return;
				case 514:
					MouseCapture = false;
					break;
				}
			}
			// Message 528 rebuilds the bands only when WParam's low word is 1. Message 5121,
			// posted by WMCaptureChanged, is renumbered to 5120 before dispatch so that
			// CNBandChange handles it.
			if (Message.Msg == 528)
			{
				if ((Message.WParam & 65535) == 1)
				{
					UpdateBands();
				}
			}
			else if (Message.Msg == 5121)
			{
				Message.Msg = 5120;
			}
			base.WndProc(ref Message);
		}

		/// <summary>
		/// Sends message 20 with the paint DC to itself before base painting, which runs
		/// WMEraseBkgnd as part of each paint.
		/// </summary>
		protected internal override void PaintWindow([HDC] uint DC)
		{
			Perform(20u, (int)DC, 0);
			base.PaintWindow(DC);
		}

		/// <summary>
		/// Sets up the owned objects and defaults: top alignment, 150 by 75, single band borders,
		/// maximize on click and captions shown. FBitmap changes go to BitmapChanged, and
		/// image-list changes come back through FImageChangeLink to ImageListChange.
		/// </summary>
		public TCoolBar(Component AOwner) : base(AOwner)
		{
			Units.ComCtrls.CheckCommonControl(1024);
			ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csOpaque | TControlStyle.csDoubleClicks;
			Width = 150;
			Height = 75;
			Align = TAlign.alTop;
			ParentColor = true;
			ParentFont = true;
			FBandBorderStyle = TBorderStyle.bsSingle;
			FBandMaximize = TCoolBandMaximize.bmClick;
			FBitmap = new TBitmap();
			FBitmap.set_OnChange(new TNotifyEvent(BitmapChanged));
			FCaptionFont = new TFont();
			FShowText = true;
			FDDB = new TBitmap();
			FBands = new TCoolBands(this);
			FImageChangeLink = new TChangeLink();
			FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
		}

		/// <summary>
		/// Disposed_ makes a second call do nothing. The objects this bar owns are freed before
		/// base.Dispose.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FBands.Free();
				FImageChangeLink.Free();
				FDDB.Free();
				FCaptionFont.Free();
				FBitmap.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Empty on purpose in effect: flipping children does nothing for this bar, so band layout
		/// is not mirrored.
		/// </summary>
		public override void FlipChildren(bool AllLevels)
		{
		}

		/// <summary>
		/// Reads go through GetAlign, and writes go through SetAlign, which may also switch
		/// Vertical.
		/// </summary>
		[DefaultValue((short)1)]
		[Browsable(true)]
		public TAlign Align
		{
			get { return GetAlign(); }
			set { SetAlign(value); }
		}

		[SpecialName]
		public TAnchors get_Anchors()
		{
			return base.Anchors;
		}

		[SpecialName]
		public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool AutoSize
		{
			get { return base.AutoSize; }
			set { base.AutoSize = value; }
		}

		[Browsable(true)]
		[DefaultValue((short)1)]
		public TBorderStyle BandBorderStyle
		{
			get { return FBandBorderStyle; }
			set { SetBandBorderStyle(value); }
		}

		[Browsable(true)]
		[DefaultValue((short)1)]
		public TCoolBandMaximize BandMaximize
		{
			get { return FBandMaximize; }
			set { SetBandMaximize(value); }
		}

		[Browsable(true)]
		public TCoolBands Bands
		{
			get { return FBands; }
			set { SetBands(value); }
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public TBorderWidth BorderWidth
		{
			get { return base.BorderWidth; }
			set { base.BorderWidth = value; }
		}

		[SpecialName]
		public TColor get_Color()
		{
			return base.Color;
		}

		[SpecialName]
		public void set_Color(TColor Value)
		{
			base.Color = Value;
		}

		public bool stored_Color()
		{
			return base.stored_Color();
		}

		[Browsable(true)]
		public TSizeConstraints Constraints
		{
			get { return base.Constraints; }
			set { base.Constraints = value; }
		}

		[SpecialName]
		public bool get_Ctl3D()
		{
			return base.Ctl3D;
		}

		[SpecialName]
		public void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}

		public bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool DockSite
		{
			get { return base.DockSite; }
			set { base.DockSite = value; }
		}

		[DefaultValue((short)(-12))]
		[Browsable(true)]
		public TCursor DragCursor
		{
			get { return base.DragCursor; }
			set { base.DragCursor = value; }
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public TDragKind DragKind
		{
			get { return base.DragKind; }
			set { base.DragKind = value; }
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public TDragMode DragMode
		{
			get { return base.DragMode; }
			set { base.DragMode = value; }
		}

		[DefaultValue((short)15)]
		[Browsable(true)]
		public TEdgeBorders EdgeBorders
		{
			get { return base.EdgeBorders; }
			set { base.EdgeBorders = value; }
		}

		[DefaultValue((short)1)]
		[Browsable(true)]
		public TEdgeStyle EdgeInner
		{
			get { return base.EdgeInner; }
			set { base.EdgeInner = value; }
		}

		[DefaultValue((short)2)]
		[Browsable(true)]
		public TEdgeStyle EdgeOuter
		{
			get { return base.EdgeOuter; }
			set { base.EdgeOuter = value; }
		}

		[SpecialName]
		public bool get_Enabled()
		{
			return base.Enabled;
		}

		[SpecialName]
		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public bool stored_Enabled()
		{
			return base.stored_Enabled();
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public bool FixedSize
		{
			get { return FFixedSize; }
			set { SetFixedSize(value); }
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool FixedOrder
		{
			get { return FFixedOrder; }
			set { SetFixedOrder(value); }
		}

		[SpecialName]
		public TFont get_Font()
		{
			return base.Font;
		}

		[SpecialName]
		public void set_Font(TFont Value)
		{
			base.Font = Value;
		}

		public bool stored_Font()
		{
			return base.stored_Font();
		}

		[Browsable(true)]
		public TCustomImageList Images
		{
			get { return FImages; }
			set { SetImages(value); }
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool ParentColor
		{
			get { return base.ParentColor; }
			set { base.ParentColor = value; }
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool ParentFont
		{
			get { return base.ParentFont; }
			set { base.ParentFont = value; }
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool ParentShowHint
		{
			get { return base.ParentShowHint; }
			set { base.ParentShowHint = value; }
		}

		[Browsable(true)]
		public TBitmap Bitmap
		{
			get { return FBitmap; }
			set { SetBitmap(value); }
		}

		[Browsable(true)]
		public TPopupMenu PopupMenu
		{
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}

		[SpecialName]
		public bool get_ShowHint()
		{
			return base.ShowHint;
		}

		[SpecialName]
		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool ShowText
		{
			get { return FShowText; }
			set { SetShowText(value); }
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool Vertical
		{
			get { return FVertical; }
			set { SetVertical(value); }
		}

		[SpecialName]
		public bool get_Visible()
		{
			return base.Visible;
		}

		[SpecialName]
		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public bool stored_Visible()
		{
			return base.stored_Visible();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			return FOnChange;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}

		/// <summary>
		/// Only one handler is held at a time: add replaces any previous handler. Remove clears the
		/// field only when it is given the handler currently stored.
		/// </summary>
		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnChange() == (object)value)
				{
					set_OnChange(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			return base.get_OnClick();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			return base.stored_OnClick();
		}

		public event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnClick += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnClick -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			return base.get_OnContextPopup();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}

		public event TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnContextPopup += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnContextPopup -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			return base.get_OnDblClick();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}

		public event TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDblClick += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDblClick -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDockDropEvent get_OnDockDrop()
		{
			return base.get_OnDockDrop();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDockDrop(TDockDropEvent Value)
		{
			base.set_OnDockDrop(Value);
		}

		public event TDockDropEvent OnDockDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDockDrop += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDockDrop -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDockOverEvent get_OnDockOver()
		{
			return base.get_OnDockOver();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDockOver(TDockOverEvent Value)
		{
			base.set_OnDockOver(Value);
		}

		public event TDockOverEvent OnDockOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDockOver += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDockOver -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			return base.get_OnDragDrop();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}

		public event TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDragDrop += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDragDrop -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			return base.get_OnDragOver();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}

		public event TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDragOver += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDragOver -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock()
		{
			return base.get_OnEndDock();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}

		public event TEndDragEvent OnEndDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnEndDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEndDock -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			return base.get_OnEndDrag();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}

		public event TEndDragEvent OnEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnEndDrag += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEndDrag -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TGetSiteInfoEvent get_OnGetSiteInfo()
		{
			return base.get_OnGetSiteInfo();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
		{
			base.set_OnGetSiteInfo(Value);
		}

		public event TGetSiteInfoEvent OnGetSiteInfo
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnGetSiteInfo += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnGetSiteInfo -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseActivateEvent get_OnMouseActivate()
		{
			return base.get_OnMouseActivate();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		}

		public event TMouseActivateEvent OnMouseActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseActivate += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseActivate -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			return base.get_OnMouseDown();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}

		public event TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseDown += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseDown -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseEnter()
		{
			return base.get_OnMouseEnter();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		}

		public event TNotifyEvent OnMouseEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseEnter += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseEnter -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseLeave()
		{
			return base.get_OnMouseLeave();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		}

		public event TNotifyEvent OnMouseLeave
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseLeave += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseLeave -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			return base.get_OnMouseMove();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}

		public event TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseMove += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseMove -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			return base.get_OnMouseUp();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}

		public event TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseUp += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseUp -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnResize()
		{
			return base.get_OnResize();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnResize(TNotifyEvent Value)
		{
			base.set_OnResize(Value);
		}

		public event TNotifyEvent OnResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnResize += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnResize -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
			return base.get_OnStartDock();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}

		public event TStartDockEvent OnStartDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnStartDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnStartDock -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			return base.get_OnStartDrag();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}

		public event TStartDragEvent OnStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnStartDrag += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnStartDrag -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TUnDockEvent get_OnUnDock()
		{
			return base.get_OnUnDock();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUnDock(TUnDockEvent Value)
		{
			base.set_OnUnDock(Value);
		}

		public event TUnDockEvent OnUnDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnUnDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnUnDock -= value; }
		}

		/// <summary>
		/// True only when the child handle stored in the window band at FID's low bits is this
		/// band's control. It returns false when the control has no handle yet, or when the query
		/// fails. RefreshControl uses a false result to force a band update even when the sizes
		/// match.
		/// </summary>
		private bool IsBandControlCurrent(TCoolBand Band)
		{
			tagREBARBANDINFO info = default(tagREBARBANDINFO);
			info.cbSize = (uint)Marshal.SizeOf(typeof(tagREBARBANDINFO));
			info.fMask = 16u;
			if (Band.Control.HandleAllocated())
			{
				object boxedInfo = info;
				int found = Perform((uint)Units.ComCtrls._RB_GETBANDINFO, Band.FID & int.MaxValue, ref boxedInfo);
				info = (tagREBARBANDINFO)boxedInfo;
				if (found != 0 && info.hwndChild == Band.Control.Handle)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds up the height of each row, counting a visible band as a row start when it is window
		/// position 0, has Break set, or carries the new-row flag from ReadBands. GetRowHeight(i)
		/// then measures the whole row around that band.
		/// </summary>
		private int GetBandsHeight()
		{
			int height = 0;
			int rows = 0;
			bool designing = (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
			for (int i = 0; i < FBands.Count; i++)
			{
				TCoolBand band = FBands[i];
				if (designing || band.Visible)
				{
					if ((band.FID & int.MaxValue) == 0 || band.Break || (band.FID & int.MinValue) != 0)
					{
						rows++;
						height += GetRowHeight(i);
					}
				}
			}
			if (rows > 1 && BandBorderStyle == TBorderStyle.bsSingle)
			{
				// With single band borders, 2 pixels are added for each gap between rows. For
				// example, three rows add (3-1)<<1 = 4 pixels.
				height += (rows - 1) << 1;
			}
			return height;
		}
	}
}
