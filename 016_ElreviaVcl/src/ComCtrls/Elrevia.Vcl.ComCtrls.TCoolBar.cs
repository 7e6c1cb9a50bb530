/*
 * Wraps the native ReBarWindow32 control as a VCL-style bar whose TCoolBand items each hold an
 * optional child control, caption, image and background. Band state goes out through UpdateItem,
 * which packs one band into a band-info structure keyed by the band's hash code, and comes back
 * through ReadBands, which copies the native order, breaks and widths into Bands and marks wrapped
 * bands in FNativePosition. FUpdateCount, raised by BeginUpdate and lowered by EndUpdate, is
 * checked by most of these methods so that sending and reading back do not set each other off.
 * Style properties call RecreateWnd, and CreateWnd then rebuilds every band through RefreshBands
 * unless the component is still loading, in which case Loaded does it.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Description: TCoolBar

namespace Elrevia.Vcl.ComCtrls
{
	public partial class TCoolBar : TToolWindow
	{

		/// <summary>
		/// The nested ow class carries class metadata: its instance constructor records TCoolBar's
		/// type handle and ToolWindow.FInstance as its parent, and its static constructor stores
		/// one instance in ctq and then forces TCoolBar's static constructor to run. Its override
		/// of __n44d8890f883820620ec58307 builds a new TCoolBar owned by AOwner.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ow : ToolWin.TToolWindow.ToolWindow
		{
			public static ow ctq;
			public ow()
			{
				FInstanceTypeHandle = typeof(TCoolBar).TypeHandle;
				FClassParent = ToolWin.TToolWindow.ToolWindow.FInstance;
			}
			static ow()
			{
				ctq = new TCoolBar.ow();
				RuntimeHelpers.RunClassConstructor(typeof(TCoolBar).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TCoolBar(AOwner);
			}
		}

		/// <summary>
		/// Forces the static constructor of this namespace's Unit class to run first, so the Unit
		/// members read by UpdateItem, CreateParams and the native calls are initialized before any
		/// bar is used.
		/// </summary>
		static TCoolBar()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// BeginUpdate and EndUpdate only count up and down. Every call must be paired, often with
		/// try/finally, because while FUpdateCount is nonzero ReadBands, UpdateBand, RefreshBands,
		/// ControlChange and AlignControls do nothing.
		/// </summary>
		internal void BeginUpdate()
		{
			FUpdateCount++;
		}

		/// <summary>
		/// Copies the user bitmap into FNativeBitmap, the copy handed to the native bands, and tells each
		/// band its parent bitmap changed.
		/// </summary>
		internal void BitmapChanged(object Sender)
		{
			// FNativeBitmap is a separate copy owned by the bar, and UpdateItem sends its Handle
			// for bands whose ParentBitmap is set. It is refreshed before the bands are told, so
			// they see the new image.
			FNativeBitmap.Assign(FBitmap);
			// An empty bitmap keeps its default handle type; only a bitmap with content is
			// switched to a device-dependent handle.
			if (!FNativeBitmap.Empty)
			{
				FNativeBitmap.HandleType = TBitmapHandleType.bmDDB;
			}
			for (int i = 0; i < FBands.Count; i++)
			{
				Bands[i].ParentBitmapChanged();
			}
			// With no window there is nothing to redraw; UpdateItem reads FNativeBitmap.Handle
			// again whenever bands are next sent.
			if (base.HandleAllocated())
			{
				Elrevia.Vcl.Windows.Unit.RedrawWindow(Handle, IntPtr.Zero, 0u, 133u);
			}
		}

		/// <summary>
		/// Lowers the count without any check. After the last EndUpdate the guarded methods act
		/// again, but nothing skipped in the meantime is replayed, so callers such as ResizeBand
		/// and RefreshBands send or read the bands themselves afterwards.
		/// </summary>
		internal void EndUpdate()
		{
			FUpdateCount--;
		}

		/// <summary>
		/// Returns true only when AutoSize is on and Align leaves the bar free to size across its
		/// rows: a vertical bar needs alNone, alLeft or alRight, and a horizontal bar needs any
		/// value ordered before alLeft. For example, a vertical bar with alLeft qualifies, but the
		/// same bar with AutoSize off does not.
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
				if (!Vertical && align < TAlign.alLeft)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True whenever a window exists and the bar is not autosized. WMEraseBkgnd uses it to
		/// decide whether to run the inherited erase, and CNNotify uses it to decide whether to
		/// invalidate.
		/// </summary>
		internal bool IsBackgroundDirty()
		{
			return base.HandleAllocated() && !IsAutoSized();
		}

		internal TAlign GetAlign()
		{
			return base.Align;
		}

		/// <summary>
		/// Returns a new font handle made from the system caption font at normal weight (400). If
		/// the system metrics call fails, the stock object is used instead. The caller owns the
		/// returned handle; CreateWnd and CMWinIniChange hand it to FCaptionFont.
		/// </summary>
		[return: HFONT]
		internal uint GetCaptionFont()
		{
			// The structure's size is written into its first 32-bit field before the call, because
			// the system parameters call reads that size field from the buffer.
			uint length = (uint)Marshal.SizeOf(typeof(tagNONCLIENTMETRICS));
			var data = Marshal.AllocHGlobal((int)length);
			tagNONCLIENTMETRICS lpint = new tagNONCLIENTMETRICS();
			try
			{
				Marshal.WriteInt32(data, (int)length);
				// Zero means the query failed. The fallback then fills only lfCaptionFont from a
				// stock font, and the rest of lpint keeps its default values.
				if (Elrevia.Vcl.Windows.Unit.SystemParametersInfo(41u, 0u, data, 0u) == 0)
				{
					Elrevia.Vcl.Windows.Unit.GetObject
					(
						Elrevia.Vcl.Windows.Unit.GetStockObject(13),
						Marshal.SizeOf(lpint.lfCaptionFont),
						out lpint.lfCaptionFont
					);
				}
				else
				{
					lpint = (tagNONCLIENTMETRICS)Marshal.PtrToStructure(data, typeof(tagNONCLIENTMETRICS));
				}
				lpint.lfCaptionFont.lfWeight = 400;
				return Elrevia.Vcl.Windows.Unit.CreateFontIndirect(ref lpint.lfCaptionFont);
			}
			finally
			{
				// The unmanaged buffer is released on every path, including when marshalling or
				// CreateFontIndirect throws. The font handle itself is returned and not tracked
				// here.
				Marshal.DestroyStructure(data, typeof(tagNONCLIENTMETRICS));
				Marshal.FreeHGlobal(data);
			}
		}

		/// <summary>
		/// Returns the text height of FCaptionFont in pixels, or 0 when there is no handle or the metrics
		/// call fails.
		/// </summary>
		internal int GetCaptionFontHeight()
		{
			TControlCanvas tControlCanvas;
			int result = 0;
			// Measuring needs a device context from the window, so before CreateWnd this returns
			// 0. CreateWnd and CMWinIniChange call it right after replacing FCaptionFont, so the
			// height matches the current font.
			if (base.HandleAllocated())
			{
				tControlCanvas = new TControlCanvas();
				try
				{
					tControlCanvas.Control = this;
					tControlCanvas.Font = FCaptionFont;
					Elrevia.Vcl.Windows.tagTEXTMETRIC lptm;
					if (Elrevia.Vcl.Windows.Unit.GetTextMetrics(tControlCanvas.Handle, out lptm))
					{
						result = lptm.tmHeight;
					}
				}
				finally
				{
					tControlCanvas.Free();
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the extent along the bar taken by a band's header in front of its child:
		/// caption, image and gripper. A null band gives 0, and an invisible band counts only at
		/// design time. Example on a horizontal bar with ShowText on, a caption measuring 40,
		/// ImageIndex 0, Images 16 wide and a movable band: 40, plus 2 between caption and image is
		/// 42, plus 16 is 58, plus 4 for having a caption is 62, plus 4 and 5 for the gripper is
		/// 71.
		/// </summary>
		internal int GetCaptionSize(TCoolBand band)
		{
			int size = 0;
			bool hasCaption = false;
			if (band != null && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || band.Visible))
			{
				bool showName;
				// At design time a band with no control and no text shows its DisplayName instead,
				// and it does so even when ShowText is off.
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 || band.Control != null || !string.IsNullOrEmpty(band.Text))
				{
					showName = false;
				}
				else
				{
					showName = true;
				}
				if (ShowText | showName)
				{
					string useString;
					if (showName)
					{
						useString = band.DisplayName;
					}
					else
					{
						useString = band.Text;
					}
					if (!string.IsNullOrEmpty(useString))
					{
						hasCaption = true;
						// The caption's extent along the band depends on orientation. A vertical
						// bar counts only the font height, and a horizontal bar counts the
						// measured text width.
						if (Vertical)
						{
							size = FCaptionFontHeight;
						}
						else
						{
							TControlCanvas tControlCanvas = new TControlCanvas();
							try
							{
								tControlCanvas.Control = this;
								tControlCanvas.Font = FCaptionFont;
								size = tControlCanvas.TextWidth(useString);
							}
							finally
							{
								tControlCanvas.Free();
							}
						}
					}
				}
				// An image index with no image list reserves 4 pixels, but only when no caption
				// comes before it. When an image list exists, the image also sets hasCaption, so
				// it gets the 4-pixel margin added below.
				if (band.ImageIndex >= 0)
				{
					if (hasCaption)
					{
						size += 2;
					}
					// Adds one row height for each visible band that starts a row. A band starts a
					// row when its stored position is 0, when it has Break set, or when ReadBands
					// set the high bit of FNativePosition because it wrapped.
					if (FImages != null)
					{
						hasCaption = true;
						if (Vertical)
						{
							size += FImages.Height;
						}
						else
						{
							size += FImages.Width;
						}
					}
					else if (!hasCaption)
					{
						size += 4;
					}
				}
				if (hasCaption)
				{
					size += 4;
				}
				// The gripper space is left out only for fixed-size bands, and for bands locked in
				// place under FixedOrder. Under FixedOrder only the first native position (low
				// bits of FNativePosition equal 0) is locked.
				if ((!FixedOrder || (band.FNativePosition & int.MaxValue) > 0) && !band.FixedSize)
				{
					size += 4;
					size += 5;
				}
			}
			return size;
		}

		/// <summary>
		/// Returns the tallest band height in the row that holds index, where each band's height is
		/// its content size plus 4. With FixedSize, every band from 0 to the last is measured as
		/// one row. Otherwise the two scans below find the row's first and last bands. A band
		/// starts a row when it is visible (or it is design time) and it has Break set or the wrap
		/// bit set in FNativePosition.
		/// </summary>
		internal int GetRowHeight(int index)
		{
			int result = 0;
			int lastIndex = FBands.Count - 1;
			if (FixedSize)
			{
				index = 0;
			}
			else
			{
				int i = index;
				// Moves forward until the next band starts a row, which leaves i on this row's
				// last band. If no later band starts a row, i stops at the final band.
				while (i < lastIndex)
				{
					if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || FBands[i + 1].Visible) && (FBands[i + 1].Break || (FBands[i + 1].FNativePosition & int.MinValue) != 0))
					{
						break;
					}
					i++;
				}
				lastIndex = i;
				// Moves back until index itself starts a row, or until it reaches band 0, which
				// always begins the first row.
				while (index > 0)
				{
					if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || FBands[index].Visible) && (FBands[index].Break || (FBands[index].FNativePosition & int.MinValue) != 0))
					{
						break;
					}
					index--;
				}
			}
			for (int i = index; i <= lastIndex; i++)
			{
				TCoolBand tCoolBand = FBands[i];
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || tCoolBand.Visible)
				{
					int height;
					// The control's MinHeight is the starting height. It is reduced by 4 when the
					// band has no border, and 4 is added back for every band further down.
					if (tCoolBand.Control != null)
					{
						height = tCoolBand.MinHeight;
						if (tCoolBand.BorderStyle == TBorderStyle.bsNone)
						{
							height -= 4;
						}
					}
					else
					{
						height = 0;
					}
					bool showName;
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 || tCoolBand.Control != null || !string.IsNullOrEmpty(tCoolBand.Text))
					{
						showName = false;
					}
					else
					{
						showName = true;
					}
					if (ShowText | showName)
					{
						string useString;
						if (showName)
						{
							useString = tCoolBand.DisplayName;
						}
						else
						{
							useString = tCoolBand.Text;
						}
						int captionHeight;
						if (!string.IsNullOrEmpty(useString))
						{
							// The axes are swapped compared with GetCaptionSize. Across a vertical
							// bar the caption's text width counts as its height, and across a
							// horizontal bar the font height does.
							if (Vertical)
							{
								TControlCanvas tControlCanvas = new TControlCanvas();
								try
								{
									tControlCanvas.Control = this;
									tControlCanvas.Font = FCaptionFont;
									captionHeight = tControlCanvas.TextWidth(useString);
								}
								finally
								{
									tControlCanvas.Free();
								}
							}
							else
							{
								captionHeight = FCaptionFontHeight;
							}
						}
						else
						{
							captionHeight = 0;
						}
						if (captionHeight > height)
						{
							height = captionHeight;
						}
					}
					if (FImages != null && tCoolBand.ImageIndex >= 0)
					{
						int imageHeight;
						if (Vertical)
						{
							imageHeight = FImages.Height;
						}
						else
						{
							imageHeight = FImages.Width;
						}
						if (imageHeight > height)
						{
							height = imageHeight;
						}
					}
					// Example on a horizontal bar: a bordered band with MinHeight 22, caption font
					// height 16 and a 16-pixel-wide image gives the largest of 22, 16 and 16,
					// which is 22, plus 4 to make 26. The row height is the largest such value in
					// the row.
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
		/// Brings one band's Width and MinHeight into line with its control's current size and
		/// visibility, then sends the band and reads the layout back, but only when something
		/// differs. A null band or a band without a control is ignored, which also covers FindBand
		/// finding nothing when called from AlignControls.
		/// </summary>
		internal void ResizeBand(TCoolBand band)
		{
			cv lp;
			lp.Band = band;
			if (lp.Band != null && lp.Band.Control != null)
			{
				// The band's visibility follows its control, so hiding the control also hides the
				// band.
				lp.Band.Visible = lp.Band.Control.Visible;
				// The count is raised while Width and MinHeight are set, so any UpdateBand,
				// RefreshBands or ReadBands reached from those setters does nothing. The band is
				// sent once afterwards through Bands.UpdateItem.
				BeginUpdate();
				int minWidth;
				int minHeight;
				bool changed;
				try
				{
					int captionSize = GetCaptionSize(lp.Band);
					int height;
					int width;
					if (Vertical)
					{
						height = lp.Band.Control.Height;
						width = lp.Band.Control.Width;
					}
					else
					{
						height = lp.Band.Control.Width;
						width = lp.Band.Control.Height;
					}
					// Here height and width are the control's extents along and across the bar.
					// Example on a horizontal bar: a control 100 wide and 22 high, with caption
					// size 71, gives minWidth 175 and minHeight 22.
					minWidth = height + captionSize + 4;
					minHeight = width;
					// IsBandCurrent is asked only when both sizes already match. It confirms that
					// the native band at the stored position still holds this control's window, so
					// a band that moved or lost its window is sent again even when its sizes are
					// unchanged.
					if (minWidth == lp.Band.Width && minHeight == lp.Band.MinHeight && IsBandCurrent(this, ref lp))
					{
						changed = false;
					}
					else
					{
						changed = true;
						// Fixed-size bands, and the first native band under FixedOrder, lose 4
						// pixels here. These are the same cases in which GetCaptionSize leaves out
						// the gripper space.
						if (lp.Band.FixedSize || (FixedOrder && (lp.Band.FNativePosition & int.MaxValue) == 0))
						{
							minWidth -= 4;
						}
						lp.Band.Width = minWidth;
						lp.Band.MinHeight = minHeight;
					}
				}
				finally
				{
					EndUpdate();
				}
				// Sending and reading back happen only after EndUpdate, because ReadBands does
				// nothing while the count is raised.
				if (changed)
				{
					Bands.UpdateItem(lp.Band);
					ReadBands();
				}
			}
		}

		internal void SetAlign(TAlign u)
		{
			// Orientation follows Align only when the stored value actually changes and the
			// component is not being read from a stream, so a streamed Vertical value is kept. Top
			// and bottom make the bar horizontal, left and right make it vertical, other values
			// leave Vertical as it is, and each switch recreates the window through SetVertical.
			TAlign align = Align;
			base.Align = u;
			TAlign align2 = Align;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0 && align2 != align)
			{
				if (align2 == TAlign.alTop || align2 == TAlign.alBottom)
				{
					Vertical = false;
				}
				else if (align2 == TAlign.alLeft || align2 == TAlign.alRight)
				{
					Vertical = true;
				}
			}
		}

		/// <summary>
		/// Copies the given collection's items into the bar's own FBands instead of replacing it,
		/// so FBands stays owned by this bar.
		/// </summary>
		internal void SetBands(TCoolBands u)
		{
			FBands.Assign(u);
		}

		/// <summary>
		/// Band border style, band maximize mode, FixedSize and FixedOrder are all turned into
		/// window styles in CreateParams. That is why each of their setters recreates the window,
		/// after which CreateWnd rebuilds the bands. Setting a value that is already current does
		/// nothing.
		/// </summary>
		internal void SetBandBorderStyle(TBorderStyle u)
		{
			if (FBandBorderStyle != u)
			{
				FBandBorderStyle = u;
				RecreateWnd();
			}
		}

		internal void SetBandMaximize(TCoolBandMaximize u)
		{
			if (FBandMaximize != u)
			{
				FBandMaximize = u;
				RecreateWnd();
			}
		}

		/// <summary>
		/// The owned FBitmap is kept and only its contents change. Changes to FBitmap reach the
		/// native copy and the bands through BitmapChanged, which the constructor hooks to its
		/// OnChange.
		/// </summary>
		internal void SetBitmap(TBitmap u)
		{
			FBitmap.Assign(u);
		}

		internal void SetFixedSize(bool u)
		{
			if (FFixedSize != u)
			{
				FFixedSize = u;
				RecreateWnd();
			}
		}

		internal void SetFixedOrder(bool u)
		{
			if (FFixedOrder != u)
			{
				FFixedOrder = u;
				RecreateWnd();
			}
		}

		/// <summary>
		/// Sends an image list handle to the native bar. With no window it does nothing, and
		/// RefreshBands sends FImages again later. A zero handle recreates the window instead of
		/// sending zero.
		/// </summary>
		internal void SetImageList(int u)
		{
			if (base.HandleAllocated())
			{
				if (u == 0)
				{
					RecreateWnd();
					return;
				}
				tagREBARINFO structure = default(tagREBARINFO);
				structure.cbSize = (uint)Marshal.SizeOf(typeof(tagREBARINFO));
				structure.fMask = 1u;
				structure.himl = u;
				object handler = structure;
				// The structure is boxed so Perform can pass it by reference, and the result is
				// unboxed back. The same pattern is used for every native structure in this class.
				Perform(1028u, 0, ref handler);
				structure = (tagREBARINFO)handler;
				Invalidate();
			}
		}

		/// <summary>
		/// The change link moves from the old list to the new one. FreeNotification makes
		/// Notification clear Images if the new list is destroyed first. Passing the list's Handle
		/// gives the native bar the list's current images.
		/// </summary>
		internal void SetImages(TCustomImageList u)
		{
			if (FImages != null)
			{
				FImages.UnRegisterChanges(FImageChangeLink);
			}
			FImages = u;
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

		internal void SetShowText(bool u)
		{
			if (FShowText != u)
			{
				FShowText = u;
				// While the component is loading, the bands are not rebuilt here; Loaded calls
				// RefreshBands once streaming ends.
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
				{
					RefreshBands();
				}
			}
		}

		internal void SetVertical(bool u)
		{
			if (FVertical != u)
			{
				FVertical = u;
				// RecreateWnd builds the window with the new orientation style. The redraw
				// afterwards happens only when a window exists and the component is not loading.
				RecreateWnd();
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && base.HandleAllocated())
				{
					Elrevia.Vcl.Windows.Unit.RedrawWindow(Handle, IntPtr.Zero, 0u, 1029u);
				}
			}
		}

		internal void ImageListChange(object u)
		{
			// Reacts only to changes coming from the list now held in Images. A list without a
			// handle leads to SetImageList(0), and so to a recreated window.
			if (base.HandleAllocated() && object.Equals(u, Images))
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
		/// Returns the native hit-test flags for a client point and sets v to the band under it.
		/// The native band index is mapped back to a TCoolBand through the wID that UpdateItem
		/// stored as the band's hash code, looked up in FCoolBandHashTable. v is null when the band
		/// query fails or wID is 0.
		/// </summary>
		internal int InternalHitTest([In] TPoint u, ref TCoolBand v)
		{
			_RB_HITTESTINFO structure = default(_RB_HITTESTINFO);
			structure.pt = u;
			object target = structure;
			int index = Perform(1032u, 0, ref target);
			structure = (_RB_HITTESTINFO)target;
			tagREBARBANDINFO structure2 = default(tagREBARBANDINFO);
			structure2.cbSize = (uint)Marshal.SizeOf(typeof(tagREBARBANDINFO));
			structure2.fMask = 256u;
			object handler = structure2;
			int found = Perform((uint)Unit.r, index, ref handler);
			structure2 = (tagREBARBANDINFO)handler;
			if (found != 0 && structure2.wID != 0)
			{
				v = FBands.FCoolBandHashTable[structure2.wID] as TCoolBand;
			}
			else
			{
				v = null;
			}
			return (int)structure.flags;
		}

		/// <summary>
		/// Copies the native control's band layout back into Bands and returns true if any band's
		/// Break, Index or Width changed. It does nothing while FUpdateCount is nonzero, so layout pushed
		/// from inside a BeginUpdate/EndUpdate pair is never read back halfway.
		/// </summary>
		internal bool ReadBands()
		{
			bool result = false;
			if (base.HandleAllocated() && FUpdateCount == 0)
			{
				tagREBARBANDINFO structure = default(tagREBARBANDINFO);
				TRect bandRect = default(TRect);
				structure.cbSize = (uint)Marshal.SizeOf(typeof(tagREBARBANDINFO));
				structure.fMask = 321u;
				BeginUpdate();
				try
				{
					// bandIndex walks the native bands and index walks Bands. They drift apart
					// because invisible bands are never sent at run time, so the inner loop skips
					// those bands to keep both indexes on the same band.
					uint bandIndex = 0u;
					int index = 0;
					uint borderWidth;
					// borderWidth is the gap counted between bands on a row in the wrap estimate
					// below: 2 with single band borders, 0 otherwise.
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
					// FBands.FNativeCount is the native band count saved by RefreshBands. It must be refreshed
					// after every rebuild, or this loop reads too few or too many native bands.
					for (; bandIndex < FBands.FNativeCount && index < FBands.Count; bandIndex++, index++)
					{
						object handler = structure;
						int found = Perform((uint)Unit.r, (int)bandIndex, ref handler);
						structure = (tagREBARBANDINFO)handler;
						if (found != 0 && structure.wID != 0)
						{
							if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
							{
								while (index < FBands.Count && !FBands[index].Visible)
								{
									index++;
								}
							}
							TCoolBand tCoolBand = FBands.FCoolBandHashTable[structure.wID] as TCoolBand;
							object rectHandler = bandRect;
							int hasRect = Perform(1033u, (int)bandIndex, ref rectHandler);
							bandRect = (TRect)rectHandler;
							// When the band's rectangle can be read, its width replaces the width
							// from the band info, and both the wrap estimate and the stored Width
							// use it.
							if (hasRect != 0)
							{
								structure.cx = (uint)(bandRect.Right - bandRect.Left);
							}
							int bandWidth = (int)structure.cx;
							bool isBreak = (structure.fStyle & 1u) != 0;
							// rowWidth adds up band widths plus borders along the current row.
							// When it passes the client extent, the band is taken to have wrapped.
							// Example: client 200, single border 2, widths 80, 70, 60 give 80,
							// 152, then 214. The third band gets the high bit in FNativePosition, and rowWidth
							// restarts at 60.
							if (isBreak || bandIndex == 0)
							{
								rowWidth = structure.cx;
							}
							else
							{
								rowWidth += structure.cx + borderWidth;
							}
							if (rowWidth > clientSize)
							{
								rowWidth = structure.cx;
								// The high bit marks a wrapped band for GetRowHeight and
								// GetRowsHeight. The low bits keep the native position that
								// UpdateBand and IsBandCurrent send back.
								tCoolBand.FNativePosition = int.MinValue | (int)bandIndex;
							}
							else
							{
								tCoolBand.FNativePosition = (int)bandIndex;
							}
							// Only a changed Break, Index or Width counts as a change. On a move,
							// the band now at the target slot is first given the read band's old
							// index, and then the read band takes index.
							if (tCoolBand.Break != isBreak || tCoolBand.Index != index || tCoolBand.Width != bandWidth)
							{
								result = true;
								tCoolBand.Break = isBreak;
								FBands[index].Index = tCoolBand.Index;
								tCoolBand.Index = index;
								tCoolBand.Width = bandWidth;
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
		/// Packs the band at index into a band-info structure and sends it with the given message
		/// and native position. It returns true when Perform returns nonzero. It returns false when
		/// there is no window, or when the band is invisible at run time, since such a band is not
		/// sent.
		/// </summary>
		internal bool UpdateItem(int message, int index, int position)
		{
			bool result = false;
			if (base.HandleAllocated())
			{
				TCoolBand tCoolBand = Bands[index];
				bool wasFocused;
				if (tCoolBand.Control != null)
				{
					TWinControl control = tCoolBand.Control;
					wasFocused = control.Focused();
					// The control is reparented inside an update so that ControlChange, which
					// ignores changes while the count is raised, does not add a second band for
					// it.
					BeginUpdate();
					try
					{
						control.Parent = this;
					}
					finally
					{
						EndUpdate();
					}
					control.Visible = tCoolBand.Visible;
				}
				else
				{
					wasFocused = false;
				}
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || tCoolBand.Visible)
				{
					tagREBARBANDINFO structure = default(tagREBARBANDINFO);
					structure.cbSize = (uint)Marshal.SizeOf(typeof(tagREBARBANDINFO));
					// wID is the band's hash code. ReadBands and InternalHitTest use it as the key
					// into FCoolBandHashTable to map a native band back to its TCoolBand.
					structure.wID = tCoolBand.GetHashCode();
					if (tCoolBand.ParentColor)
					{
						structure.clrBack = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color);
					}
					else
					{
						structure.clrBack = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(tCoolBand.Color);
					}
					structure.fStyle = Unit.N[tCoolBand.Break ? 1 : 0] | Unit.P[tCoolBand.FixedSize ? 1 : 0] | Unit.M[(int)tCoolBand.BorderStyle] | Unit.O[tCoolBand.FixedBackground ? 1 : 0];
					// This extra style bit is added only when GetComCtlVersion passes the check.
					// Its table index is 1 for a fixed-size band, or for index 0 under FixedOrder,
					// which are the cases in which GetCaptionSize leaves out the gripper space.
					if (Unit.GetComCtlVersion() >= 262215)
					{
						structure.fStyle |= Unit.Q[(!FixedOrder || index != 0) && !tCoolBand.FixedSize ? 0 : 1];
					}
					structure.fMask = 459u;
					// Bands with ParentBitmap set share the bar's FNativeBitmap; other bands send
					// their own native copy.
					if (tCoolBand.ParentBitmap)
					{
						structure.hbmBack = FNativeBitmap.Handle;
					}
					else
					{
						structure.hbmBack = tCoolBand.FNativeBitmap.Handle;
					}
					structure.iImage = tCoolBand.ImageIndex;
					// A hidden control's window is sent only at design time; at run time a band
					// whose control is hidden carries no child window.
					if (tCoolBand.Control != null && (tCoolBand.Control.Visible || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0))
					{
						structure.hwndChild = tCoolBand.Control.Handle;
					}
					structure.cx = (uint)tCoolBand.Width;
					// A fixed-size band with no positive MinWidth falls back to its control's
					// extent along the bar, for example Control.Width on a horizontal bar.
					if (tCoolBand.FixedSize && tCoolBand.MinWidth <= 0 && tCoolBand.Control != null)
					{
						if (Vertical)
						{
							structure.cxMinChild = (uint)tCoolBand.Control.Height;
						}
						else
						{
							structure.cxMinChild = (uint)tCoolBand.Control.Width;
						}
					}
					else
					{
						structure.cxMinChild = (uint)tCoolBand.MinWidth;
					}
					structure.cyMinChild = (uint)tCoolBand.MinHeight;
					structure.fMask |= 48u;
					bool showDisplayName;
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 || tCoolBand.Control != null || !string.IsNullOrEmpty(tCoolBand.Text))
					{
						showDisplayName = false;
					}
					else
					{
						showDisplayName = true;
					}
					// Text is sent only when ShowText is on or the design-time DisplayName rule
					// applies. This is the same test GetCaptionSize and GetRowHeight use, so the
					// captions that are measured and the captions that are sent agree.
					if (ShowText | showDisplayName)
					{
						string lpText;
						if (showDisplayName)
						{
							lpText = tCoolBand.DisplayName;
						}
						else
						{
							lpText = tCoolBand.Text;
						}
						structure.lpText = lpText;
						structure.fMask |= 4u;
					}
					object handler = structure;
					int num = Perform((uint)message, position, ref handler);
					structure = (tagREBARBANDINFO)handler;
					result = num != 0;
					// If the control had focus before it was reparented, focus is set back to its
					// window after the message.
					if (wasFocused)
					{
						TWinControl control2 = tCoolBand.Control;
						if (control2.Handle != 0)
						{
							Elrevia.Vcl.Windows.Unit.SetFocus(control2.Handle);
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Resends one band at its stored native position (low bits of FNativePosition). It is a no-op while
		/// FUpdateCount is nonzero or before a handle exists.
		/// </summary>
		internal void UpdateBand(int index)
		{
			if (base.HandleAllocated() && FUpdateCount == 0)
			{
				UpdateItem(Unit.q, index, Bands[index].FNativePosition & int.MaxValue);
			}
		}

		/// <summary>
		/// Deletes every native band and inserts them again from Bands, then rereads the layout. It
		/// is skipped while FUpdateCount is nonzero or before a handle exists.
		/// </summary>
		internal void RefreshBands()
		{
			if (base.HandleAllocated() && FUpdateCount == 0)
			{
				// The count is raised so that reparenting in UpdateItem and any band setters
				// cannot start nested rebuilds. The desktop window is locked so nothing draws
				// during the rebuild, and the lock is released only if it was taken.
				BeginUpdate();
				bool locked = (int)Elrevia.Vcl.Windows.Unit.LockWindowUpdate(Elrevia.Vcl.Windows.Unit.GetDesktopWindow()) != 0;
				try
				{
					int oldCount = Perform(1036u, 0, 0);
					// Native band 0 is removed oldCount times, which empties the native bar
					// whatever the bands' positions are.
					for (int n = oldCount; n > 0; n--)
					{
						Perform(1026u, 0, 0);
					}
					// Under FixedOrder the bands are sent first to last with position -1;
					// otherwise they are sent last to first with position 0. At run time each send
					// reaches only visible bands.
					if (FixedOrder)
					{
						for (int i = 0; i < Bands.Count; i++)
						{
							UpdateItem(Unit.p, i, -1);
						}
					}
					else
					{
						for (int i = Bands.Count - 1; i >= 0; i--)
						{
							UpdateItem(Unit.p, i, 0);
						}
					}
					if (FImages != null)
					{
						SetImageList(FImages.Handle);
					}
					// When fewer native bands exist than before, the bar is invalidated.
					if (oldCount > Perform(1036u, 0, 0))
					{
						Invalidate();
					}
				}
				finally
				{
					if (locked)
					{
						Elrevia.Vcl.Windows.Unit.LockWindowUpdate(0u);
					}
					EndUpdate();
				}
				// FNativeCount and ReadBands come after EndUpdate, since ReadBands does nothing
				// while the count is raised. AdjustSize then fits the bar to the rows that were
				// just read back.
				FBands.FNativeCount = (uint)Perform(1036u, 0, 0);
				ReadBands();
				if (AutoSize)
				{
					AdjustSize();
				}
			}
		}

		[MessageMethod(533)]
		public virtual void WMCaptureChanged(ref TMessage Message)
		{
			object tMessage = Message;
			DefaultHandler(ref tMessage);
			Message = (TMessage)tMessage;
			// Posts message 5121 instead of reading the bands now. WndProc renumbers it to 5120,
			// the message CNBandChange is marked for, so the layout is read back after the current
			// message has finished.
			Elrevia.Vcl.Windows.Unit.PostMessage(base.Handle, 5121u, 0, 0);
		}

		[MessageMethod(20)]
		public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
		{
			// With themes off, the inherited erase runs only when a window exists and the bar is
			// not autosized, or when the bar is autosized but has no bands. The default handler
			// runs in every case.
			if (!Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled && (IsBackgroundDirty() || (IsAutoSized() && Bands.Count == 0)))
			{
				base.WMEraseBkgnd(ref Message);
			}
			object tMessage = Message;
			DefaultHandler(ref tMessage);
			Message = (TWMEraseBkgnd)tMessage;
		}

		[MessageMethod(513)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			TCoolBand band = default(TCoolBand);
			// The press position is kept only for hits whose flags have neither of the two low
			// bits set; WMLButtonUp compares the release against it.
			if ((InternalHitTest(Elrevia.Vcl.Windows.Unit.SmallPointToPoint(Message.Pos), ref band) & 3) == 0)
			{
				FMouseDownPos = Message.Pos;
			}
			base.WMLButtonDown(ref Message);
		}

		[MessageMethod(514)]
		public virtual void WMLButtonUp(ref TWMMouse Message)
		{
			// Outside design time with BandMaximize other than bmNone, the release always goes to
			// the inherited handler. Otherwise it does so only if the pointer moved more than one
			// pixel on either axis, and a near-still release just drops capture. Example: down at
			// (10,10) and up at (11,9) is swallowed; up at (13,10) is passed on.
			if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && BandMaximize != TCoolBandMaximize.bmNone) || FMouseDownPos.X < Message.XPos - 1 || FMouseDownPos.X > Message.XPos + 1 || FMouseDownPos.Y < Message.YPos - 1 || FMouseDownPos.Y > Message.YPos + 1)
			{
				base.WMLButtonUp(ref Message);
			}
			else
			{
				MouseCapture = false;
			}
		}

		[MessageMethod(85)]
		public virtual void WMNotifyFormat(ref TWMNotifyFormat Message)
		{
			// The reply comes from DefWindowProc directly, which skips inherited handling of this
			// message.
			Message.Result = Elrevia.Vcl.Windows.Unit.DefWindowProc(Handle, (uint)Message.Msg, (int)Message.From, Message.Command);
		}

		[MessageMethod(32)]
		public virtual void WMSetCursor(ref TWMSetCursor Message)
		{
			// Handled here only for the bar's own window with hit test 1. The cursor position
			// comes from GetMessagePos, low 16 bits as X and high 16 bits as Y, and is converted
			// to client coordinates before the hit test.
			if (Message.CursorWnd == Handle && Message.HitTest == 1)
			{
				Message.Result = 1;
				TCoolBand band = default(TCoolBand);
				int pos = (int)Elrevia.Vcl.Windows.Unit.GetMessagePos();
				TPoint point = default(TPoint);
				point.X = pos & 65535;
				point.Y = (int)((uint)pos >> 16);
				Elrevia.Vcl.Windows.Unit.ScreenToClient(Message.CursorWnd, ref point);
				int hitFlags = InternalHitTest(point, ref band);
				// Hits with neither low flag bit set get a Screen cursor chosen by Vertical; all
				// other hits get Screen cursor entry 0.
				if ((hitFlags & 3) == 0)
				{
					if (hitFlags == 2)
					{
						Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(-21));
					}
					else if (Vertical)
					{
						Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(-7));
					}
					else
					{
						Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(-9));
					}
				}
				else
				{
					Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(0));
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

		[MessageMethod(45069)]
		public virtual void CMColorChanged(ref TMessage Message)
		{
			base.CMColorChanged(ref Message);
			// Each band is told through ParentColorChanged before the redraw, since UpdateItem
			// sends the bar's Color for bands with ParentColor set.
			if (FBands != null)
			{
				for (int i = 0; i < FBands.Count; i++)
				{
					Bands[i].ParentColorChanged();
				}
			}
			if (base.HandleAllocated())
			{
				Elrevia.Vcl.Windows.Unit.RedrawWindow(Handle, IntPtr.Zero, 0u, 1029u);
			}
		}

		[MessageMethod(45084)]
		public virtual void CMDesignHitTest(ref TWMMouse Message)
		{
			TCoolBand band = default(TCoolBand);
			// Points whose hit flags have neither low bit set answer 1 here, unless WndProc has
			// already set csDesignInteractive for the current message. All other points go to the
			// inherited handler.
			if ((ControlStyle & TControlStyle.csDesignInteractive) == 0 && (InternalHitTest(Elrevia.Vcl.Windows.Unit.SmallPointToPoint(Message.Pos), ref band) & 3) == 0)
			{
				Message.Result = 1;
			}
			else
			{
				base.CMDesignHitTest(ref Message);
			}
		}

		[MessageMethod(5120)]
		public virtual void CNBandChange(ref TMessage Message)
		{
			// Change, and with it OnChange and the designer's Modified, fires only when ReadBands
			// found a different Break, Index or Width.
			if (ReadBands())
			{
				Change();
			}
		}

		[MessageMethod(48206)]
		public virtual void CNNotify(ref TWMNotify Message)
		{
			// Only one notification code is handled. An autosized bar that is not loading or being
			// destroyed reads its bands back and resizes inside an update, so AlignControls and
			// ResizeBand skip their work during AdjustSize. Any other bar just repaints when its
			// background is dirty.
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

		[MessageMethod(45092)]
		public virtual void CMSysColorChange(ref TMessage Message)
		{
			base.CMSysColorChange(ref Message);
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
			{
				// When the component is not loading, the message is renumbered to 21 and passed to
				// the default handler.
				Message.Msg = 21;
				object tMessage = Message;
				DefaultHandler(ref tMessage);
				Message = (TMessage)tMessage;
			}
		}

		[MessageMethod(45109)]
		public virtual void CMSysFontChanged(ref TMessage Message)
		{
			base.CMSysFontChanged(ref Message);
			// Recreating the window makes CreateWnd read the caption font and its height again and
			// rebuild the bands.
			RecreateWnd();
		}

		[MessageMethod(45093)]
		public virtual void CMWinIniChange(ref TWMWinIniChange Message)
		{
			base.CMWinIniChange(ref Message);
			// The font must be replaced before the height is measured, since GetCaptionFontHeight
			// reads FCaptionFont.
			FCaptionFont.Handle = GetCaptionFont();
			FCaptionFontHeight = GetCaptionFontHeight();
		}

		protected internal override void ControlChange(bool Inserting, TControl Child)
		{
			// Ignored during updates, while loading, and for children that are not windowed
			// controls. A windowed child inserted from outside gets a new band, on which a is
			// called with the child. A removed child's band is freed if one is found.
			if (FUpdateCount == 0 && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && Child is TWinControl)
			{
				TCoolBand tCoolBand;
				if (Inserting)
				{
					tCoolBand = Bands.Add();
					tCoolBand.a(Child as TWinControl);
					return;
				}
				tCoolBand = Bands.FindBand(Child);
				if (tCoolBand != null)
				{
					tCoolBand.Free();
				}
			}
		}

		protected internal override void AlignControls(TControl AControl, ref TRect Rect)
		{
			// Does not call the inherited aligning. Outside destruction and updates, it reads the
			// native layout back and resizes the named band, or every band when no control is
			// named and bands exist. A non-windowed AControl is ignored.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0 && FUpdateCount == 0 && ((AControl == null && Bands.Count > 0) || AControl is TWinControl))
			{
				ReadBands();
				if (AControl == null)
				{
					for (int i = 0; i < FBands.Count; i++)
					{
						ResizeBand(FBands[i]);
					}
				}
				else
				{
					ResizeBand(FBands.FindBand(AControl as TWinControl));
				}
			}
		}

		protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
		{
			bool result = false;
			// Returns false, leaving the size alone, when there is no window, when the bar is not
			// autosized, or at design time with no bands. The new extent is the rows' height plus
			// the nonclient part; for example, GetRowsHeight 52 on a horizontal bar with Height 56
			// and ClientHeight 52 gives NewHeight 56. Only the dimension across the rows is set.
			if (base.HandleAllocated() && IsAutoSized() && (FBands.Count > 0 || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0))
			{
				TAlign align = Align;
				if (Vertical && (align == TAlign.alNone || align == TAlign.alLeft || align == TAlign.alRight))
				{
					result = true;
					NewWidth = GetRowsHeight(this) + Width - ClientWidth;
				}
				else if (!Vertical && align < TAlign.alLeft)
				{
					result = true;
					NewHeight = GetRowsHeight(this) + Height - ClientHeight;
				}
			}
			return result;
		}

		protected internal virtual void Change()
		{
			// At design time the parent form's designer is marked modified first. OnChange fires
			// at both design time and run time.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
			{
				TCustomForm parentForm = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
				if (parentForm != null && parentForm.Designer != null)
				{
					parentForm.Designer.Modified();
				}
			}
			if (FOnChange != null)
			{
				FOnChange(this);
			}
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "ReBarWindow32");
			// The style is built from the current band border style, FixedOrder, FixedSize and
			// Vertical through indexed tables, which is why their setters recreate the window.
			// bmDblClick adds one more style bit.
			Params.Style |= 78u | Unit.R[(int)FBandBorderStyle] | Unit.S[FFixedOrder ? 1 : 0] | Unit.T[FFixedSize ? 1 : 0] | Unit.U[FVertical ? 1 : 0];
			if (BandMaximize == TCoolBandMaximize.bmDblClick)
			{
				Params.Style |= 32768u;
			}
			Params.WindowClass.style = (Params.WindowClass.style & ~3u) | 8u;
		}

		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			// The caption font is created before its height is measured, and both happen before
			// RefreshBands, since the sizing code reads them. While the component is loading, the
			// rebuild is left to Loaded.
			FCaptionFont.Handle = GetCaptionFont();
			FCaptionFontHeight = GetCaptionFontHeight();
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
			{
				RefreshBands();
			}
		}

		[return: HPALETTE]
		protected internal override uint GetPalette()
		{
			// The background bitmap's palette is used when a bitmap is set; otherwise the
			// inherited palette is returned.
			if (!FNativeBitmap.Empty)
			{
				return FNativeBitmap.Palette;
			}
			return base.GetPalette();
		}

		protected internal TCoolBand HitTest([In] TPoint Pos)
		{
			// Public form of InternalHitTest that drops the flags; the result is null when no band
			// is under Pos.
			TCoolBand result = default(TCoolBand);
			InternalHitTest(Pos, ref result);
			return result;
		}

		protected internal override void Loaded()
		{
			base.Loaded();
			// Bands skipped during loading by CreateWnd and SetShowText are built here once
			// streaming ends.
			RefreshBands();
		}

		/// <summary>
		/// On removal of a band's control, only that band's FControl is cleared and the band stays.
		/// Removal of the image list clears Images.
		/// </summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Nothing is done while this bar is being destroyed, or for inserts.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) != 0 || Operation != TOperation.opRemove)
			{
				return;
			}
			TWinControl tWinControl = AComponent as TWinControl;
			if (tWinControl != null)
			{
				TCoolBand tCoolBand = Bands.FindBand(tWinControl as TControl);
				if (tCoolBand != null)
				{
					tCoolBand.FControl = null;
				}
			}
			else
			{
				if (Equals(AComponent, FImages))
				{
					Images = null;
				}
			}
		}

		protected internal override void WndProc(ref TMessage Message)
		{
			// At design time, three mouse messages are handled with csDesignInteractive set, which
			// makes CMDesignHitTest defer to the inherited handler. The flag is cleared in finally
			// even if handling throws, and the method returns without reaching the second switch.
			// Message 514 releases mouse capture first and then continues to normal handling.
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
			switch (Message.Msg)
			{
				// A low word of 1 in this message's WParam rebuilds all bands.
				case 528:
					if ((Message.WParam & 65535) == 1)
					{
						RefreshBands();
					}
					break;
				case 5121:
					// The message posted by WMCaptureChanged is renumbered here before dispatch,
					// so CNBandChange receives it.
					Message.Msg = 5120;
					break;
			}
			base.WndProc(ref Message);
		}

		protected internal override void PaintWindow([HDC] uint DC)
		{
			// Sends message 20 with the paint DC first, the message WMEraseBkgnd is marked for, so
			// the background is erased under the same rules before inherited painting.
			Perform(20u, (int)DC, 0);
			base.PaintWindow(DC);
		}

		public TCoolBar(Component AOwner)
			: base(AOwner)
		{
			Unit.CheckCommonControl(1024);
			// csAcceptsControls lets controls be placed on the bar, and ControlChange turns each
			// windowed control placed there into a band.
			ControlStyle = (TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csOpaque | TControlStyle.csDoubleClicks);
			FShowText = true;
			Width = 150;
			Height = 75;
			Align = TAlign.alTop;
			ParentColor = true;
			ParentFont = true;
			FBandBorderStyle = TBorderStyle.bsSingle;
			FBandMaximize = TCoolBandMaximize.bmClick;
			FBitmap = new TBitmap();
			// Bitmap changes flow through BitmapChanged into FNativeBitmap and the bands.
			FBitmap.set_OnChange((TNotifyEvent)BitmapChanged);
			FCaptionFont = new TFont();
			FNativeBitmap = new TBitmap();
			// FBands, the image change link, FCaptionFont and both bitmaps are owned by the bar
			// and freed in Dispose.
			FBands = new TCoolBands(this);
			FImageChangeLink = new TChangeLink();
			// Image list changes reach ImageListChange through this link, which SetImages
			// registers with each new list.
			FImageChangeLink.set_OnChange((TNotifyEvent)ImageListChange);
		}

		public override void Dispose()
		{
			// Disposed_ makes a second call do nothing. The owned objects are freed before the
			// inherited disposal runs.
			if (!Disposed_)
			{
				FBands.Free();
				FImageChangeLink.Free();
				FNativeBitmap.Free();
				FCaptionFont.Free();
				FBitmap.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Left empty, so the inherited child flipping never runs for this bar.
		/// </summary>
		public override void FlipChildren(bool AllLevels)
		{
		}

		/// <summary>
		/// Align goes through SetAlign, so a change of side also switches Vertical.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)1)]
		public TAlign Align
		{
			get
			{
				return GetAlign();
			}
			set
			{
				SetAlign(value);
			}
		}

		public TAnchors get_Anchors()
		{
			return base.Anchors;
		}

		public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)1)]
		public TBorderStyle BandBorderStyle
		{
			get
			{
				return FBandBorderStyle;
			}
			set
			{
				SetBandBorderStyle(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)1)]
		public TCoolBandMaximize BandMaximize
		{
			get
			{
				return FBandMaximize;
			}
			set
			{
				SetBandMaximize(value);
			}
		}

		[Browsable(true)]
		public TCoolBands Bands
		{
			get
			{
				return FBands;
			}
			set
			{
				SetBands(value);
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public new TBorderWidth BorderWidth
		{
			get
			{
				return base.BorderWidth;
			}
			set
			{
				base.BorderWidth = value;
			}
		}

		public TColor get_Color()
		{
			return base.Color;
		}

		public void set_Color(TColor Value)
		{
			base.Color = Value;
		}

		public new bool stored_Color()
		{
			return base.stored_Color();
		}

		[Browsable(true)]
		public new TSizeConstraints Constraints
		{
			get
			{
				return base.Constraints;
			}
			[param: In]
			set
			{
				base.Constraints = value;
			}
		}

		public bool get_Ctl3D()
		{
			return base.Ctl3D;
		}

		public void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}

		public new bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new bool DockSite
		{
			get
			{
				return base.DockSite;
			}
			set
			{
				base.DockSite = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)(-12))]
		public new TCursor DragCursor
		{
			get
			{
				return base.DragCursor;
			}
			set
			{
				base.DragCursor = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new TDragKind DragKind
		{
			get
			{
				return base.DragKind;
			}
			set
			{
				base.DragKind = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new TDragMode DragMode
		{
			get
			{
				return base.DragMode;
			}
			set
			{
				base.DragMode = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)15)]
		public new TEdgeBorders EdgeBorders
		{
			get
			{
				return base.EdgeBorders;
			}
			set
			{
				base.EdgeBorders = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)1)]
		public new TEdgeStyle EdgeInner
		{
			get
			{
				return base.EdgeInner;
			}
			set
			{
				base.EdgeInner = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)2)]
		public new TEdgeStyle EdgeOuter
		{
			get
			{
				return base.EdgeOuter;
			}
			set
			{
				base.EdgeOuter = value;
			}
		}

		public bool get_Enabled()
		{
			return base.Enabled;
		}

		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool FixedSize
		{
			get
			{
				return FFixedSize;
			}
			set
			{
				SetFixedSize(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool FixedOrder
		{
			get
			{
				return FFixedOrder;
			}
			set
			{
				SetFixedOrder(value);
			}
		}

		public TFont get_Font()
		{
			return base.Font;
		}

		public void set_Font(TFont Value)
		{
			base.Font = Value;
		}

		public new bool stored_Font()
		{
			return base.stored_Font();
		}

		[Browsable(true)]
		public TCustomImageList Images
		{
			get
			{
				return FImages;
			}
			set
			{
				SetImages(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool ParentColor
		{
			get
			{
				return base.ParentColor;
			}
			set
			{
				base.ParentColor = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool ParentFont
		{
			get
			{
				return base.ParentFont;
			}
			set
			{
				base.ParentFont = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool ParentShowHint
		{
			get
			{
				return base.ParentShowHint;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}

		[Browsable(true)]
		public TBitmap Bitmap
		{
			get
			{
				return FBitmap;
			}
			set
			{
				SetBitmap(value);
			}
		}

		[Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get
			{
				return base.PopupMenu;
			}
			set
			{
				base.PopupMenu = value;
			}
		}

		public bool get_ShowHint()
		{
			return base.ShowHint;
		}

		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool ShowText
		{
			get
			{
				return FShowText;
			}
			set
			{
				SetShowText(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool Vertical
		{
			get
			{
				return FVertical;
			}
			set
			{
				SetVertical(value);
			}
		}

		public bool get_Visible()
		{
			return base.Visible;
		}

		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public new bool stored_Visible()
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
		/// Only one handler is kept: add replaces any earlier handler, and remove clears it only
		/// when the same delegate is given.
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
		public new TNotifyEvent get_OnClick()
		{
			return base.get_OnClick();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}

		/// <summary>
		/// These events forward to the inherited ones, and their accessors are Synchronized, which
		/// locks on this instance.
		/// </summary>
		public event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnClick -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TContextPopupEvent get_OnContextPopup()
		{
			return base.get_OnContextPopup();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}

		public new event TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnContextPopup += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnContextPopup -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnDblClick()
		{
			return base.get_OnDblClick();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}

		public new event TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDblClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDblClick -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDockDropEvent get_OnDockDrop()
		{
			return base.OnDockDrop;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDockDrop(TDockDropEvent Value)
		{
			base.OnDockDrop = Value;
		}

		public new event TDockDropEvent OnDockDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDockDrop += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDockDrop -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDockOverEvent get_OnDockOver()
		{
			return base.OnDockOver;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDockOver(TDockOverEvent Value)
		{
			base.OnDockOver = Value;
		}

		public new event TDockOverEvent OnDockOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDockOver += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDockOver -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragDropEvent get_OnDragDrop()
		{
			return base.get_OnDragDrop();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}

		public new event TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragDrop += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragDrop -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragOverEvent get_OnDragOver()
		{
			return base.get_OnDragOver();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}

		public new event TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragOver += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragOver -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDock()
		{
			return base.get_OnEndDock();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}

		public new event TEndDragEvent OnEndDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDock -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDrag()
		{
			return base.get_OnEndDrag();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}

		public new event TEndDragEvent OnEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDrag += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDrag -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TGetSiteInfoEvent get_OnGetSiteInfo()
		{
			return base.OnGetSiteInfo;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
		{
			base.OnGetSiteInfo = Value;
		}

		public new event TGetSiteInfoEvent OnGetSiteInfo
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetSiteInfo += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetSiteInfo -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseDown()
		{
			return base.get_OnMouseDown();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}

		public new event TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseMoveEvent get_OnMouseMove()
		{
			return base.get_OnMouseMove();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}

		public new event TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseUp()
		{
			return base.get_OnMouseUp();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}

		public new event TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnResize()
		{
			return base.OnResize;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnResize(TNotifyEvent Value)
		{
			base.OnResize = Value;
		}

		public new event TNotifyEvent OnResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnResize += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnResize -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDockEvent get_OnStartDock()
		{
			return base.get_OnStartDock();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}

		public new event TStartDockEvent OnStartDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDock -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDragEvent get_OnStartDrag()
		{
			return base.get_OnStartDrag();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}

		public new event TStartDragEvent OnStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDrag += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDrag -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TUnDockEvent get_OnUnDock()
		{
			return base.OnUnDock;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUnDock(TUnDockEvent Value)
		{
			base.OnUnDock = Value;
		}

		public new event TUnDockEvent OnUnDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnUnDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnUnDock -= value;
			}
		}

		/// <summary>
		/// Returns true only when the control has a window and the native band at the band's stored
		/// position (the low bits of FNativePosition) reports that same window as its child. A band
		/// that was moved natively or never sent fails this check, and ResizeBand sends it again.
		/// </summary>
		private static bool IsBandCurrent([In] TCoolBar coolBar, [In] ref cv v)
		{
			tagREBARBANDINFO structure = default(tagREBARBANDINFO);
			structure.cbSize = (uint)Marshal.SizeOf(typeof(tagREBARBANDINFO));
			structure.fMask = 16u;
			if (v.Band.Control.HandleAllocated())
			{
				object handler = structure;
				int num = coolBar.Perform((uint)Unit.r, v.Band.FNativePosition & int.MaxValue, ref handler);
				structure = (tagREBARBANDINFO)handler;
				if (num != 0 && structure.hwndChild == v.Band.Control.Handle)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds GetRowHeight for each band that starts a row, counting visible bands or all bands
		/// at design time, then adds 2 between rows when band borders are single. Example: three
		/// rows of 26, 26 and 30 with bsSingle give 82 plus 2 times 2, so 86, which CanAutoSize
		/// turns into the bar's new extent.
		/// </summary>
		private static int GetRowsHeight([In] TCoolBar coolBar)
		{
			int height = 0;
			int rows = 0;
			for (int i = 0; i < coolBar.FBands.Count; i++)
			{
				TCoolBand tCoolBand = coolBar.FBands[i];
				if ((TComponentHelper.get_ComponentState(coolBar) & TComponentState.csDesigning) != 0 || tCoolBand.Visible)
				{
					if ((tCoolBand.FNativePosition & int.MaxValue) == 0 || tCoolBand.Break || (tCoolBand.FNativePosition & int.MinValue) != 0)
					{
						rows++;
						height += coolBar.GetRowHeight(i);
					}
				}
			}
			if (rows > 1 && coolBar.BandBorderStyle == TBorderStyle.bsSingle)
			{
				height += (rows - 1) << 1;
			}
			return height;
		}
	}
}
