/*
 * Wraps a native rebar window as a VCL container in which each windowed child control sits in a
 * TCoolBand, and keeps the band collection, band sizes and window styles in step with that window.
 * Property setters either store a field and call RecreateWnd, so CreateParams rebuilds the style
 * from those fields, or push band changes through UpdateBands and UpdateBand. Layout runs from
 * AlignControls and RefreshControl, which measure each band with GetCaptionSize and write its
 * width and minimum height. CalcRowsHeight and GetRowHeight then give CanAutoSize the height
 * across all rows. The shared FUpdateCount, raised by BeginUpdate and lowered by EndUpdate,
 * silences UpdateBand, AlignControls and ControlChange during a batch of band edits, so calls must
 * be paired; native notifications and mouse messages arrive through the MessageMethodAttribute
 * handlers, which reread band state with ReadBands and raise Change.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public partial class TCoolBar : TToolWindow
	{
		/// <summary>
		/// Metaclass object for TCoolBar: its factory method builds a TCoolBar for a given owner,
		/// and its instance records TCoolBar's type handle and class parent.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TCoolBarMetaClass : TToolWindow.oh
		{
			/// <summary>
			/// Factory used through the metaclass; returns a new TCoolBar owned by AOwner, typed as
			/// object.
			/// </summary>
			public override System.Object __n44d8890f883820620ec58307(Component AOwner)
			{
				System.Object Result = new TCoolBar(AOwner);
				return Result;
			}
			/// <summary>
			/// Records TCoolBar's runtime type handle and class parent so this metaclass describes
			/// TCoolBar.
			/// </summary>
			public TCoolBarMetaClass()
			{
				FInstanceTypeHandle = typeof(TCoolBar).TypeHandle;
				FClassParent = TToolWindow.oh.avk;
			}
			/// <summary>
			/// Creates the single metaclass instance in bdp and forces TCoolBar's static
			/// constructor to run, so the class's static setup is done before the metaclass is
			/// used.
			/// </summary>
			static TCoolBarMetaClass()
			{
				bdp = new TCoolBarMetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TCoolBar).TypeHandle);
			}
		}
		/// <summary>
		/// Opens a batch of band edits. FUpdateCount is a nesting counter: while it is above zero,
		/// UpdateBand sends nothing to the native window, and AlignControls and ControlChange
		/// return early. Each call must be matched by EndUpdate, as RefreshControl and CNNotify do
		/// in try/finally.
		/// </summary>
		internal void BeginUpdate()
		{
			FUpdateCount = FUpdateCount + 1;
		}
		/// <summary>
		/// Runs when the Bitmap property's content changes. It copies the bitmap into FDDB,
		/// converts that copy to a device-dependent handle when it holds an image, tells every band
		/// its parent bitmap changed, and repaints the bar and all child windows if a window
		/// exists. GetPalette later reads FDDB's palette.
		/// </summary>
		internal void BitmapChanged(System.Object Sender)
		{
			FDDB.Assign(FBitmap);
			if (!(FDDB.Empty))
			{
				FDDB.HandleType = TBitmapHandleType.bmDDB;
			}
			// The loop runs zero times when there are no bands.
			for (System.Int32 index = 0, last = FBands.Count - 1; index <= last; index++)
			{
				Bands[index].ParentBitmapChanged();
			}
			if (HandleAllocated())
			{
				Windows.RedrawWindow(Handle, System.IntPtr.Zero, System.IntPtr.Zero, Windows.RDW_INVALIDATE | Windows.RDW_ERASE | Windows.RDW_ALLCHILDREN);
			}
		}
		/// <summary>
		/// Closes a batch opened by BeginUpdate. Nothing keeps the counter at zero or above, and
		/// reaching zero flushes nothing; callers that need the native window refreshed afterwards,
		/// like RefreshControl, call Bands.Update and ReadBands themselves.
		/// </summary>
		internal void EndUpdate()
		{
			FUpdateCount = FUpdateCount - 1;
		}
		/// <summary>
		/// True only when AutoSize is on and the alignment lets the bar grow across its bands: a
		/// vertical bar with no alignment or left/right alignment, or a horizontal bar with none,
		/// top or bottom. For example, alClient, or a vertical bar aligned to the top, yields false
		/// even with AutoSize set.
		/// </summary>
		internal System.Boolean IsAutoSized()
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
		/// The background counts as dirty when a window exists and the bar is not auto-sizing;
		/// WMEraseBkgnd then erases it and CNNotify invalidates it. Without a window it is never
		/// dirty.
		/// </summary>
		internal System.Boolean IsBackgroundDirty()
		{
			System.Boolean result = HandleAllocated() && !IsAutoSized();
			return result;
		}
		/// <summary>
		/// Read side of Align; returns the inherited value unchanged.
		/// </summary>
		internal TAlign GetAlign()
		{
			TAlign result = base.Align;
			return result;
		}
		/// <summary>
		/// Builds a new font handle for band captions from the system caption font, with its weight
		/// forced to normal. A buffer of the struct's size gets that size written into its first
		/// 32-bit field and is passed to SystemParametersInfo. When that call fails, the caption
		/// font is filled from a stock object instead. The buffer is released in finally even if
		/// font creation throws, and the caller receives the new handle; CreateWnd and
		/// CMWinIniChange give it to FCaptionFont.
		/// </summary>
		[return: THandle]
		internal System.IntPtr GetCaptionFont()
		{
			System.UInt32 size = (System.UInt32)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagNONCLIENTMETRICS)));
			System.IntPtr result;
			tagNONCLIENTMETRICS metrics = default(tagNONCLIENTMETRICS);
			System.IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal((System.Int32)size);
			try
			{
				System.Runtime.InteropServices.Marshal.WriteInt32(buffer, (System.Int32)(size));
				// A zero return means the query failed, and the buffer contents are not used.
				if (Windows.SystemParametersInfo(41, 0, buffer, 0) == (LongBool)0)
				{
					// The fallback fills only the caption font field of metrics; every other field
					// stays at its default.
					Windows.GetObject(Windows.GetStockObject(13), System.Runtime.InteropServices.Marshal.SizeOf(metrics.lfCaptionFont), out metrics.lfCaptionFont);
				}
				else
				{
					// On success the whole struct, including its caption font, is read back from
					// the unmanaged buffer.
					metrics = (tagNONCLIENTMETRICS)(System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, typeof(tagNONCLIENTMETRICS)));
				}
				// The weight is reset on both paths, so captions never use a bold system caption
				// font.
				metrics.lfCaptionFont.lfWeight = Windows.FW_NORMAL;
				result = Windows.CreateFontIndirect(ref metrics.lfCaptionFont);
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
			}
			return result;
		}
		/// <summary>
		/// Measures the line height of FCaptionFont by selecting it into a temporary canvas bound
		/// to this control. Returns 0 without a window handle or when GetTextMetrics fails.
		/// FCaptionFont.Handle must be set first, as CreateWnd and CMWinIniChange do, because the
		/// height is read from that font.
		/// </summary>
		internal System.Int32 GetCaptionFontHeight()
		{
			TControlCanvas canvas;
			System.Int32 result = 0;
			if (HandleAllocated())
			{
				canvas = new TControlCanvas();
				try
				{
					canvas.Control = this;
					canvas.Font = FCaptionFont;
					tagTEXTMETRIC textMetric;
					if (Windows.GetTextMetrics(canvas.Handle, out textMetric) != (LongBool)0)
					{
						result = textMetric.tmHeight;
					}
				}
				finally
				{
					// The canvas is freed even if the font or metrics calls throw.
					canvas.Free();
				}
			}
			return result;
		}
		/// <summary>
		/// Computes the extra length a band needs along the bar for its header: caption, image and
		/// padding. Returns 0 for a null band, or for a hidden band outside design time. Horizontal
		/// bars use the caption's pixel width and the image width; vertical bars use the font
		/// height and the image height. Example, horizontal, with a caption 40 pixels wide, a
		/// 16-pixel-wide image, FixedOrder off and the band not fixed: 40 + 2 + 16 + 4 + 9 = 71.
		/// RefreshControl adds this to the control's length to get the band width.
		/// </summary>
		internal System.Int32 GetCaptionSize(TCoolBand Band)
		{
			System.Int32 result = 0;
			System.Boolean hasCaption = false;
			if (Band != null)
			{
				if ((((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csDesigning) != 0 || Band.Visible))
				{
					// At design time, a band with no control and empty Text is measured with its
					// DisplayName, even when ShowText is off.
					System.Boolean useDisplayName = ((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csDesigning) != 0 && Band.Control == null && Elrevia.Delphi.Units.System.CompareStr(Band.Text, "") == 0;
					if (ShowText | useDisplayName)
					{
						TControlCanvas canvas;
						System.String caption;
						if (useDisplayName)
						{
							caption = Band.DisplayName;
						}
						else
						{
							caption = Band.Text;
						}
						// An empty caption adds nothing and leaves hasCaption false, so no 2-pixel
						// gap is added before an image.
						if (Elrevia.Delphi.Units.System.CompareStr(caption, "") != 0)
						{
							hasCaption = true;
							if (Vertical)
							{
								// Along a vertical bar the header length is the font height.
								// FCaptionFontHeight stays 0 until CreateWnd or CMWinIniChange
								// sets it.
								result = FCaptionFontHeight;
							}
							else
							{
								canvas = new TControlCanvas();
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
					// Only an image index of zero or more counts. The 2-pixel gap separates
					// caption and image. With an index but no image list and no caption, 4 pixels
					// are still reserved, and hasCaption stays false, so the final 4 is not added.
					if (Band.ImageIndex >= 0)
					{
						if (hasCaption)
						{
							result = result + 2;
						}
						if (FImages != null)
						{
							hasCaption = true;
							if (Vertical)
							{
								result = result + FImages.Height;
							}
							else
							{
								result = result + FImages.Width;
							}
						}
						else if (!hasCaption)
						{
							result = result + 4;
						}
					}
					if (hasCaption)
					{
						result = result + 4;
					}
					// The final 9 pixels (4 + 5) are added unless the band is FixedSize, or
					// FixedOrder is on and the band's FID has zero low 31 bits.
					if (!FixedOrder || (Band.FID & System.Int32.MaxValue) > 0)
					{
						if (!Band.FixedSize)
						{
							result = result + 4;
							result = result + 5;
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Returns the height of the row holding band Index, which is the largest band height in
		/// that row. With FixedSize, the whole collection is one row from band 0 to the last.
		/// Otherwise a row is bounded by bands that start a new row: a band that is shown, or any
		/// band at design time, with Break set or its FID sign bit set. When FixedSize is off, a
		/// positive Index must be inside the collection, because the backward scan reads
		/// FBands[Index].
		/// </summary>
		internal System.Int32 GetRowHeight(System.Int32 Index)
		{
			TCoolBand band;
			System.Int32 lastIndex, bandHeight;
			System.Int32 result = 0;
			System.Int32 rowEnd = FBands.Count - 1;
			if (FixedSize)
			{
				Index = 0;
			}
			else
			{
				lastIndex = Index;
				// Forward scan: the row ends just before the next band that starts a row, or at
				// the last band.
				while (lastIndex < rowEnd)
				{
					if ((((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csDesigning) != 0 || FBands[lastIndex + 1].Visible) && (FBands[lastIndex + 1].Break || (FBands[lastIndex + 1].FID & System.Int32.MinValue) != 0))
					{
						break;
					}
					lastIndex++;
				}
				rowEnd = lastIndex;
				// Backward scan until a band that starts a row, or band 0, so Index becomes the
				// row's first band. Example: five bands, with Break on bands 2 and 4. For Index 3
				// the forward scan stops at 3 and the backward scan stops at 2, giving the row
				// 2..3.
				while (Index > 0)
				{
					if ((((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csDesigning) != 0 || FBands[Index].Visible) && (FBands[Index].Break || (FBands[Index].FID & System.Int32.MinValue) != 0))
					{
						break;
					}
					Index--;
				}
			}
			for (System.Int32 bandIndex = Index; bandIndex <= rowEnd; bandIndex++)
			{
				band = FBands[bandIndex];
				if ((((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csDesigning) != 0 || band.Visible))
				{
					// A band without a control starts from 0. A band with a control starts from
					// its MinHeight, minus 4 when the band has no border.
					if (band.Control != null)
					{
						bandHeight = band.MinHeight;
						if (band.BorderStyle == TBorderStyle.bsNone)
						{
							bandHeight = bandHeight - 4;
						}
					}
					else
					{
						bandHeight = 0;
					}
					System.Int32 textSize;
					System.Boolean useDisplayName = ((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csDesigning) != 0 && band.Control == null && Elrevia.Delphi.Units.System.CompareStr(band.Text, "") == 0;
					if (ShowText | useDisplayName)
					{
						System.String caption;
						if (useDisplayName)
						{
							caption = band.DisplayName;
						}
						else
						{
							caption = band.Text;
						}
						if (Elrevia.Delphi.Units.System.CompareStr(caption, "") != 0)
						{
							// Measures across the bar, the reverse of GetCaptionSize: a vertical
							// bar uses the caption's width, a horizontal bar the font height.
							if (Vertical)
							{
								TControlCanvas canvas = new TControlCanvas();
								try
								{
									canvas.Control = this;
									canvas.Font = FCaptionFont;
									textSize = canvas.TextWidth(caption);
								}
								finally
								{
									canvas.Free();
								}
							}
							else
							{
								textSize = FCaptionFontHeight;
							}
						}
						else
						{
							textSize = 0;
						}
						if (textSize > bandHeight)
						{
							bandHeight = textSize;
						}
					}
					// Uses the Images property and ignores images when no list is assigned.
					if (Images != null && band.ImageIndex >= 0)
					{
						if (Vertical)
						{
							textSize = Images.Height;
						}
						else
						{
							textSize = Images.Width;
						}
						if (textSize > bandHeight)
						{
							bandHeight = textSize;
						}
					}
					// Each band adds 4 pixels of padding before the comparison. Example,
					// horizontal: MinHeight 22 with a border, caption font height 13 and an image
					// 16 wide give max(22, 13, 16) + 4 = 26. Outside design time hidden bands are
					// skipped, so a row with none shown yields 0.
					bandHeight = bandHeight + 4;
					if (bandHeight > result)
					{
						result = bandHeight;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Resizes one band to fit its control and header. The band's Visible follows its control's
		/// Visible. The width becomes the control's length plus GetCaptionSize plus 4, one more
		/// with themes enabled, and MinHeight becomes the control's breadth. Example, horizontal: a
		/// control 100 wide and 22 high with caption size 71 and themes on gives width 176 and
		/// MinHeight 22. A null band or a band with no control is ignored.
		/// </summary>
		internal void RefreshControl(TCoolBand Band)
		{
			hn frame;
			frame.Band = Band;
			if ((frame.Band != null && frame.Band.Control != null))
			{
				frame.Band.Visible = frame.Band.Control.Visible;
				BeginUpdate();
				System.Int32 bandWidth, minHeight, controlLength, captionSize, controlBreadth;
				System.Boolean changed;
				try
				{
					captionSize = GetCaptionSize(frame.Band);
					if (Vertical)
					{
						controlLength = frame.Band.Control.Height;
						controlBreadth = frame.Band.Control.Width;
					}
					else
					{
						controlLength = frame.Band.Control.Width;
						controlBreadth = frame.Band.Control.Height;
					}
					bandWidth = controlLength + captionSize + 4;
					if (Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
					{
						bandWidth++;
					}
					minHeight = controlBreadth;
					// Values are written when the width or MinHeight differs, or when aoe returns
					// false for the frame. Otherwise nothing is pushed to the native window.
					if (bandWidth != frame.Band.Width || minHeight != frame.Band.MinHeight || !aoe(this, ref frame))
					{
						changed = true;
						// Fixed-size bands, and with FixedOrder on the band whose FID low 31 bits
						// are zero, get 4 pixels less. This is the same condition under which
						// GetCaptionSize leaves out its final 9 pixels.
						if (frame.Band.FixedSize || (FixedOrder && (frame.Band.FID & System.Int32.MaxValue) == 0))
						{
							bandWidth = bandWidth - 4;
						}
						frame.Band.Width = bandWidth;
						frame.Band.MinHeight = minHeight;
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
				// Runs after EndUpdate, so the counter is back to its earlier value before
				// Bands.Update and ReadBands send the band to the native window once.
				if (changed)
				{
					Bands.Update(frame.Band);
					ReadBands();
				}
			}
		}
		/// <summary>
		/// Sums the heights of all rows and adds the separators between them. A shown band, or any
		/// band at design time, starts a row when its FID low 31 bits are zero, when Break is set,
		/// or when its FID sign bit is set. With single band borders, each gap between rows adds 2
		/// pixels. Example: three rows each 26 high give 78 + 2 × 2 = 82. CanAutoSize uses this as
		/// the client extent across the bar.
		/// </summary>
		private static System.Int32 CalcRowsHeight([System.Runtime.InteropServices.In] TCoolBar Self)
		{
			TCoolBand band;
			System.Int32 result = 0;
			System.Int32 rowCount = 0;
			for (System.Int32 index = 0, last = Self.FBands.Count - 1; index <= last; index++)
			{
				band = Self.FBands[index];
				if ((((System.Int32)TComponentHelper.get_ComponentState(Self) & (System.Int32)TComponentState.csDesigning) != 0 || band.Visible))
				{
					if ((band.FID & System.Int32.MaxValue) == 0 || band.Break || (band.FID & System.Int32.MinValue) != 0)
					{
						rowCount++;
						result = result + Self.GetRowHeight(index);
					}
				}
			}
			if (rowCount > 1 && Self.BandBorderStyle == TBorderStyle.bsSingle)
			{
				result = result + ((rowCount - 1) * 2);
			}
			return result;
		}
		/// <summary>
		/// Stores the alignment. When it really changed and the component is not being read from a
		/// stream, it sets the orientation to match: top or bottom makes the bar horizontal, left
		/// or right makes it vertical. Other alignments keep the current orientation. The new value
		/// is read back from base before comparing, so any adjustment made by the base setter
		/// counts.
		/// </summary>
		internal void SetAlign(TAlign Value)
		{
			TAlign newAlign;
			TAlign oldAlign = base.Align;
			base.Align = Value;
			newAlign = base.Align;
			if (((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csReading) == 0 && newAlign != oldAlign)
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
		/// Copies the given collection's content into the owned FBands; the passed reference is not
		/// kept.
		/// </summary>
		internal void SetBands(TCoolBands Value)
		{
			FBands.Assign(Value);
		}
		/// <summary>
		/// The band border, maximize, fixed-size, fixed-order and vertical setters each store their
		/// field only on a real change and then rebuild the window, because CreateParams turns
		/// these fields into window style bits.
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
		internal void SetFixedSize(System.Boolean Value)
		{
			if (FFixedSize != Value)
			{
				FFixedSize = Value;
				RecreateWnd();
			}
		}
		internal void SetFixedOrder(System.Boolean Value)
		{
			if (FFixedOrder != Value)
			{
				FFixedOrder = Value;
				RecreateWnd();
			}
		}
		/// <summary>
		/// Moves the change link from the old list to the new one. It asks the new list for a free
		/// notification, so Notification can clear it when the list is destroyed. It then gives the
		/// native window the list's handle, or a zero handle when cleared.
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
				SetImageList(System.IntPtr.Zero);
			}
		}
		/// <summary>
		/// Unlike the style setters, this does not rebuild the window; it refreshes the bands.
		/// While loading it does nothing, and Loaded calls UpdateBands later.
		/// </summary>
		internal void SetShowText(System.Boolean Value)
		{
			if (FShowText != Value)
			{
				FShowText = Value;
				if (((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csLoading) == 0)
				{
					UpdateBands();
				}
			}
		}
		/// <summary>
		/// After rebuilding the window it also redraws the frame, but only when not loading and a
		/// window handle exists.
		/// </summary>
		internal void SetVertical(System.Boolean Value)
		{
			if (FVertical != Value)
			{
				FVertical = Value;
				RecreateWnd();
				if (((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csLoading) == 0 && HandleAllocated())
				{
					Windows.RedrawWindow(Handle, System.IntPtr.Zero, System.IntPtr.Zero, Windows.RDW_FRAME | Windows.RDW_INVALIDATE | Windows.RDW_ERASE);
				}
			}
		}
		/// <summary>
		/// Change link callback: resends the image list handle, or a zero handle when the list has
		/// none yet. This happens only when this bar has a window and the sender is its current
		/// Images.
		/// </summary>
		internal void ImageListChange(System.Object Sender)
		{
			if (HandleAllocated() && System.Object.Equals(Sender, Images))
			{
				if (Images.HandleAllocated())
				{
					SetImageList(Images.Handle);
				}
				else
				{
					SetImageList(System.IntPtr.Zero);
				}
			}
		}
		/// <summary>
		/// Sends one band's settings to the native window by index, with the band's FID low 31
		/// bits. Nothing is sent without a window or inside a BeginUpdate/EndUpdate batch.
		/// </summary>
		internal void UpdateBand(System.Int32 Index)
		{
			if (HandleAllocated() && FUpdateCount == 0)
			{
				UpdateItem(Elrevia.Vcl.Units.ComCtrls._RB_SETBANDINFO, Index, Bands[Index].FID & System.Int32.MaxValue);
			}
		}
		/// <summary>
		/// After default handling, posts message 5120 to itself. CNBandChange is registered for
		/// that number, so band state is reread once this message has been processed rather than
		/// during it.
		/// </summary>
		[MessageMethodAttribute(533)]
		new public virtual void WMCaptureChanged(ref TMessage Message)
		{
			System.Object message = Message;
			DefaultHandler(ref message);
			Message = message as TMessage;
			Elrevia.Vcl.Units.Windows.PostMessage(Handle, 5120, System.IntPtr.Zero, System.IntPtr.Zero);
		}
		/// <summary>
		/// Without visual themes, the inherited erase runs only when the background is dirty, or
		/// when an auto-sized bar has no bands; with themes it is skipped. In every case the
		/// message then goes to DefaultHandler. PaintWindow also reaches this handler.
		/// </summary>
		[MessageMethodAttribute(20)]
		new public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
		{
			if (!(Elrevia.Vcl.Units.Themes.ThemeServices().ThemesEnabled))
			{
				if (IsBackgroundDirty() || (IsAutoSized() && Bands.Count == 0))
				{
					base.WMEraseBkgnd(ref Message);
				}
			}
			System.Object message = Message;
			DefaultHandler(ref message);
			Message = message as TWMEraseBkgnd;
		}
		/// <summary>
		/// Stores the press position in FTrackDrag when PtInGripRect's hit code has its low two
		/// bits clear, then lets the base handle the press. WMLButtonUp compares the release
		/// position with it.
		/// </summary>
		[MessageMethodAttribute(513)]
		new public virtual void WMLButtonDown(ref TWMMouse Message)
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
		/// Because &amp;&amp; binds tighter than ||, the base handles the release when the bar is
		/// not being designed and BandMaximize is not bmNone, or whenever the pointer moved more
		/// than one pixel from FTrackDrag on either axis. Otherwise only mouse capture is released.
		/// Example at design time: press at (10,10), release at (11,10) stays within one pixel, so
		/// the base is skipped. FTrackDrag keeps its last value when a press did not set it.
		/// </summary>
		[MessageMethodAttribute(514)]
		new public virtual void WMLButtonUp(ref TWMMouse Message)
		{
			if (((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csDesigning) == 0 && BandMaximize != TCoolBandMaximize.bmNone || (FTrackDrag.X < Message.XPos - 1 || FTrackDrag.X > Message.XPos + 1 || FTrackDrag.Y < Message.YPos - 1 || FTrackDrag.Y > Message.YPos + 1))
			{
				base.WMLButtonUp(ref Message);
			}
			else
			{
				MouseCapture = false;
			}
		}
		/// <summary>
		/// Answers with the default window procedure's result directly and skips the inherited VCL
		/// handling.
		/// </summary>
		[MessageMethodAttribute(85)]
		new public virtual void WMNotifyFormat(ref TWMNotifyFormat Message)
		{
			Message.Result = Elrevia.Vcl.Units.Windows.DefWindowProc(Handle, Message.Msg, Message.From, Message.Command);
		}
		/// <summary>
		/// Sets the cursor for the client area of this bar's own window and marks the message
		/// handled with 1; other cases go to the base. The pointer position comes packed from
		/// GetMessagePos, with x in the low 16 bits and y in the high 16 bits; for example
		/// 0x00C80064 gives x 100 and y 200. It is converted to client coordinates before the hit
		/// test.
		/// </summary>
		[MessageMethodAttribute(32)]
		new public virtual void WMSetCursor(ref TWMSetCursor Message)
		{
			if ((Message.CursorWnd == Handle && Message.HitTest == Elrevia.Vcl.Units.Windows.HTCLIENT))
			{
				Message.Result = THandleHelper.op_Implicit((System.Byte)1);
				System.Int32 messagePos = (System.Int32)(Windows.GetMessagePos());
				TPoint point;
				point.X = messagePos & 65535;
				point.Y = (messagePos >> 16) & 65535;
				Windows.ScreenToClient(Message.CursorWnd, ref point);
				TCoolBand band = null;
				System.Int32 hitArea = PtInGripRect(point, ref band);
				// A hit code with its low two bits clear gets a sizing cursor that matches the
				// orientation: north-south when vertical, west-east when horizontal. Other codes
				// get the default cursor.
				if ((hitArea & 3) == 0)
				{
					if (hitArea == 2)
					{
						Windows.SetCursor(Forms.Screen.get_Cursors(Controls.crHandPoint));
					}
					else if (Vertical)
					{
						Windows.SetCursor(Forms.Screen.get_Cursors(Controls.crSizeNS));
					}
					else
					{
						Windows.SetCursor(Forms.Screen.get_Cursors(Controls.crSizeWE));
					}
				}
				else
				{
					Windows.SetCursor(Forms.Screen.get_Cursors(Controls.crDefault));
				}
			}
			else
			{
				base.WMSetCursor(ref Message);
			}
		}
		/// <summary>
		/// Only forwards to the base.
		/// </summary>
		[MessageMethodAttribute(5)]
		new public virtual void WMSize(ref TWMSize Message)
		{
			base.WMSize(ref Message);
		}
		/// <summary>
		/// After base handling, tells every band its parent color changed and repaints the frame
		/// and client area. FBands is created late in the constructor, after ParentColor is set, so
		/// the null check lets this run before the collection exists.
		/// </summary>
		[MessageMethodAttribute(45069)]
		new public virtual void CMColorChanged(ref TMessage Message)
		{
			base.CMColorChanged(ref Message);
			if ((FBands != null))
			{
				for (System.Int32 index = 0, last = FBands.Count - 1; index <= last; index++)
				{
					Bands[index].ParentColorChanged();
				}
			}
			if (HandleAllocated())
			{
				Windows.RedrawWindow(Handle, System.IntPtr.Zero, System.IntPtr.Zero, Windows.RDW_FRAME | Windows.RDW_INVALIDATE | Windows.RDW_ERASE);
			}
		}
		/// <summary>
		/// Design-time hit test. When the control style lacks csDesignInteractive, a point whose
		/// PtInGripRect code has its low two bits clear answers 1; anything else falls to the base.
		/// </summary>
		[MessageMethodAttribute(45084)]
		new public virtual void CMDesignHitTest(ref TWMMouse Message)
		{
			System.Boolean inGrip;
			TCoolBand band = null;
			if ((ControlStyle & TControlStyle.csDesignInteractive) == 0)
			{
				TSmallPoint pos = Message.Pos;
				TPoint point;
				point.X = pos.X;
				point.Y = pos.Y;
				inGrip = (PtInGripRect(point, ref band) & 3) == 0;
			}
			else
			{
				inGrip = false;
			}
			if (inGrip)
			{
				Message.Result = THandleHelper.op_Implicit((System.Byte)1);
			}
			else
			{
				base.CMDesignHitTest(ref Message);
			}
		}
		/// <summary>
		/// Reached through the message WMCaptureChanged posts. Raises Change only when ReadBands
		/// reports that band state changed.
		/// </summary>
		[MessageMethodAttribute(5120)]
		new public virtual void CNBandChange(ref TMessage Message)
		{
			if (ReadBands())
			{
				Change();
			}
		}
		/// <summary>
		/// Handles one notification code; others are ignored. An auto-sized bar that is not loading
		/// or being destroyed rereads its bands and, with AutoSize on, resizes itself inside an
		/// update batch, so band updates stay silent. Otherwise a bar with a dirty background is
		/// invalidated.
		/// </summary>
		[MessageMethodAttribute(48206)]
		new public virtual void CNNotify(ref TWMNotify Message)
		{
			if (Message.NMHdr.code == -831)
			{
				if (IsAutoSized() && ((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)(TComponentState.csLoading | TComponentState.csDestroying)) == 0)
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
		/// Outside loading, rewrites the message number to 21 and passes it to the native default
		/// handler, after the base has seen the original message.
		/// </summary>
		[MessageMethodAttribute(45092)]
		new public virtual void CMSysColorChange(ref TMessage Message)
		{
			base.CMSysColorChange(ref Message);
			if (((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csLoading) == 0)
			{
				Message.Msg = 21;
				System.Object message = Message;
				DefaultHandler(ref message);
				Message = message as TMessage;
			}
		}
		/// <summary>
		/// A font change rebuilds the window, and CreateWnd then reloads the caption font and its
		/// height.
		/// </summary>
		[MessageMethodAttribute(45109)]
		new public virtual void CMSysFontChanged(ref TMessage Message)
		{
			base.CMSysFontChanged(ref Message);
			RecreateWnd();
		}
		/// <summary>
		/// Reloads the caption font and then its measured height. The order matters because the
		/// height is measured with the new font.
		/// </summary>
		[MessageMethodAttribute(45093)]
		new public virtual void CMWinIniChange(ref TWMWinIniChange Message)
		{
			base.CMWinIniChange(ref Message);
			FCaptionFont.Handle = GetCaptionFont();
			FCaptionFontHeight = GetCaptionFontHeight();
		}
		/// <summary>
		/// The inherited AlignControls is not called and Rect is not used; this only rereads and
		/// resizes bands. It is skipped while destroying and inside an update batch. A null control
		/// with at least one band refreshes every band. A windowed control refreshes only its own
		/// band, and a null result from FindBand is ignored by RefreshControl.
		/// </summary>
		protected internal override void AlignControls(TControl AControl, ref TRect Rect)
		{
			if (((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csDestroying) == 0 && FUpdateCount == 0)
			{
				if ((AControl == null && Bands.Count > 0 || AControl is TWinControl))
				{
					ReadBands();
					if (AControl == null)
					{
						for (System.Int32 index = 0, last = FBands.Count - 1; index <= last; index++)
						{
							RefreshControl(FBands[index]);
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
		/// Proposes a new size across the bar only when a window exists and IsAutoSized is true; at
		/// design time there must also be at least one band. The rows height from CalcRowsHeight is
		/// added to the non-client part of the control. Example, horizontal: rows 82, Height 86 and
		/// ClientHeight 82 give NewHeight 82 + 4 = 86. The length along the bar is never changed.
		/// </summary>
		protected internal override System.Boolean CanAutoSize(ref System.Int32 NewWidth, ref System.Int32 NewHeight)
		{
			System.Boolean result = false;
			if (HandleAllocated() && IsAutoSized())
			{
				if (FBands.Count > 0 || ((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csDesigning) == 0)
				{
					TAlign align = Align;
					if (Vertical && (align == TAlign.alNone || align == TAlign.alLeft || align == TAlign.alRight))
					{
						result = true;
						NewWidth = CalcRowsHeight(this) + Width - ClientWidth;
					}
					else if (!Vertical && (align == TAlign.alNone || align == TAlign.alTop || align == TAlign.alBottom))
					{
						result = true;
						NewHeight = CalcRowsHeight(this) + Height - ClientHeight;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// At design time, marks the parent form's designer as modified, then calls the OnChange
		/// handler if one is set.
		/// </summary>
		new protected internal virtual void Change()
		{
			if (((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csDesigning) != 0)
			{
				TCustomForm form = Elrevia.Vcl.Units.Forms.GetParentForm(this, true);
				if (((form != null) && (form.Designer != null)))
				{
					form.Designer.Modified();
				}
			}
			if (FOnChange != null)
			{
				FOnChange(this);
			}
		}
		/// <summary>
		/// Builds the rebar window class and style. Style bits come from tables on ho, indexed by
		/// the current band border style, fixed order, fixed size and orientation, so every setter
		/// that changes one of these must rebuild the window. bmDblClick adds one more style bit.
		/// The window class style has its low two bits cleared and another bit set.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "ReBarWindow32");
			Params.Style = Params.Style | 78u | ho.BandBorderStyles[(System.Int32)FBandBorderStyle] | ho.FixedStyles[FFixedOrder ? 1 : 0] | ho.HeightStyles[FFixedSize ? 1 : 0] | ho.VerticalStyles[FVertical ? 1 : 0];
			if (BandMaximize == TCoolBandMaximize.bmDblClick)
			{
				Params.Style = Params.Style | 32768u;
			}
			Params.WindowClass.style = Params.WindowClass.style & ~3u | 8u;
		}
		/// <summary>
		/// Once the window exists, loads the caption font and then its height. It pushes the bands
		/// to the window unless the component is still loading, in which case Loaded does it.
		/// </summary>
		[System.Security.Permissions.UIPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			FCaptionFont.Handle = GetCaptionFont();
			FCaptionFontHeight = GetCaptionFontHeight();
			if (((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csLoading) == 0)
			{
				UpdateBands();
			}
		}
		/// <summary>
		/// Uses the palette of the background bitmap copy when it holds an image, otherwise the
		/// inherited palette.
		/// </summary>
		[return: THandle()]
		protected internal override System.IntPtr GetPalette()
		{
			System.IntPtr result;
			if (!(FDDB.Empty))
			{
				result = FDDB.Palette;
			}
			else
			{
				result = base.GetPalette();
			}
			return result;
		}
		/// <summary>
		/// Returns the band PtInGripRect reports under Pos, or null when it assigns none; the hit
		/// code is discarded.
		/// </summary>
		protected internal TCoolBand HitTest([System.Runtime.InteropServices.In]TPoint Pos)
		{
			TCoolBand result = null;
			PtInGripRect(Pos, ref result);
			return result;
		}
		/// <summary>
		/// Pushes bands once after streaming finishes, since CreateWnd, SetShowText and
		/// ControlChange skip band work while loading.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			UpdateBands();
		}
		/// <summary>
		/// Handles removal of a component while this bar is not being destroyed. A removed windowed
		/// control only loses its band link, because FControl is cleared directly and the band
		/// stays. A removed image list is cleared through the Images setter.
		/// </summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if ((((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csDestroying) == 0 && Operation == TOperation.opRemove))
			{
				if (AComponent is TWinControl)
				{
					TCoolBand band = Bands.FindBand(AComponent as TControl);
					if (band != null)
					{
						band.FControl = null;
					}
				}
				else if (System.Object.Equals(AComponent, FImages))
				{
					Images = null;
				}
			}
		}
		/// <summary>
		/// Sends message 20, the number WMEraseBkgnd is registered for, so the background is drawn
		/// into DC before the inherited painting.
		/// </summary>
		protected internal override void PaintWindow([THandle()]System.IntPtr DC)
		{
			Perform(20, DC, System.IntPtr.Zero);
			base.PaintWindow(DC);
		}
		/// <summary>
		/// Keeps bands in step with windowed children: inserting one adds a band bound to it, and
		/// removing one frees its band. Ignored during update batches and while loading.
		/// Non-windowed children never get bands.
		/// </summary>
		protected internal override void ControlChange(System.Boolean Inserting, TControl Child)
		{
			if (((FUpdateCount == 0) && (((System.Int32)TComponentHelper.get_ComponentState(this) & (System.Int32)TComponentState.csLoading)) == 0) && (Child is TWinControl))
			{
				TCoolBand band;
				if (Inserting)
				{
					TCoolBand newBand = Bands.Add();
					newBand.SetControl(Child as TWinControl);
				}
				else
				{
					band = Bands.FindBand(Child);
					if (band != null)
					{
						band.Free();
					}
				}
			}
		}
		/// <summary>
		/// Sets defaults and creates the owned objects. BitmapChanged reads FDDB and FBands, which
		/// are created after the bitmap's handler is wired; nothing in between changes the bitmap.
		/// The image change link is created last, so SetImages must not run before construction
		/// ends.
		/// </summary>
		public TCoolBar(Component AOwner) : base(AOwner)
		{
			// Makes sure the common controls for cool bars are registered before any window of
			// this class is created.
			Elrevia.Vcl.Units.ComCtrls.CheckCommonControl(Elrevia.Vcl.Units.CommCtrl.ICC_COOL_CLASSES);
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
		/// Frees the owned collection, link, bitmaps and font once; Disposed_ makes a second call
		/// do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!(Disposed_))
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
		/// Empty override, so flipping children leaves this bar's bands and controls where they
		/// are.
		/// </summary>
		public override void FlipChildren(System.Boolean AllLevels)
		{
		}
		/// <summary>
		/// Setting Align can also change Vertical through SetAlign.
		/// </summary>
		[System.ComponentModel.DefaultValue((Int16)1)]
		[System.ComponentModel.Browsable(true)]
		new public TAlign Align
		{
			get
			{
				TAlign b = GetAlign();
				return b;
			}
			set
			{
				SetAlign(value);
			}
		}
		[SpecialName]
		new public TAnchors get_Anchors()
		{
			TAnchors b = base.Anchors;
			return b;
		}
		[SpecialName]
		new public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}
		/// <summary>
		/// Streaming checks that defer to the inherited stored_ methods, here and for the other
		/// redeclared properties below.
		/// </summary>
		public System.Boolean stored_Anchors()
		{
			System.Boolean b = base.stored_Anchors();
			return b;
		}
		[System.ComponentModel.DefaultValue((Int16)0)]
		[System.ComponentModel.Browsable(true)]
		new public System.Boolean AutoSize
		{
			get
			{
				System.Boolean b = base.AutoSize;
				return b;
			}
			set
			{
				base.AutoSize = value;
			}
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((Int16)1)]
		public TBorderStyle BandBorderStyle
		{
			get
			{
				TBorderStyle b = FBandBorderStyle;
				return b;
			}
			set
			{
				SetBandBorderStyle(value);
			}
		}
		[System.ComponentModel.DefaultValue((Int16)1)]
		[System.ComponentModel.Browsable(true)]
		public TCoolBandMaximize BandMaximize
		{
			get
			{
				TCoolBandMaximize b = FBandMaximize;
				return b;
			}
			set
			{
				SetBandMaximize(value);
			}
		}
		/// <summary>
		/// Assigning copies the bands into the existing collection through SetBands.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TCoolBands Bands
		{
			get
			{
				TCoolBands b = FBands;
				return b;
			}
			set
			{
				SetBands(value);
			}
		}
		[System.ComponentModel.DefaultValue(0)]
		[System.ComponentModel.Browsable(true)]
		new public TBorderWidth BorderWidth
		{
			get
			{
				TBorderWidth b = base.BorderWidth;
				return b;
			}
			set
			{
				base.BorderWidth = value;
			}
		}
		[SpecialName]
		new public TColor get_Color()
		{
			TColor b = base.Color;
			return b;
		}
		[SpecialName]
		new public void set_Color(TColor Value)
		{
			base.Color = Value;
		}
		public System.Boolean stored_Color()
		{
			System.Boolean b = base.stored_Color();
			return b;
		}
		[System.ComponentModel.Browsable(true)]
		new public TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints b = base.Constraints;
				return b;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Constraints = value;
			}
		}
		[SpecialName]
		new public System.Boolean get_Ctl3D()
		{
			System.Boolean b = base.Ctl3D;
			return b;
		}
		[SpecialName]
		new public void set_Ctl3D(System.Boolean Value)
		{
			base.Ctl3D = Value;
		}
		public System.Boolean stored_Ctl3D()
		{
			System.Boolean b = base.stored_Ctl3D();
			return b;
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((Int16)0)]
		new public System.Boolean DockSite
		{
			get
			{
				System.Boolean b = base.DockSite;
				return b;
			}
			set
			{
				base.DockSite = value;
			}
		}
		[SpecialName]
		new public System.Boolean get_DoubleBuffered()
		{
			System.Boolean b = base.DoubleBuffered;
			return b;
		}
		[SpecialName]
		new public void set_DoubleBuffered(System.Boolean Value)
		{
			base.DoubleBuffered = Value;
		}
		public System.Boolean stored_DoubleBuffered()
		{
			System.Boolean b = base.stored_DoubleBuffered();
			return b;
		}
		[System.ComponentModel.DefaultValue((Int16)(-12))]
		[System.ComponentModel.Browsable(true)]
		new public TCursor DragCursor
		{
			get
			{
				TCursor b = base.DragCursor;
				return b;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		[System.ComponentModel.DefaultValue((Int16)0)]
		[System.ComponentModel.Browsable(true)]
		new public TDragKind DragKind
		{
			get
			{
				TDragKind b = base.DragKind;
				return b;
			}
			set
			{
				base.DragKind = value;
			}
		}
		[System.ComponentModel.DefaultValue((Int16)0)]
		[System.ComponentModel.Browsable(true)]
		new public TDragMode DragMode
		{
			get
			{
				TDragMode b = base.DragMode;
				return b;
			}
			set
			{
				base.DragMode = value;
			}
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((Int16)15)]
		new public TEdgeBorders EdgeBorders
		{
			get
			{
				TEdgeBorders b = base.EdgeBorders;
				return b;
			}
			set
			{
				base.EdgeBorders = value;
			}
		}
		[System.ComponentModel.DefaultValue((Int16)1)]
		[System.ComponentModel.Browsable(true)]
		new public TEdgeStyle EdgeInner
		{
			get
			{
				TEdgeStyle b = base.EdgeInner;
				return b;
			}
			set
			{
				base.EdgeInner = value;
			}
		}
		[System.ComponentModel.DefaultValue((Int16)2)]
		[System.ComponentModel.Browsable(true)]
		new public TEdgeStyle EdgeOuter
		{
			get
			{
				TEdgeStyle b = base.EdgeOuter;
				return b;
			}
			set
			{
				base.EdgeOuter = value;
			}
		}
		[SpecialName]
		new public System.Boolean get_Enabled()
		{
			System.Boolean b = base.Enabled;
			return b;
		}
		[SpecialName]
		new public void set_Enabled(System.Boolean Value)
		{
			base.Enabled = Value;
		}
		public System.Boolean stored_Enabled()
		{
			System.Boolean b = base.stored_Enabled();
			return b;
		}
		/// <summary>
		/// Besides rebuilding the window, FixedSize makes GetRowHeight treat all bands as one row.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((Int16)0)]
		public System.Boolean FixedSize
		{
			get
			{
				System.Boolean b = FFixedSize;
				return b;
			}
			set
			{
				SetFixedSize(value);
			}
		}
		/// <summary>
		/// Changing it rebuilds the window. It also enters the padding rules in GetCaptionSize and
		/// RefreshControl.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((Int16)0)]
		public System.Boolean FixedOrder
		{
			get
			{
				System.Boolean b = FFixedOrder;
				return b;
			}
			set
			{
				SetFixedOrder(value);
			}
		}
		[SpecialName]
		new public TFont get_Font()
		{
			TFont b = base.Font;
			return b;
		}
		[SpecialName]
		new public void set_Font(TFont Value)
		{
			base.Font = Value;
		}
		public System.Boolean stored_Font()
		{
			System.Boolean b = base.stored_Font();
			return b;
		}
		/// <summary>
		/// Assigning goes through SetImages, which moves change notifications and hands the list's
		/// handle to the native window.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TCustomImageList Images
		{
			get
			{
				TCustomImageList b = FImages;
				return b;
			}
			set
			{
				SetImages(value);
			}
		}
		[System.ComponentModel.DefaultValue((Int16)(-1))]
		[System.ComponentModel.Browsable(true)]
		new public System.Boolean ParentColor
		{
			get
			{
				System.Boolean b = base.ParentColor;
				return b;
			}
			set
			{
				base.ParentColor = value;
			}
		}
		[System.ComponentModel.DefaultValue((Int16)(-1))]
		[System.ComponentModel.Browsable(true)]
		new public System.Boolean ParentDoubleBuffered
		{
			get
			{
				System.Boolean b = base.ParentDoubleBuffered;
				return b;
			}
			set
			{
				base.ParentDoubleBuffered = value;
			}
		}
		[System.ComponentModel.DefaultValue((Int16)(-1))]
		[System.ComponentModel.Browsable(true)]
		new public System.Boolean ParentFont
		{
			get
			{
				System.Boolean b = base.ParentFont;
				return b;
			}
			set
			{
				base.ParentFont = value;
			}
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((Int16)(-1))]
		new public System.Boolean ParentShowHint
		{
			get
			{
				System.Boolean b = base.ParentShowHint;
				return b;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}
		/// <summary>
		/// Assigning copies into the owned bitmap; any change event that raises runs BitmapChanged.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TBitmap Bitmap
		{
			get
			{
				TBitmap b = FBitmap;
				return b;
			}
			set
			{
				SetBitmap(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		new public TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu b = base.PopupMenu;
				return b;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		[SpecialName]
		new public System.Boolean get_ShowHint()
		{
			System.Boolean b = base.ShowHint;
			return b;
		}
		[SpecialName]
		new public void set_ShowHint(System.Boolean Value)
		{
			base.ShowHint = Value;
		}
		public System.Boolean stored_ShowHint()
		{
			System.Boolean b = base.stored_ShowHint();
			return b;
		}
		/// <summary>
		/// Decides whether band Text counts in GetCaptionSize and GetRowHeight.
		/// </summary>
		[System.ComponentModel.DefaultValue((Int16)(-1))]
		[System.ComponentModel.Browsable(true)]
		public System.Boolean ShowText
		{
			get
			{
				System.Boolean b = FShowText;
				return b;
			}
			set
			{
				SetShowText(value);
			}
		}
		/// <summary>
		/// Decides which dimensions are measured along and across the bar throughout the sizing
		/// methods.
		/// </summary>
		[System.ComponentModel.DefaultValue((Int16)0)]
		[System.ComponentModel.Browsable(true)]
		public System.Boolean Vertical
		{
			get
			{
				System.Boolean b = FVertical;
				return b;
			}
			set
			{
				SetVertical(value);
			}
		}
		[SpecialName]
		new public System.Boolean get_Visible()
		{
			System.Boolean b = base.Visible;
			return b;
		}
		[SpecialName]
		new public void set_Visible(System.Boolean Value)
		{
			base.Visible = Value;
		}
		public System.Boolean stored_Visible()
		{
			System.Boolean b = base.stored_Visible();
			return b;
		}
		/// <summary>
		/// Accessors for the single OnChange handler that Change calls, synchronized on this
		/// instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		public TNotifyEvent get_OnChange()
		{
			TNotifyEvent b = FOnChange;
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		public void set_OnChange(TNotifyEvent Value)
		{
			FOnChange = Value;
		}
		/// <summary>
		/// Holds only one handler: adding replaces any earlier one, and removing clears it only
		/// when the given handler is the current one.
		/// </summary>
		new public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnChange == value)
				{
					set_OnChange(null);
				}
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public TNotifyEvent get_OnClick()
		{
			TNotifyEvent b = base.get_OnClick();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		new public System.Boolean stored_OnClick()
		{
			System.Boolean b = base.stored_OnClick();
			return b;
		}
		/// <summary>
		/// This and the following events forward add and remove to the inherited events.
		/// </summary>
		new public event TNotifyEvent OnClick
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
		[SpecialName]
		new public TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent b = base.get_OnContextPopup();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}
		new public event TContextPopupEvent OnContextPopup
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
		[SpecialName]
		new public TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent b = base.get_OnDblClick();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}
		new public event TNotifyEvent OnDblClick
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
		[SpecialName]
		new public TDockDropEvent get_OnDockDrop()
		{
			TDockDropEvent b = base.get_OnDockDrop();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnDockDrop(TDockDropEvent Value)
		{
			base.set_OnDockDrop(Value);
		}
		new public event TDockDropEvent OnDockDrop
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
		[SpecialName]
		new public TDockOverEvent get_OnDockOver()
		{
			TDockOverEvent b = base.get_OnDockOver();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnDockOver(TDockOverEvent Value)
		{
			base.set_OnDockOver(Value);
		}
		new public event TDockOverEvent OnDockOver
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
		[SpecialName]
		new public TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent b = base.get_OnDragDrop();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}
		new public event TDragDropEvent OnDragDrop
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
		[SpecialName]
		new public TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent b = base.get_OnDragOver();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}
		new public event TDragOverEvent OnDragOver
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
		[SpecialName]
		new public TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent b = base.get_OnEndDock();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}
		new public event TEndDragEvent OnEndDock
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
		[SpecialName]
		new public TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent b = base.get_OnEndDrag();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}
		new public event TEndDragEvent OnEndDrag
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
		[SpecialName]
		new public TGetSiteInfoEvent get_OnGetSiteInfo()
		{
			TGetSiteInfoEvent b = base.get_OnGetSiteInfo();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
		{
			base.set_OnGetSiteInfo(Value);
		}
		new public event TGetSiteInfoEvent OnGetSiteInfo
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
		[SpecialName]
		new public TMouseActivateEvent get_OnMouseActivate()
		{
			TMouseActivateEvent b = base.get_OnMouseActivate();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		}
		new public event TMouseActivateEvent OnMouseActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseActivate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseActivate -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public TMouseEvent get_OnMouseDown()
		{
			TMouseEvent b = base.get_OnMouseDown();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}
		new public event TMouseEvent OnMouseDown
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
		[SpecialName]
		new public TNotifyEvent get_OnMouseEnter()
		{
			TNotifyEvent b = base.get_OnMouseEnter();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		}
		new public event TNotifyEvent OnMouseEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseEnter += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseEnter -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public TNotifyEvent get_OnMouseLeave()
		{
			TNotifyEvent b = base.get_OnMouseLeave();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		}
		new public event TNotifyEvent OnMouseLeave
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseLeave += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseLeave -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent b = base.get_OnMouseMove();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}
		new public event TMouseMoveEvent OnMouseMove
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
		[SpecialName]
		new public TMouseEvent get_OnMouseUp()
		{
			TMouseEvent b = base.get_OnMouseUp();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}
		new public event TMouseEvent OnMouseUp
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
		[SpecialName]
		new public TNotifyEvent get_OnResize()
		{
			TNotifyEvent b = base.get_OnResize();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnResize(TNotifyEvent Value)
		{
			base.set_OnResize(Value);
		}
		new public event TNotifyEvent OnResize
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
		[SpecialName]
		new public TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent b = base.get_OnStartDock();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}
		new public event TStartDockEvent OnStartDock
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
		[SpecialName]
		new public TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent b = base.get_OnStartDrag();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}
		new public event TStartDragEvent OnStartDrag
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
		[SpecialName]
		new public TUnDockEvent get_OnUnDock()
		{
			TUnDockEvent b = base.get_OnUnDock();
			return b;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		new public void set_OnUnDock(TUnDockEvent Value)
		{
			base.set_OnUnDock(Value);
		}
		new public event TUnDockEvent OnUnDock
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
		/// Runs the ComCtrls unit's static constructor first, so that unit's static state is ready
		/// before TCoolBar is used.
		/// </summary>
		static TCoolBar()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
	}
}
