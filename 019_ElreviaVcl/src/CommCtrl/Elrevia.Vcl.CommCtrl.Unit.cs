/*
 * Wraps list-view and tree-view window messages as static methods: each one packs its arguments
 * into the wParam and lParam of a message sent to the given window handle and converts the reply.
 * Plain values go through Windows.Unit.SendMessage, and structures go through
 * Messages.Unit.SendStructMessage. When the control writes a structure back, SendGetStructMessage
 * is used: the struct is boxed into an object, passed by ref, then unboxed into the caller's ref
 * parameter. Text calls allocate unmanaged buffers with Marshal and free them in finally blocks
 * once the send returns. Where a message has ANSI and wide forms, the unsuffixed method picks one
 * by Marshal.SystemDefaultCharSize, while the A and W methods fix it.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.CommCtrl
{
    public partial class Unit
    {
        /// <summary>
        /// Declares a separate import of user32 SendMessage whose lParam is typed as the
        /// PFNLVCOMPARE delegate, so the interop marshaller passes the comparison callback as a
        /// function pointer; ListView_SortItems is its only caller here.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SendCompareMessage([HWND] uint param0, uint param1, int param2, PFNLVCOMPARE param3);
        public static int ListView_GetCountPerPage([HWND] uint hwndLV)
        {
            return Windows.Unit.SendMessage(hwndLV, 4136u, 0, 0);
        }
        public static LongBool ListView_GetOrigin([HWND] uint hwndLV, ref TPoint ppt)
        {
            uint d;
            int e;
            int f;
            int b;
            object c;
            // The boxed copy in c is what SendGetStructMessage replaces; unboxing it afterwards is
            // the only way the caller's ppt sees the control's answer.
            d = (uint) hwndLV;
            e = 4137;
            f = 0;
            c = ppt;
            b = Messages.Unit.SendGetStructMessage(d, (uint) e, f, ref c, false);
            ppt = (TPoint) c;
            // The LongBool conversion used throughout: a nonzero reply gives -(1) = -1, and zero
            // gives 0, so true is carried as all bits set.
            return (LongBool) ((-(b != 0 ? 1 : 0)));
        }
        public static LongBool ListView_Update([HWND] uint hwndLV, int i)
        {
            return (LongBool) ((-((Windows.Unit.SendMessage(hwndLV, 4138u, i, 0) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool ListView_SetItemState([HWND] uint hwndLV, int i, uint data, uint mask)
        {
            // Only stateMask and state are filled in; the item index travels in wParam, and the
            // mask limits which state bits the control changes.
            tagLVITEM b = default;
            b.stateMask = mask;
            b.state = data;
            return (LongBool) ((-((Messages.Unit.SendStructMessage(hwndLV, 4139u, i, b) != 0 ? true : false) ? 1 : 0)));
        }
        public static int ListView_GetItemState([HWND] uint hwndLV, int i, int mask)
        {
            return Windows.Unit.SendMessage(hwndLV, 4140u, i, mask);
        }
        public static uint ListView_GetCheckState([HWND] uint hwndLV, int i)
        {
            // The 61440 mask keeps only the bits above bit 12, which are shifted down and reduced
            // by one. For example, a reply of 8192 gives 2 - 1 = 1, and 4096 gives 0. A reply of 0
            // gives 0 - 1, which wraps to 4294967295 as a uint.
            return (uint) (((uint) (Windows.Unit.SendMessage(hwndLV, 4140u, i, 61440)) >> (int) 12) - 1u);
        }
        public static void ListView_SetCheckState([HWND] uint hwndLV, int i, bool Checked)
        {
            // c is always true, so the value written depends only on Checked.
            bool c = true;
            tagLVITEM b = default;
            b.stateMask = 61440u;
            // Mirrors ListView_GetCheckState: true gives (1 + 1) << 12 = 8192 and false gives 1 <<
            // 12 = 4096, and stateMask 61440 confines the change to those bits.
            b.state = ((uint) (Checked && c ? 1 : 0) + 1u) << 12;
            Messages.Unit.SendStructMessage(hwndLV, 4139u, i, b);
        }
        public static int ListView_GetItemText([HWND] uint hwndLV, int i, int iSubItem, ref string pszText, int cchTextMax)
        {
            int b;
            int c;
            int d;
            tagLVITEM e = default;
            e.iSubItem = iSubItem;
            e.cchTextMax = cchTextMax;
            // The buffer size is in bytes, so the character count is scaled by the platform
            // character size; for example, 256 characters at size 2 allocates 512 bytes.
            e.pszText = Marshal.AllocHGlobal(cchTextMax * Marshal.SystemDefaultCharSize);
            try
            {
                // The branches differ only in the message code, 4141 for one-byte characters and
                // 4211 otherwise, so that it matches the buffer just allocated.
                if (Marshal.SystemDefaultCharSize == 1)
                {
                    uint h;
                    int j;
                    int k;
                    object f;
                    h = (uint) hwndLV;
                    j = 4141;
                    k = i;
                    f = e;
                    c = Messages.Unit.SendGetStructMessage(h, (uint) j, k, ref f, true);
                    e = (tagLVITEM) f;
                    b = c;
                }
                else
                {
                    uint l;
                    int m;
                    int n;
                    object g;
                    l = (uint) hwndLV;
                    m = 4211;
                    n = i;
                    g = e;
                    d = Messages.Unit.SendGetStructMessage(l, (uint) m, n, ref g, true);
                    e = (tagLVITEM) g;
                    b = d;
                }
                // The string is copied out before the finally block frees the buffer; e.pszText is
                // read from the struct returned by the send.
                pszText = Marshal.PtrToStringAuto(e.pszText);
            }
            finally
            {
                // Runs even if the send or the copy throws, so the unmanaged buffer is always
                // released.
                Marshal.FreeHGlobal(e.pszText);
            }
            // The result is the raw reply to the send, not the length of the returned string.
            return b;
        }
        public static int ListView_GetItemTextA([HWND] uint hwndLV, int i, int iSubItem, ref string pszText, int cchTextMax)
        {
            int b;
            int c;
            tagLVITEMA d = default;
            d.iSubItem = iSubItem;
            d.cchTextMax = cchTextMax;
            // One byte per ANSI character, so cchTextMax bytes are allocated, and message 4141 is
            // always used whatever the platform character size.
            d.pszText = Marshal.AllocHGlobal(cchTextMax);
            try
            {
                uint f;
                int g;
                int h;
                object e;
                f = (uint) hwndLV;
                g = 4141;
                h = i;
                e = d;
                b = Messages.Unit.SendGetStructMessage(f, (uint) g, h, ref e, true);
                d = (tagLVITEMA) e;
                c = b;
                pszText = Marshal.PtrToStringAnsi(d.pszText);
            }
            finally
            {
                Marshal.FreeHGlobal(d.pszText);
            }
            return c;
        }
        public static int ListView_GetItemTextW([HWND] uint hwndLV, int i, int iSubItem, ref string pszText, int cchTextMax)
        {
            int b;
            int c;
            tagLVITEMW d = default;
            d.iSubItem = iSubItem;
            d.cchTextMax = cchTextMax;
            // Two bytes per UTF-16 character; message 4211 is always used, and the text is read
            // back with PtrToStringUni.
            d.pszText = Marshal.AllocHGlobal(cchTextMax * 2);
            try
            {
                uint f;
                int g;
                int h;
                object e;
                f = (uint) hwndLV;
                g = 4211;
                h = i;
                e = d;
                b = Messages.Unit.SendGetStructMessage(f, (uint) g, h, ref e, true);
                d = (tagLVITEMW) e;
                c = b;
                pszText = Marshal.PtrToStringUni(d.pszText);
            }
            finally
            {
                Marshal.FreeHGlobal(d.pszText);
            }
            return c;
        }
        /// <summary>
        /// The caller owns the text pointer and must keep it valid for the duration of the send.
        /// The message code is chosen by the platform character size, not by how the string was
        /// encoded. The W overload therefore relies on that encoding matching the platform.
        /// </summary>
        internal static LongBool ListView_SetItemTextDo([HWND] uint b, int c, int d, IntPtr e)
        {
            tagLVITEM f = default;
            f.iSubItem = d;
            f.pszText = e;
            // 4142 is used for one-byte platforms and 4212 otherwise.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                return (LongBool) ((-((Messages.Unit.SendStructMessage(b, 4142u, c, f) != 0 ? true : false) ? 1 : 0)));
            }
            return (LongBool) ((-((Messages.Unit.SendStructMessage(b, 4212u, c, f) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool ListView_SetItemText([HWND] uint hwndLV, int i, int iSubItem, string pszText)
        {
            // StringToHGlobalAuto encodes with the platform character size, which is the same test
            // ListView_SetItemTextDo uses to pick its message, so encoding and message agree.
            IntPtr c = Marshal.StringToHGlobalAuto(pszText);
            try
            {
                return Unit.ListView_SetItemTextDo(hwndLV, i, iSubItem, c);
            }
            finally
            {
                // Freed only after ListView_SetItemTextDo returns, which keeps the pointer valid
                // for the whole send.
                Marshal.FreeHGlobal(c);
            }
        }
        /// <summary>
        /// Passes the caller's pointer straight through without allocating or freeing anything, so
        /// the caller keeps ownership of that memory.
        /// </summary>
        public static LongBool ListView_SetItemText([HWND] uint hwndLV, int i, int iSubItem, IntPtr pszText)
        {
            return Unit.ListView_SetItemTextDo(hwndLV, i, iSubItem, pszText);
        }
        /// <summary>
        /// Builds a tagLVITEMA itself instead of calling ListView_SetItemTextDo, so message 4142 is
        /// sent with ANSI text on every platform.
        /// </summary>
        public static LongBool ListView_SetItemTextA([HWND] uint hwndLV, int i, int iSubItem, string pszText)
        {
            IntPtr c = Marshal.StringToHGlobalAnsi(pszText);
            try
            {
                tagLVITEMA d = default;
                d.iSubItem = iSubItem;
                d.pszText = c;
                return (LongBool) ((-((Messages.Unit.SendStructMessage(hwndLV, 4142u, i, d) != 0 ? true : false) ? 1 : 0)));
            }
            finally
            {
                Marshal.FreeHGlobal(c);
            }
        }
        public static LongBool ListView_SetItemTextW([HWND] uint hwndLV, int i, int iSubItem, string pszText)
        {
            IntPtr c = Marshal.StringToHGlobalUni(pszText);
            try
            {
                return Unit.ListView_SetItemTextDo(hwndLV, i, iSubItem, c);
            }
            finally
            {
                Marshal.FreeHGlobal(c);
            }
        }
        /// <summary>
        /// Sends the same message as ListView_SetItemCountEx, with 0 in lParam in place of flags.
        /// </summary>
        public static void ListView_SetItemCount([HWND] uint hwndLV, int cItems)
        {
            Windows.Unit.SendMessage(hwndLV, 4143u, cItems, 0);
        }
        public static void ListView_SetItemCountEx([HWND] uint hwndLV, int cItems, uint dwFlags)
        {
            Windows.Unit.SendMessage(hwndLV, 4143u, cItems, (int) dwFlags);
        }
        public static LongBool ListView_SortItems([HWND] uint hwndLV, PFNLVCOMPARE pfnCompare, int lPrm)
        {
            // lPrm goes in wParam and the delegate in lParam, the reverse of how most calls here
            // place their arguments.
            return (LongBool) ((-((SendCompareMessage(hwndLV, 4144u, lPrm, pfnCompare) != 0 ? true : false) ? 1 : 0)));
        }
        public static void ListView_SetItemPosition32([HWND] uint hwndLV, int i, int x, int y)
        {
            TPoint b;
            b.X = x;
            b.Y = y;
            // The position is sent as a TPoint structure rather than being packed into lParam.
            Messages.Unit.SendStructMessage(hwndLV, 4145u, i, b);
        }
        public static uint ListView_GetSelectedCount([HWND] uint hwndLV)
        {
            return (uint) (Windows.Unit.SendMessage(hwndLV, 4146u, 0, 0));
        }
        public static int ListView_GetItemSpacing([HWND] uint hwndLV, int fSmall)
        {
            return Windows.Unit.SendMessage(hwndLV, 4147u, fSmall, 0);
        }
        public static LongBool ListView_GetISearchString([HWND] uint hwndLV, ref string lpsz)
        {
            // Both branches pass a 1024-character limit and a false flag to SendGetTextMessage;
            // only the message code differs, 4148 or 4213, which the A and W variants below fix.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                return (LongBool) ((-((Messages.Unit.SendGetTextMessage(hwndLV, 4148u, 0, ref lpsz, 1024, false) != 0 ? true : false) ? 1 : 0)));
            }
            return (LongBool) ((-((Messages.Unit.SendGetTextMessage(hwndLV, 4213u, 0, ref lpsz, 1024, false) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool ListView_GetISearchStringA([HWND] uint hwndLV, ref string lpsz)
        {
            return (LongBool) ((-((Messages.Unit.SendGetTextMessage(hwndLV, 4148u, 0, ref lpsz, 1024, false) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool ListView_GetISearchStringW([HWND] uint hwndLV, ref string lpsz)
        {
            return (LongBool) ((-((Messages.Unit.SendGetTextMessage(hwndLV, 4213u, 0, ref lpsz, 1024, false) != 0 ? true : false) ? 1 : 0)));
        }
        public static uint ListView_SetIconSpacing([HWND] uint hwndLV, ushort cx, ushort cy)
        {
            // cx and cy are combined into a single lParam by MakeLong; wParam is 0.
            return (uint) (Windows.Unit.SendMessage(hwndLV, 4149u, 0, Windows.Unit.MakeLong((ushort) cx, (ushort) cy)));
        }
        public static LongBool ListView_SetExtendedListViewStyle([HWND] uint hwndLV, uint dw)
        {
            return (LongBool) ((-((Windows.Unit.SendMessage(hwndLV, 4150u, 0, (int) dw) != 0 ? true : false) ? 1 : 0)));
        }
        public static uint ListView_GetExtendedListViewStyle([HWND] uint hwndLV)
        {
            return (uint) (Windows.Unit.SendMessage(hwndLV, 4151u, 0, 0));
        }
        public static LongBool ListView_GetSubItemRect([HWND] uint hwndLV, int iItem, int iSubItem, uint code, ref TRect prc)
        {
            uint d;
            int e;
            int f;
            int b;
            object c;
            // The rectangle is also the input: Top carries the subitem index and Left carries code
            // before the send, and the send then overwrites the rectangle with the result.
            prc.Top = iSubItem;
            prc.Left = (int) code;
            d = (uint) hwndLV;
            e = 4152;
            f = iItem;
            c = prc;
            b = Messages.Unit.SendGetStructMessage(d, (uint) e, f, ref c, true);
            prc = (TRect) c;
            return (LongBool) ((-(b != 0 ? 1 : 0)));
        }
        public static int ListView_SubItemHitTest([HWND] uint hwndLV, ref tagLVHITTESTINFO plvhti)
        {
            uint d;
            int e;
            int f;
            int b;
            object c;
            d = (uint) hwndLV;
            e = 4153;
            f = 0;
            c = plvhti;
            // The hit-test struct goes in with the caller's values and comes back filled in; the
            // raw reply is returned unchanged.
            b = Messages.Unit.SendGetStructMessage(d, (uint) e, f, ref c, true);
            plvhti = (tagLVHITTESTINFO) c;
            return b;
        }
        public static LongBool ListView_SetColumnOrderArray([HWND] uint hwndLV, int iCount, int[] pi)
        {
            // iCount goes in wParam and the array is handed to SendArrayMessage for marshalling.
            return (LongBool) ((-((Unit.SendArrayMessage(hwndLV, 4154u, iCount, (Array) pi) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool ListView_GetColumnOrderArray([HWND] uint hwndLV, int iCount, ref int[] pi)
        {
            int b = 0;
            // SendGetArrayMessage returns the filled array and reports the send result through b.
            // The 'as int[]' cast leaves pi null if the returned object is not an int array.
            pi = (object) Unit.SendGetArrayMessage(hwndLV, 4155u, iCount, (Array) pi, ref b, false) as int[];
            return (LongBool) ((-(b != 0 ? 1 : 0)));
        }
        public static int ListView_SetHotItem([HWND] uint hwndLV, int i)
        {
            return Windows.Unit.SendMessage(hwndLV, 4156u, i, 0);
        }
        public static int ListView_GetHotItem([HWND] uint hwndLV)
        {
            return Windows.Unit.SendMessage(hwndLV, 4157u, 0, 0);
        }
        [return: HICON]
        public static uint ListView_SetHotCursor([HWND] uint hwndLV, [HICON] uint hcur)
        {
            return (uint) (Windows.Unit.SendMessage(hwndLV, 4158u, 0, (int) hcur));
        }
        [return: HICON]
        public static uint ListView_GetHotCursor([HWND] uint hwndLV)
        {
            return (uint) (Windows.Unit.SendMessage(hwndLV, 4159u, 0, 0));
        }
        public static uint ListView_ApproximateViewRect([HWND] uint hwndLV, ushort iWidth, ushort iHeight, int iCount)
        {
            // The width and height are packed into lParam by MakeLParam, and the item count goes
            // in wParam.
            return (uint) (Windows.Unit.SendMessage(hwndLV, 4160u, iCount, Windows.Unit.MakeLParam((ushort) iWidth, (ushort) iHeight)));
        }
        /// <summary>
        /// Because of params, callers can list the rectangles directly; nWorkAreas is sent
        /// separately in wParam and is not derived from the array length.
        /// </summary>
        public static LongBool ListView_SetWorkAreas([HWND] uint hwndLV, int nWorkAreas, params TRect[] prc)
        {
            return (LongBool) ((-((Unit.SendArrayMessage(hwndLV, 4161u, nWorkAreas, (Array) prc) != 0 ? true : false) ? 1 : 0)));
        }
        public static int ListView_GetSelectionMark([HWND] uint hwnd)
        {
            return Windows.Unit.SendMessage(hwnd, 4162u, 0, 0);
        }
        public static int ListView_SetSelectionMark([HWND] uint hwnd, int i)
        {
            // Unlike ListView_SetHotItem, the index goes in lParam while wParam stays 0.
            return Windows.Unit.SendMessage(hwnd, 4163u, 0, i);
        }
        public static LongBool ListView_GetWorkAreas([HWND] uint hwnd, int nWorkAreas, ref TRect[] prc)
        {
            int b = 0;
            // Same pattern as ListView_GetColumnOrderArray; prc becomes null if the returned
            // object is not a TRect array.
            prc = (object) Unit.SendGetArrayMessage(hwnd, 4166u, nWorkAreas, (Array) prc, ref b, false) as TRect[];
            return (LongBool) ((-(b != 0 ? 1 : 0)));
        }
        public static uint ListView_SetHoverTime([HWND] uint hwndLV, uint dwHoverTimeMs)
        {
            return (uint) (Windows.Unit.SendMessage(hwndLV, 4167u, 0, (int) dwHoverTimeMs));
        }
        public static int ListView_GetHoverTime([HWND] uint hwndLV)
        {
            return Windows.Unit.SendMessage(hwndLV, 4168u, 0, 0);
        }
        public static int ListView_GetNumberOfWorkAreas([HWND] uint hwnd, ref int pnWorkAreas)
        {
            uint d;
            int e;
            int f;
            int b;
            object c;
            d = (uint) hwnd;
            e = 4169;
            f = 0;
            // The int is boxed so that SendGetStructMessage can return the count through it; the
            // reply itself is returned separately.
            c = pnWorkAreas;
            b = Messages.Unit.SendGetStructMessage(d, (uint) e, f, ref c, false);
            pnWorkAreas = (int) c;
            return b;
        }
        [return: HWND]
        public static uint ListView_SetToolTips([HWND] uint hwndLV, [HWND] uint hwndNewHwnd)
        {
            // The new tooltip window handle goes in wParam; the reply is returned as a window
            // handle.
            return (uint) (Windows.Unit.SendMessage(hwndLV, 4170u, (int) hwndNewHwnd, 0));
        }
        [return: HWND]
        public static uint ListView_GetToolTips([HWND] uint hwndLV)
        {
            return (uint) (Windows.Unit.SendMessage(hwndLV, 4174u, 0, 0));
        }
        public static LongBool ListView_SetBkImage([HWND] uint hwnd, [In] tagLVBKIMAGE plvbki)
        {
            // The structure is only sent and nothing is copied back, unlike ListView_GetBkImage.
            return (LongBool) ((-((Messages.Unit.SendStructMessage(hwnd, 4234u, 0, plvbki) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool ListView_GetBkImage([HWND] uint hwnd, ref tagLVBKIMAGE plvbki)
        {
            uint d;
            int e;
            int f;
            int b;
            object c;
            d = (uint) hwnd;
            e = 4235;
            f = 0;
            c = plvbki;
            b = Messages.Unit.SendGetStructMessage(d, (uint) e, f, ref c, false);
            plvbki = (tagLVBKIMAGE) c;
            return (LongBool) ((-(b != 0 ? 1 : 0)));
        }
        public static IntPtr TreeView_InsertItem([HWND] uint hwnd, [In] tagTVINSERTSTRUCT lpis)
        {
            // The new item's handle is the send reply cast to IntPtr; the message is 4352 for
            // one-byte characters and 4402 otherwise.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                return (IntPtr) (Messages.Unit.SendStructMessage(hwnd, 4352u, 0, lpis));
            }
            return (IntPtr) (Messages.Unit.SendStructMessage(hwnd, 4402u, 0, lpis));
        }
        public static LongBool TreeView_DeleteItem([HWND] uint hwnd, IntPtr hitem)
        {
            // The explicit IntPtr-to-int conversion throws OverflowException when the handle value
            // does not fit in 32 bits; every tree-view call here that passes hitem this way shares
            // that rule.
            return (LongBool) ((-((Windows.Unit.SendMessage(hwnd, 4353u, 0, (int) (IntPtr) hitem) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool TreeView_DeleteAllItems([HWND] uint hwnd)
        {
            // Sends the same message as TreeView_DeleteItem, with the fixed value -65536 in place
            // of an item handle.
            return (LongBool) ((-((Windows.Unit.SendMessage(hwnd, 4353u, 0, -65536) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool TreeView_Expand([HWND] uint hwnd, IntPtr hitem, int code)
        {
            return (LongBool) ((-((Windows.Unit.SendMessage(hwnd, 4354u, code, (int) (IntPtr) hitem) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool TreeView_GetItemRect([HWND] uint hwnd, IntPtr hitem, ref TRect prc, LongBool code)
        {
            uint d;
            int e;
            LongBool f;
            int b;
            // The item handle goes in through the rectangle's Left field and code through wParam;
            // after the send, prc holds the rectangle the control returned.
            prc.Left = (int) (IntPtr) hitem;
            d = (uint) hwnd;
            e = 4356;
            f = code;
            object c;
            c = prc;
            b = Messages.Unit.SendGetStructMessage(d, (uint) e, (int) f, ref c, true);
            prc = (TRect) c;
            return (LongBool) ((-(b != 0 ? 1 : 0)));
        }
        public static uint TreeView_GetCount([HWND] uint hwnd)
        {
            return (uint) (Windows.Unit.SendMessage(hwnd, 4357u, 0, 0));
        }
        public static uint TreeView_GetIndent([HWND] uint hwnd)
        {
            return (uint) (Windows.Unit.SendMessage(hwnd, 4358u, 0, 0));
        }
        public static LongBool TreeView_SetIndent([HWND] uint hwnd, int indent)
        {
            return (LongBool) ((-((Windows.Unit.SendMessage(hwnd, 4359u, indent, 0) != 0 ? true : false) ? 1 : 0)));
        }
        public static int TreeView_GetImageList([HWND] uint hwnd, int iImage)
        {
            return Windows.Unit.SendMessage(hwnd, 4360u, iImage, 0);
        }
        public static int TreeView_SetImageList([HWND] uint hwnd, int himl, int iImage)
        {
            // The argument order differs from the parameter order: iImage goes in wParam and himl
            // in lParam.
            return Windows.Unit.SendMessage(hwnd, 4361u, iImage, himl);
        }
        public static IntPtr TreeView_GetNextItem([HWND] uint hwnd, IntPtr hitem, int code)
        {
            // Every navigation helper below funnels into this method with a fixed code, and the
            // ones that take no item pass IntPtr.Zero.
            return (IntPtr) (Windows.Unit.SendMessage(hwnd, 4362u, code, (int) (IntPtr) hitem));
        }
        public static IntPtr TreeView_GetChild([HWND] uint hwnd, IntPtr hitem)
        {
            return Unit.TreeView_GetNextItem(hwnd, hitem, 4);
        }
        public static IntPtr TreeView_GetNextSibling([HWND] uint hwnd, IntPtr hitem)
        {
            return Unit.TreeView_GetNextItem(hwnd, hitem, 1);
        }
        public static IntPtr TreeView_GetPrevSibling([HWND] uint hwnd, IntPtr hitem)
        {
            return Unit.TreeView_GetNextItem(hwnd, hitem, 2);
        }
        public static IntPtr TreeView_GetParent([HWND] uint hwnd, IntPtr hitem)
        {
            return Unit.TreeView_GetNextItem(hwnd, hitem, 3);
        }
        public static IntPtr TreeView_GetFirstVisible([HWND] uint hwnd)
        {
            return Unit.TreeView_GetNextItem(hwnd, IntPtr.Zero, 5);
        }
        public static IntPtr TreeView_GetNextVisible([HWND] uint hwnd, IntPtr hitem)
        {
            return Unit.TreeView_GetNextItem(hwnd, hitem, 6);
        }
        public static IntPtr TreeView_GetPrevVisible([HWND] uint hwnd, IntPtr hitem)
        {
            return Unit.TreeView_GetNextItem(hwnd, hitem, 7);
        }
        public static IntPtr TreeView_GetSelection([HWND] uint hwnd)
        {
            return Unit.TreeView_GetNextItem(hwnd, IntPtr.Zero, 9);
        }
        public static IntPtr TreeView_GetDropHilite([HWND] uint hwnd)
        {
            return Unit.TreeView_GetNextItem(hwnd, IntPtr.Zero, 8);
        }
        public static IntPtr TreeView_GetRoot([HWND] uint hwnd)
        {
            return Unit.TreeView_GetNextItem(hwnd, IntPtr.Zero, 0);
        }
        public static IntPtr TreeView_GetLastVisible([HWND] uint hwnd)
        {
            return Unit.TreeView_GetNextItem(hwnd, IntPtr.Zero, 10);
        }
        public static IntPtr TreeView_Select([HWND] uint hwnd, IntPtr hitem, int code)
        {
            // TreeView_SelectItem, TreeView_SelectDropTarget and TreeView_SelectSetFirstVisible
            // pass codes 9, 8 and 5, the same codes that TreeView_GetSelection,
            // TreeView_GetDropHilite and TreeView_GetFirstVisible pass to TreeView_GetNextItem.
            return (IntPtr) (Windows.Unit.SendMessage(hwnd, 4363u, code, (int) (IntPtr) hitem));
        }
        public static IntPtr TreeView_SelectItem([HWND] uint hwnd, IntPtr hitem)
        {
            return Unit.TreeView_Select(hwnd, hitem, 9);
        }
        public static IntPtr TreeView_SelectDropTarget([HWND] uint hwnd, IntPtr hitem)
        {
            return Unit.TreeView_Select(hwnd, hitem, 8);
        }
        public static IntPtr TreeView_SelectSetFirstVisible([HWND] uint hwnd, IntPtr hitem)
        {
            return Unit.TreeView_Select(hwnd, hitem, 5);
        }
        public static LongBool TreeView_GetItem([HWND] uint hwnd, ref tagTVITEM pitem)
        {
            int b;
            int c;
            // The two branches differ only in the message code, 4364 or 4414, which the A and W
            // variants fix; in both, the result is written back into pitem before the return.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                uint f;
                int g;
                int h;
                object d;
                f = (uint) hwnd;
                g = 4364;
                h = 0;
                d = pitem;
                b = Messages.Unit.SendGetStructMessage(f, (uint) g, h, ref d, true);
                pitem = (tagTVITEM) d;
                return (LongBool) ((-(b != 0 ? 1 : 0)));
            }
            else
            {
                uint i;
                int j;
                int k;
                object e;
                i = (uint) hwnd;
                j = 4414;
                k = 0;
                e = pitem;
                c = Messages.Unit.SendGetStructMessage(i, (uint) j, k, ref e, true);
                pitem = (tagTVITEM) e;
                return (LongBool) ((-(c != 0 ? 1 : 0)));
            }
        }
        public static LongBool TreeView_GetItemA([HWND] uint hwnd, ref tagTVITEMA pitem)
        {
            uint d;
            int e;
            int f;
            int b;
            object c;
            d = (uint) hwnd;
            e = 4364;
            f = 0;
            c = pitem;
            b = Messages.Unit.SendGetStructMessage(d, (uint) e, f, ref c, true);
            pitem = (tagTVITEMA) c;
            return (LongBool) ((-(b != 0 ? 1 : 0)));
        }
        public static LongBool TreeView_GetItemW([HWND] uint hwnd, ref tagTVITEMW pitem)
        {
            uint d;
            int e;
            int f;
            int b;
            object c;
            d = (uint) hwnd;
            e = 4414;
            f = 0;
            c = pitem;
            b = Messages.Unit.SendGetStructMessage(d, (uint) e, f, ref c, true);
            pitem = (tagTVITEMW) c;
            return (LongBool) ((-(b != 0 ? 1 : 0)));
        }
        public static LongBool TreeView_SetItem([HWND] uint hwnd, [In] tagTVITEM pitem)
        {
            // Picks 4365 or 4415 by character size; the struct is sent but not copied back.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                return (LongBool) ((-((Messages.Unit.SendStructMessage(hwnd, 4365u, 0, pitem) != 0 ? true : false) ? 1 : 0)));
            }
            return (LongBool) ((-((Messages.Unit.SendStructMessage(hwnd, 4415u, 0, pitem) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool TreeView_SetItemA([HWND] uint hwnd, [In] tagTVITEMA pitem)
        {
            return (LongBool) ((-((Messages.Unit.SendStructMessage(hwnd, 4365u, 0, pitem) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool TreeView_SetItemW([HWND] uint hwnd, [In] tagTVITEMW pitem)
        {
            return (LongBool) ((-((Messages.Unit.SendStructMessage(hwnd, 4415u, 0, pitem) != 0 ? true : false) ? 1 : 0)));
        }
        [return: HWND]
        public static uint TreeView_EditLabel([HWND] uint hwnd, IntPtr hitem)
        {
            // Uses 4366 or 4417 by character size; the reply is returned as a window handle.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                return (uint) (Windows.Unit.SendMessage(hwnd, 4366u, 0, (int) (IntPtr) hitem));
            }
            return (uint) (Windows.Unit.SendMessage(hwnd, 4417u, 0, (int) (IntPtr) hitem));
        }
        [return: HWND]
        public static uint TreeView_EditLabelA([HWND] uint hwnd, IntPtr hitem)
        {
            return (uint) (Windows.Unit.SendMessage(hwnd, 4366u, 0, (int) (IntPtr) hitem));
        }
        [return: HWND]
        public static uint TreeView_EditLabelW([HWND] uint hwnd, IntPtr hitem)
        {
            return (uint) (Windows.Unit.SendMessage(hwnd, 4417u, 0, (int) (IntPtr) hitem));
        }
        [return: HWND]
        public static uint TreeView_GetEditControl([HWND] uint hwnd)
        {
            return (uint) (Windows.Unit.SendMessage(hwnd, 4367u, 0, 0));
        }
        public static uint TreeView_GetVisibleCount([HWND] uint hwnd)
        {
            return (uint) (Windows.Unit.SendMessage(hwnd, 4368u, 0, 0));
        }
        public static IntPtr TreeView_HitTest([HWND] uint hwnd, ref tagTVHITTESTINFO lpht)
        {
            uint d;
            int e;
            int f;
            int b;
            object c;
            d = (uint) hwnd;
            e = 4369;
            f = 0;
            c = lpht;
            b = Messages.Unit.SendGetStructMessage(d, (uint) e, f, ref c, true);
            lpht = (tagTVHITTESTINFO) c;
            // The reply is treated as the item handle under the point, while lpht receives the
            // filled hit-test data.
            return (IntPtr) b;
        }
        public static int TreeView_CreateDragImage([HWND] uint hwnd, IntPtr hitem)
        {
            return Windows.Unit.SendMessage(hwnd, 4370u, 0, (int) (IntPtr) hitem);
        }
        public static LongBool TreeView_SortChildren([HWND] uint hwnd, IntPtr hitem, int recurse)
        {
            // recurse goes in wParam and the item handle in lParam.
            return (LongBool) ((-((Windows.Unit.SendMessage(hwnd, 4371u, recurse, (int) (IntPtr) hitem) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool TreeView_EnsureVisible([HWND] uint hwnd, IntPtr hitem)
        {
            return (LongBool) ((-((Windows.Unit.SendMessage(hwnd, 4372u, 0, (int) (IntPtr) hitem) != 0 ? true : false) ? 1 : 0)));
        }
        public static LongBool TreeView_SortChildrenCB([HWND] uint hwnd, [In] tagTVSORTCB psort, int recurse)
        {
            // The sort structure is sent as lParam with recurse in wParam; nothing is read back
            // apart from the reply.
            return (LongBool) ((-((Messages.Unit.SendStructMessage(hwnd, 4373u, recurse, psort) != 0 ? true : false) ? 1 : 0)));
        }
    }
}
