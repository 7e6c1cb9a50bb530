/*
 * Wraps Win32 common-control operations for the Delphi-style runtime. The image list helpers
 * forward to other image list functions with some arguments fixed, and most header and list view
 * helpers send one fixed message number to the control's window handle. Array arguments are copied
 * into native memory by SendArrayMessage and SendGetArrayMessage. The ref-taking wrappers box the
 * caller's struct, let SendGetStructMessage update the box, and unbox it back into the caller's
 * variable. Where ANSI and wide message forms exist, the unsuffixed wrapper chooses between them
 * by Marshal.SystemDefaultCharSize, while the A and W wrappers each send one form.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;
using static Elrevia.Vcl.Windows.Unit;
using static Elrevia.Vcl.Messages.Unit;
using static Elrevia.Vcl.WinUtils.Unit;
namespace Elrevia.Vcl.CommCtrl
{
	public partial class Unit
	{
		/// <summary>
		/// Runs the class constructors of the units this one depends on first, so their static
		/// state exists before any wrapper here is used. RunClassConstructor does nothing for a
		/// type whose static constructor has already run.
		/// </summary>
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
		}

		public static LongBool InitCommonControlsEx(ref tagINITCOMMONCONTROLSEX ICC)
		{
			LongBool result;
			try
			{
				result = InitCommonControlsExNative(ref ICC);
			}
			catch (Exception exception)
			{
				// Objects thrown that are not Exception arrive wrapped in RuntimeWrappedException,
				// so the inner object is unwrapped before it is published as the current
				// exception.
				object E = (exception is RuntimeWrappedException) ? (((RuntimeWrappedException)exception).WrappedException) : exception;
				// CurrentException holds the failure only while the handler runs and is cleared
				// before returning. Any failure of the native call therefore becomes a 0 (false)
				// result instead of propagating to the caller.
				Elrevia.Delphi.Units.System.CurrentException = E;
				result = (LongBool)0;
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
			return result;
		}

		public static int SendArrayMessage([HWND] uint Handle, uint Msg, int WParam, Array LParam
		)
		{
			// The array is copied into unmanaged memory so the control receives a pointer to its
			// elements as LParam.
			IntPtr buf = ArrayToNativeBuf(LParam, IntPtr.Zero);
			try
			{
				return SendMessage(Handle, Msg, WParam, unchecked((int)(IntPtr)buf));
			}
			finally
			{
				// Freed in finally so the buffer is released even when SendMessage throws.
				Marshal.FreeHGlobal(buf);
			}
		}

		/// <summary>
		/// Returns the array that NativeBufToArray builds from the buffer after the call, and
		/// callers such as Header_GetOrderArray assign it back. LParam supplies the element type
		/// and length, and its contents reach the control only when InitFromLParam is true.
		/// </summary>
		public static Array SendGetArrayMessage([HWND] uint Handle, uint Msg, int WParam, Array LParam, ref int MsgResult, [DefaultParameterValue(false)] bool InitFromLParam)
		{
			// buf starts at zero so that, if LParam is null and building the buffer throws, the
			// finally block frees IntPtr.Zero, which FreeHGlobal ignores.
			IntPtr buf = IntPtr.Zero;
			try
			{
				if (InitFromLParam)
					buf = ArrayToNativeBuf(LParam, IntPtr.Zero);
				else
					buf = Marshal.AllocHGlobal(LParam.Length
						* Marshal.SizeOf(LParam.GetType().GetElementType()));
				// MsgResult receives the raw message reply separately, because the method's own
				// return value is the copied-back array.
				MsgResult = SendMessage(Handle, Msg, WParam, unchecked((int)(IntPtr)buf));
				return NativeBufToArray(buf, LParam);
			}
			finally
			{
				Marshal.FreeHGlobal(buf);
			}
		}

		public static int ImageList_AddIcon(int ImageList, [HICON] uint Icon)
		{
			// Passing -1 as the index to replace makes ImageList_ReplaceIcon add the icon instead
			// of overwriting an existing one.
			return ImageList_ReplaceIcon(ImageList, -1, Icon);
		}

		public static int IndexToOverlayMask(int Index)
		{
			// Places the overlay index at bit 8 and above of a state value; index 2 gives 2 << 8 =
			// 512.
			return Index << 8;
		}

		public static void ImageList_RemoveAll(int ImageList)
		{
			// An index of -1 asks ImageList_Remove to remove every image rather than one.
			ImageList_Remove(ImageList, -1);
		}

		[return: HICON] public static uint ImageList_ExtractIcon(int Instance, int ImageList, int Image)
		{
			// Instance is not used; the icon is taken from ImageList with the last argument fixed
			// at zero.
			return ImageList_GetIcon(ImageList, Image, 0);
		}

		public static int ImageList_LoadBitmap(int Instance, string Bmp, int CX, int Grow, uint MasK
		)
		{
			// Forwards Instance, Bmp, CX, Grow and MasK unchanged and fixes the last two arguments
			// at zero.
			return ImageList_LoadImage(Instance, Bmp, CX, Grow, MasK, 0, 0);
		}

		public static int Header_GetItemCount([HWND] uint Header)
		{
			return SendMessage(Header, 4608, 0, 0);
		}

		public static int Header_InsertItem([HWND] uint Header, int Index, [In] _HD_ITEM Item
		)
		{
			// A default char size of 1 selects the first message number, and any other size
			// selects the second. The list view wrappers below repeat this choice, and their A and
			// W variants each send one of the two numbers.
			if (Marshal.SystemDefaultCharSize == 1)
				return SendStructMessage(Header, 4609, Index, Item);
			else
				return SendStructMessage(Header, 4618, Index, Item);
		}

		public static LongBool Header_DeleteItem([HWND] uint Header, int Index)
		{
			// Any nonzero reply becomes -1 and zero stays 0, so replies of 1 and 5 both yield -1.
			// Every LongBool result below is normalized the same way.
			return (LongBool)(-(SendMessage(Header, 4610, Index, 0) != 0 ? 1 : 0));
		}

		public static LongBool Header_GetItem([HWND] uint Header, int Index, ref _HD_ITEM Item)
		{
			// The struct is boxed because SendGetStructMessage takes a ref object, and the box is
			// what it updates. Without the unbox back into Item, the caller would see none of the
			// control's output.
			object boxed = Item;
			int result;
			if (Marshal.SystemDefaultCharSize == 1)
				result = SendGetStructMessage(Header, 4611, Index, ref boxed, true);
			else
				result = SendGetStructMessage(Header, 4619, Index, ref boxed, true);
			Item = (_HD_ITEM)boxed;
			return (LongBool)(-(result != 0 ? 1 : 0));
		}

		public static LongBool Header_SetItem([HWND] uint Header, int Index, [In] _HD_ITEM Item
		)
		{
			if (Marshal.SystemDefaultCharSize == 1)
				return (LongBool)(-(SendStructMessage(Header, 4612, Index, Item) != 0 ? 1 : 0));
			else
				return (LongBool)(-(SendStructMessage(Header, 4620, Index, Item) != 0 ? 1 : 0));
		}

		public static LongBool Header_Layout([HWND] uint Header, ref _HD_LAYOUT Layout)
		{
			object boxed = Layout;
			int result = SendGetStructMessage(Header, 4613, 0, ref boxed, true);
			// Copies the box back so the caller's Layout reflects what the control wrote.
			Layout = (_HD_LAYOUT)boxed;
			return (LongBool)(-(result != 0 ? 1 : 0));
		}
		public static int Header_GetItemRect([HWND] uint hwnd, int iItem, ref TRect lprc)
		{
			object boxed = lprc;
			// Unlike Header_GetItem, this passes false as the last argument and returns the raw
			// reply without LongBool normalization.
			int result = SendGetStructMessage(hwnd, 4615, iItem, ref boxed, false);
			lprc = (TRect)boxed;
			return result;
		}

		public static int Header_SetImageList([HWND] uint hwnd, int himl)
		{
			// The image list handle travels as LParam with WParam 0, and the previous value
			// returned by the control is passed through unchanged.
			return SendMessage(hwnd, 4616, 0, himl);
		}

		public static int Header_GetImageList([HWND] uint hwnd)
		{
			return SendMessage(hwnd, 4617, 0, 0);
		}

		public static int Header_OrderToIndex([HWND] uint hwnd, int i)
		{
			return SendMessage(hwnd, 4623, i, 0);
		}

		public static int Header_CreateDragImage([HWND] uint hwnd, int i)
		{
			return SendMessage(hwnd, 4624, i, 0);
		}

		/// <summary>
		/// lpi both sizes the native buffer, through its Length, and receives the order read back.
		/// Its current contents are not sent because false is passed for InitFromLParam. The buffer
		/// size does not depend on iCount, so lpi should hold at least iCount elements.
		/// </summary>
		public static int Header_GetOrderArray([HWND] uint hwnd, int iCount, ref int[] lpi)
		{
			int result = 0;
			// The as cast yields null if the returned array is not an int[].
			lpi = SendGetArrayMessage(hwnd, 4625, iCount, lpi, ref result, false) as int[];
			return result;
		}

		public static int Header_SetOrderArray([HWND] uint hwnd, int iCount, int[] lpi)
		{
			// The whole lpi array is copied out for the control, while iCount is sent separately
			// as WParam.
			return SendArrayMessage(hwnd, 4626, iCount, lpi);
		}

		public static int Header_SetHotDivider([HWND] uint hwnd, LongBool fPos, uint dw)
		{
			return SendMessage(hwnd, 4627, (int)fPos, (int)dw);
		}

		public static int Header_SetUnicodeFormat([HWND] uint hwnd, LongBool fUnicode)
		{
			return SendMessage(hwnd, 8197, (int)fUnicode, 0);
		}

		public static int Header_GetUnicodeFormat([HWND] uint hwnd)
		{
			return SendMessage(hwnd, 8198, 0, 0);
		}

		public static LongBool ListView_GetUnicodeFormat([HWND] uint hwnd)
		{
			// Sends the same message number as Header_GetUnicodeFormat but normalizes the reply to
			// LongBool, while the header version returns the raw int.
			return (LongBool)(-(SendMessage(hwnd, 8198, 0, 0) != 0 ? 1 : 0));
		}

		public static int ListView_SetUnicodeFormat([HWND] uint hwnd, LongBool fUnicode)
		{
			return SendMessage(hwnd, 8197, (int)fUnicode, 0);
		}

		public static uint ListView_GetBkColor([HWND] uint hWnd)
		{
			// The int reply is reinterpreted as uint in an unchecked context, so a reply of -1
			// becomes 4294967295.
			return (uint)(SendMessage(hWnd, 4096, 0, 0));
		}

		public static LongBool ListView_SetBkColor([HWND] uint hWnd, uint clrBk)
		{
			return (LongBool)(-(SendMessage(hWnd, 4097, 0, (int)(clrBk)) != 0 ? 1 : 0));
		}

		public static int ListView_GetImageList([HWND] uint hWnd, int iImageList)
		{
			return SendMessage(hWnd, 4098, iImageList, 0);
		}

		public static int ListView_SetImageList([HWND] uint hWnd, int himl, int iImageList
		)
		{
			// WParam carries iImageList and LParam the handle, which is the reverse of the
			// parameter order.
			return SendMessage(hWnd, 4099, iImageList, himl);
		}

		public static int ListView_GetItemCount([HWND] uint hWnd)
		{
			return SendMessage(hWnd, 4100, 0, 0);
		}

		public static int IndexToStateImageMask(int I)
		{
			// Places the state image index at bit 12 and above; index 1 gives 4096 and index 3
			// gives 12288.
			return I << 12;
		}

		public static LongBool ListView_GetItem([HWND] uint hWnd, ref tagLVITEM pItem)
		{
			object boxed = pItem;
			int result;
			// Uses the same char-size choice as the other unsuffixed wrappers; ListView_GetItemA
			// and ListView_GetItemW send only the first or second number.
			if (Marshal.SystemDefaultCharSize == 1)
				result = SendGetStructMessage(hWnd, 4101, 0, ref boxed, true);
			else
				result = SendGetStructMessage(hWnd, 4171, 0, ref boxed, true);
			pItem = (tagLVITEM)boxed;
			return (LongBool)(-(result != 0 ? 1 : 0));
		}

		public static LongBool ListView_GetItemA([HWND] uint hWnd, ref tagLVITEMA pItem)
		{
			object boxed = pItem;
			int result = SendGetStructMessage(hWnd, 4101, 0, ref boxed, true);
			pItem = (tagLVITEMA)boxed;
			return (LongBool)(-(result != 0 ? 1 : 0));
		}

		public static LongBool ListView_GetItemW([HWND] uint hWnd, ref tagLVITEMW pItem)
		{
			object boxed = pItem;
			int result = SendGetStructMessage(hWnd, 4171, 0, ref boxed, true);
			pItem = (tagLVITEMW)boxed;
			return (LongBool)(-(result != 0 ? 1 : 0));
		}

		public static LongBool ListView_SetItem([HWND] uint hWnd, [In] tagLVITEM pItem)
		{
			if (Marshal.SystemDefaultCharSize == 1)
				return (LongBool)(-(SendStructMessage(hWnd, 4102, 0, pItem) != 0 ? 1 : 0));
			else
				return (LongBool)(-(SendStructMessage(hWnd, 4172, 0, pItem) != 0 ? 1 : 0));
		}

		public static LongBool ListView_SetItemA([HWND] uint hWnd, [In] tagLVITEMA pItem)
		{
			return (LongBool)(-(SendStructMessage(hWnd, 4102, 0, pItem) != 0 ? 1 : 0));
		}

		public static LongBool ListView_SetItemW([HWND] uint hWnd, [In] tagLVITEMW pItem)
		{
			return (LongBool)(-(SendStructMessage(hWnd, 4172, 0, pItem) != 0 ? 1 : 0));
		}

		public static int ListView_InsertItem([HWND] uint hWnd, [In] tagLVITEM pItem)
		{
			if (Marshal.SystemDefaultCharSize == 1)
				return SendStructMessage(hWnd, 4103, 0, pItem);
			else
				return SendStructMessage(hWnd, 4173, 0, pItem);
		}

		public static int ListView_InsertItemA([HWND] uint hWnd, [In] tagLVITEMA pItem)
		{
			return SendStructMessage(hWnd, 4103, 0, pItem);
		}

		public static int ListView_InsertItemW([HWND] uint hWnd, [In] tagLVITEMW pItem
		)
		{
			return SendStructMessage(hWnd, 4173, 0, pItem);
		}

		public static LongBool ListView_DeleteItem([HWND] uint hWnd, int i)
		{
			return (LongBool)(-(SendMessage(hWnd, 4104, i, 0) != 0 ? 1 : 0));
		}

		public static LongBool ListView_DeleteAllItems([HWND] uint hWnd)
		{
			return (LongBool)(-(SendMessage(hWnd, 4105, 0, 0) != 0 ? 1 : 0));
		}

		public static uint ListView_GetCallbackMask([HWND] uint hWnd)
		{
			return (uint)(SendMessage(hWnd, 4106, 0, 0));
		}

		public static LongBool ListView_SetCallbackMask([HWND] uint hWnd, uint mask)
		{
			return (LongBool)(-(SendMessage(hWnd, 4107, (int)(mask), 0) != 0 ? 1 : 0));
		}

		public static int ListView_GetNextItem([HWND] uint hWnd, int iStart, uint Flags
		)
		{
			// Only the low 16 bits of Flags survive, placed in the low word of LParam with a zero
			// high word, so Flags 65538 is sent as 2.
			return SendMessage(hWnd, 4108, iStart, MakeLong((ushort)Flags, 0));
		}

		public static int ListView_FindItem([HWND] uint hWnd, int iStart, [In] tagLVFINDINFO plvfi
		)
		{
			if (Marshal.SystemDefaultCharSize == 1)
				return SendStructMessage(hWnd, 4109, iStart, plvfi);
			else
				return SendStructMessage(hWnd, 4179, iStart, plvfi);
		}

		public static int ListView_FindItemA([HWND] uint hWnd, int iStart, [In] tagLVFINDINFOA plvfi
		)
		{
			return SendStructMessage(hWnd, 4109, iStart, plvfi);
		}

		public static int ListView_FindItemW([HWND] uint hWnd, int iStart, [In] tagLVFINDINFOW plvfi
		)
		{
			return SendStructMessage(hWnd, 4179, iStart, plvfi);
		}

		public static LongBool ListView_GetItemRect([HWND] uint hWnd, int i, ref TRect prc, int Code
		)
		{
			// Code reaches the control through prc.Left. It must be set before boxing, because
			// boxing copies the struct and a later assignment would not reach the box.
			prc.Left = Code;
			object boxed = prc;
			int result = SendGetStructMessage(hWnd, 4110, i, ref boxed, true);
			prc = (TRect)boxed;
			return (LongBool)(-(result != 0 ? 1 : 0));
		}

		public static LongBool ListView_SetItemPosition([HWND] uint hWnd, int i, int x, int y)
		{
			// x fills the low word and y the high word, each cut to 16 bits. For example, x 10 and
			// y 20 give 20 * 65536 + 10 = 1310730.
			return (LongBool)(-(SendMessage(hWnd, 4111, i, MakeLong((ushort)x, (ushort)y)) != 0 ? 1 : 0));
		}

		public static LongBool ListView_GetItemPosition([HWND] uint hwndLV, int i, ref TPoint ppt)
		{
			object boxed = ppt;
			int result = SendGetStructMessage(hwndLV, 4112, i, ref boxed, false);
			ppt = (TPoint)boxed;
			return (LongBool)(-(result != 0 ? 1 : 0));
		}

		public static int ListView_GetStringWidth([HWND] uint hwndLV, string psz)
		{
			if (Marshal.SystemDefaultCharSize == 1)
				return SendTextMessage(hwndLV, 4113, 0, psz);
			else
				return SendTextMessage(hwndLV, 4183, 0, psz);
		}

		public static int ListView_GetStringWidthA([HWND] uint hwndLV, string psz)
		{
			return SendTextMessage(hwndLV, 4113, 0, psz);
		}

		public static int ListView_GetStringWidthW([HWND] uint hwndLV, string psz)
		{
			return SendTextMessage(hwndLV, 4183, 0, psz);
		}

		/// <summary>
		/// pinfo is passed by ref and copied in, and the hit-test output written by the control is
		/// copied back into pinfo along with the returned item index.
		/// </summary>
		public static int ListView_HitTest([HWND] uint hwndLV, ref tagLVHITTESTINFO pinfo
		)
		{
			object boxed = pinfo;
			int result = SendGetStructMessage(hwndLV, 4114, 0, ref boxed, true);
			pinfo = (tagLVHITTESTINFO)boxed;
			return result;
		}
		public static LongBool ListView_EnsureVisible([HWND] uint hwndLV, int i, LongBool fPartialOK
		)
		{
			// fPartialOK is narrowed to its low 16 bits inside LParam, and the chained comparison
			// reduces to reply != 0.
			return (LongBool)(-(SendMessage(hwndLV, 4115, i, MakeLong((ushort)(int)fPartialOK, 0)) != 0 != false ? 1 : 0));
		}

		public static LongBool ListView_Scroll([HWND] uint hwndLV, int DX, int DY)
		{
			// DX and DY are passed as WParam and LParam without packing.
			return (LongBool)(-(SendMessage(hwndLV, 4116, DX, DY) != 0 ? 1 : 0));
		}

		public static LongBool ListView_RedrawItems([HWND] uint hwndLV, int iFirst, int iLast
		)
		{
			// The first and last indexes go as WParam and LParam.
			return (LongBool)(-(SendMessage(hwndLV, 4117, iFirst, iLast) != 0 ? 1 : 0));
		}

		public static LongBool ListView_Arrange([HWND] uint hwndLV, uint Code)
		{
			return (LongBool)(-(SendMessage(hwndLV, 4118, (int)(Code), 0) != 0 ? 1 : 0));
		}

		[return: HWND] public static uint ListView_EditLabel([HWND] uint hwndLV, int i)
		{
			// The returned edit window handle is the int reply reinterpreted as uint. The
			// char-size choice matches ListView_GetItem.
			if (Marshal.SystemDefaultCharSize == 1)
				return (uint)(SendMessage(hwndLV, 4119, i, 0));
			else
				return (uint)(SendMessage(hwndLV, 4214, i, 0));
		}

		[return: HWND] public static uint ListView_EditLabelA([HWND] uint hwndLV, int i)
		{
			return (uint)(SendMessage(hwndLV, 4119, i, 0));
		}

		[return: HWND] public static uint ListView_EditLabelW([HWND] uint hwndLV, int i)
		{
			return (uint)(SendMessage(hwndLV, 4214, i, 0));
		}

		[return: HWND] public static uint ListView_GetEditControl([HWND] uint hwndLV)
		{
			// Returns the handle as uint, with the same reinterpretation as ListView_EditLabel.
			return (uint)(SendMessage(hwndLV, 4120, 0, 0));
		}

		public static LongBool ListView_GetColumn([HWND] uint hwnd, int iCol, ref tagLVCOLUMN pcol
		)
		{
			object boxed = pcol;
			int result;
			if (Marshal.SystemDefaultCharSize == 1)
				result = SendGetStructMessage(hwnd, 4121, iCol, ref boxed, true);
			else
				result = SendGetStructMessage(hwnd, 4191, iCol, ref boxed, true);
			pcol = (tagLVCOLUMN)boxed;
			return (LongBool)(-(result != 0 ? 1 : 0));
		}

		public static LongBool ListView_GetColumnA([HWND] uint hwnd, int iCol, ref tagLVCOLUMNA pcol
		)
		{
			object boxed = pcol;
			int result = SendGetStructMessage(hwnd, 4121, iCol, ref boxed, true);
			pcol = (tagLVCOLUMNA)boxed;
			return (LongBool)(-(result != 0 ? 1 : 0));
		}

		public static LongBool ListView_GetColumnW([HWND] uint hwnd, int iCol, ref tagLVCOLUMNW pcol
		)
		{
			object boxed = pcol;
			int result = SendGetStructMessage(hwnd, 4191, iCol, ref boxed, true);
			pcol = (tagLVCOLUMNW)boxed;
			return (LongBool)(-(result != 0 ? 1 : 0));
		}

		public static LongBool ListView_SetColumn([HWND] uint hwnd, int iCol, [In] tagLVCOLUMN pcol
		)
		{
			if (Marshal.SystemDefaultCharSize == 1)
				return (LongBool)(-(SendStructMessage(hwnd, 4122, iCol, pcol) != 0 ? 1 : 0));
			else
				return (LongBool)(-(SendStructMessage(hwnd, 4192, iCol, pcol) != 0 ? 1 : 0));
		}

		public static LongBool ListView_SetColumnA([HWND] uint hwnd, int iCol, [In] tagLVCOLUMNA pcol
		)
		{
			return (LongBool)(-(SendStructMessage(hwnd, 4122, iCol, pcol) != 0 ? 1 : 0));
		}

		public static LongBool ListView_SetColumnW([HWND] uint hwnd, int iCol, [In] tagLVCOLUMNW pcol
		)
		{
			return (LongBool)(-(SendStructMessage(hwnd, 4192, iCol, pcol) != 0 ? 1 : 0));
		}

		public static int ListView_InsertColumn([HWND] uint hwnd, int iCol, [In] tagLVCOLUMN pcol
		)
		{
			// The reply is returned raw rather than normalized, as with ListView_InsertItem.
			if (Marshal.SystemDefaultCharSize == 1)
				return SendStructMessage(hwnd, 4123, iCol, pcol);
			else
				return SendStructMessage(hwnd, 4193, iCol, pcol);
		}

		public static int ListView_InsertColumnA([HWND] uint hwnd, int iCol, [In] tagLVCOLUMNA pcol
		)
		{
			return SendStructMessage(hwnd, 4123, iCol, pcol);
		}

		public static int ListView_InsertColumnW([HWND] uint hwnd, int iCol, [In] tagLVCOLUMNW pcol
		)
		{
			return SendStructMessage(hwnd, 4193, iCol, pcol);
		}

		public static LongBool ListView_DeleteColumn([HWND] uint hwnd, int iCol)
		{
			return (LongBool)(-(SendMessage(hwnd, 4124, iCol, 0) != 0 ? 1 : 0));
		}

		public static int ListView_GetColumnWidth([HWND] uint hwnd, int iCol)
		{
			return SendMessage(hwnd, 4125, iCol, 0);
		}

		public static LongBool ListView_SetColumnWidth([HWND] uint hwnd, int iCol, int cx)
		{
			// cx is carried in the low word of LParam, truncated to 16 bits, with a zero high
			// word.
			return (LongBool)(-(SendMessage(hwnd, 4126, iCol, MakeLong((ushort)cx, 0)) != 0 ? 1 : 0)
			);
		}

		[return: HWND] public static uint ListView_GetHeader([HWND] uint hwnd)
		{
			// The header's window handle comes back as the int reply reinterpreted as uint.
			return (uint)(SendMessage(hwnd, 4127, 0, 0));
		}

		public static int ListView_CreateDragImage([HWND] uint hwnd, int i, ref TPoint lpptUpLeft
		)
		{
			object boxed = lpptUpLeft;
			// lpptUpLeft receives the point written back, and the reply is returned raw rather
			// than normalized.
			int result = SendGetStructMessage(hwnd, 4129, i, ref boxed, false);
			lpptUpLeft = (TPoint)boxed;
			return result;
		}

		public static LongBool ListView_GetViewRect([HWND] uint hwnd, ref TRect prc)
		{
			object boxed = prc;
			// Passes false as the last argument like Header_GetItemRect, but normalizes the reply
			// to LongBool.
			int result = SendGetStructMessage(hwnd, 4130, 0, ref boxed, false);
			prc = (TRect)boxed;
			return (LongBool)(-(result != 0 ? 1 : 0));
		}

		public static uint ListView_GetTextColor([HWND] uint hwnd)
		{
			return (uint)(SendMessage(hwnd, 4131, 0, 0));
		}

		public static LongBool ListView_SetTextColor([HWND] uint hwnd, uint clrText)
		{
			// clrText is reinterpreted as int for LParam, keeping its bit pattern.
			return (LongBool)(-(SendMessage(hwnd, 4132, 0, (int)(clrText)) != 0 ? 1 : 0));
		}

		public static uint ListView_GetTextBkColor([HWND] uint hwnd)
		{
			return (uint)(SendMessage(hwnd, 4133, 0, 0));
		}

		public static LongBool ListView_SetTextBkColor([HWND] uint hwnd, uint clrTextBk)
		{
			// Same bit-preserving cast as ListView_SetTextColor, applied to clrTextBk.
			return (LongBool)(-(SendMessage(hwnd, 4134, 0, (int)(clrTextBk)) != 0 ? 1 : 0));
		}

		public static int ListView_GetTopIndex([HWND] uint hwndLV)
		{
			return SendMessage(hwndLV, 4135, 0, 0);
		}
	}
}
