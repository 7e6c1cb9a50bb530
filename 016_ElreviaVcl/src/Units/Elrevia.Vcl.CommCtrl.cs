/*
 * Managed wrappers over the Win32 common-controls API. The file has direct comctl32 and user32
 * imports for image lists, drag images, image-list streams and task dialogs. It also has helper
 * methods that rebuild the SDK message macros for header, list-view, tree-view, tab,
 * month-calendar, date-time-picker and button controls. Most helpers turn their arguments into one
 * SendMessage call, choosing the ANSI or wide form of a message from Marshal.SystemDefaultCharSize
 * where both forms exist. Structures go through Messages.SendStructMessage, or through
 * SendGetStructMessage with a boxed copy that is unboxed back into the caller's ref argument.
 * Arrays go through SendArrayMessage and SendGetArrayMessage, which hold the data in an unmanaged
 * buffer only for the length of one synchronous send.
 */
namespace Elrevia.Vcl.Units
{
        using System;

        using System.Security;

        using Elrevia.Delphi;

        using System.Drawing;

        using System.Runtime.InteropServices;

        using Elrevia.Vcl;

    
    internal sealed partial class CommCtrl
    {

        /// <summary>
        /// Static native handle shared by every caller in the application domain; it holds
        /// IntPtr.Zero until some code assigns it.
        /// </summary>
        internal static System.IntPtr ComCtl32DLL;

        /// <summary>
        /// Static flag shared by every caller of this class; it reads false until some code sets
        /// it.
        /// </summary>
        internal static bool TaskDialogIndirectPresent;

        /// <summary>
        /// Imports InitCommonControls from comctl32. SuppressUnmanagedCodeSecurity skips the
        /// runtime's unmanaged-code permission stack walk on each call. SetLastError=true makes the
        /// runtime save the thread's last Win32 error right after the call, so
        /// Marshal.GetLastWin32Error can read it. The imports below use the same pair of settings.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="InitCommonControls", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern void  InitCommonControls();
        /// <summary>
        /// Raw import of InitCommonControlsEx. The structure is passed by reference so the native
        /// side receives its address. Callers normally go through the InitCommonControlsEx wrapper
        /// below, which turns any exception from this call into a false result.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="InitCommonControlsEx", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool _InitCommonControlsEx(ref tagINITCOMMONCONTROLSEX ICC);
        /// <summary>
        /// Creates an image list whose images are CX by CY pixels. Initial is the starting number
        /// of slots and Grow is how many slots are added each time the list fills. Returns a native
        /// handle, or zero on failure, and the caller must later release it with ImageList_Destroy.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_Create", CharSet=CharSet.Ansi, SetLastError=true)]
        [return: THandle]
    internal static extern IntPtr  ImageList_Create(int CX, int CY, uint Flags, int Initial, int Grow);
        /// <summary>
        /// Frees the image list. The handle must not be used afterwards, including by any control
        /// it was assigned to.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_Destroy", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_Destroy([THandle()] IntPtr ImageList);
        /// <summary>
        /// Returns how many images the list currently holds.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_GetImageCount", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern int  ImageList_GetImageCount([THandle()] IntPtr ImageList);
        /// <summary>
        /// Resizes the list to exactly uNewCount images; a smaller count drops images from the end.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_SetImageCount", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern int  ImageList_SetImageCount([THandle()] IntPtr himl, uint uNewCount);
        /// <summary>
        /// Adds the bitmap Image with Mask as its mask bitmap (zero for none). Returns the index of
        /// the first new image, or -1. A bitmap wider than one image adds several images, one per
        /// image-width slice.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_Add", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern int  ImageList_Add([THandle()] IntPtr ImageList, [THandle()] IntPtr Image, [THandle()] IntPtr Mask);
        /// <summary>
        /// Replaces the image at Index with the icon. Index -1 appends the icon instead, which is
        /// how ImageList_AddIcon below is built. Returns the image's index, or -1 on failure.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_ReplaceIcon", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern int  ImageList_ReplaceIcon([THandle()] IntPtr ImageList, int Index, [THandle()] IntPtr Icon);
        /// <summary>
        /// Sets the background colour used when drawing images and returns the previous one;
        /// colours travel as Win32 COLORREF values in a uint.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_SetBkColor", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern uint  ImageList_SetBkColor([THandle()] IntPtr ImageList, uint ClrBk);
        /// <summary>
        /// Returns the current background colour as a COLORREF value.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_GetBkColor", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern uint  ImageList_GetBkColor([THandle()] IntPtr ImageList);
        /// <summary>
        /// Marks image Image as overlay number Overlay, so drawing calls can later select it with a
        /// mask built by IndexToOverlayMask.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_SetOverlayImage", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_SetOverlayImage([THandle()] IntPtr ImageList, int Image, int Overlay);
        /// <summary>
        /// Draws image Index onto the device context Dest at X,Y. Style carries ILD_* flags, and an
        /// overlay mask from IndexToOverlayMask can be or'ed into it.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_Draw", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_Draw([THandle()] IntPtr ImageList, int Index, [THandle()] IntPtr Dest, int X, int Y, uint Style);
        /// <summary>
        /// Replaces image Index with the bitmap Image and its mask bitmap Mask.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_Replace", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_Replace([THandle()] IntPtr ImageList, int Index, [THandle()] IntPtr Image, [THandle()] IntPtr Mask);
        /// <summary>
        /// Works like ImageList_Draw, but also takes a drawing size (DX, DY, where zero means the
        /// full image) and explicit background and foreground colours.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_DrawEx", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_DrawEx([THandle()] IntPtr ImageList, int Index, [THandle()] IntPtr Dest, int X, int Y, int DX, int DY, uint Bk, uint Fg, uint Style);
        /// <summary>
        /// Removes image Index; an Index of -1 removes every image in the list.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_Remove", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_Remove([THandle()] IntPtr ImageList, int Index);
        /// <summary>
        /// Creates a new icon from image Index. The caller owns the returned icon handle and must
        /// destroy it.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_GetIcon", CharSet=CharSet.Ansi, SetLastError=true)]
        [return: THandle]
    internal static extern IntPtr  ImageList_GetIcon([THandle()] IntPtr ImageList, int Index, uint Flags);
        /// <summary>
        /// Loads an image list from the resource named Bmp in module Instance. CharSet.Auto with no
        /// A or W suffix on the entry point lets the runtime bind the W export on Unicode systems,
        /// and LPTStr marshals Bmp in the matching character set.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_LoadImage", CharSet=CharSet.Auto, SetLastError=true)]
        [return: THandle]
    internal static extern IntPtr  ImageList_LoadImage([THandle()] IntPtr Instance, [MarshalAs(UnmanagedType.LPTStr)] string Bmp, int CX, int Grow, uint Mask, uint pType, uint Flags);
        /// <summary>
        /// Same entry point, with the resource given as a numeric identifier instead of a name. The
        /// uint travels where the native function expects a string pointer, which is the usual
        /// Win32 way of passing an integer resource identifier.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_LoadImage", CharSet=CharSet.Auto, SetLastError=true)]
        [return: THandle]
    internal static extern IntPtr  ImageList_LoadImage([THandle()] IntPtr Instance, uint BmpID, int CX, int Grow, uint Mask, uint pType, uint Flags);
        /// <summary>
        /// Copies or swaps image Src of himlSrc to index iDst of himlDst; uFlags chooses between
        /// copy and swap.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_Copy", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern int  ImageList_Copy([THandle()] IntPtr himlDst, int iDst, [THandle()] IntPtr himlSrc, int Src, uint uFlags);
        /// <summary>
        /// Starts a drag with image Track as the drag image. The hot spot is offset XHotSpot,
        /// YHotSpot from the image's top-left corner. Each call must be paired with
        /// ImageList_EndDrag.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_BeginDrag", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_BeginDrag([THandle()] IntPtr ImageList, int Track, int XHotSpot, int YHotSpot);
        /// <summary>
        /// Ends the drag begun by ImageList_BeginDrag and releases the temporary drag image.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_EndDrag", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_EndDrag();
        /// <summary>
        /// Shows the drag image in window LockWnd at X,Y, relative to the window's top-left corner,
        /// and locks that window against updates while the drag lasts.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_DragEnter", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_DragEnter([THandle()] IntPtr LockWnd, int X, int Y);
        /// <summary>
        /// Hides the drag image and unlocks the window locked by ImageList_DragEnter.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_DragLeave", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_DragLeave([THandle()] IntPtr LockWnd);
        /// <summary>
        /// Moves the drag image. X and Y are relative to the window given to ImageList_DragEnter.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_DragMove", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_DragMove(int X, int Y);
        /// <summary>
        /// Shows or hides the drag image without locking any window.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_DragShowNolock", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_DragShowNolock(LongBool Show);
        /// <summary>
        /// Returns the temporary image list that holds the drag image. Point is a raw pointer that
        /// may be IntPtr.Zero, and HotSpot receives the hot spot offset.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_GetDragImage", CharSet=CharSet.Ansi, SetLastError=true)]
        [return: THandle]
    internal static extern IntPtr  ImageList_GetDragImage(IntPtr Point, out TPoint HotSpot);
        /// <summary>
        /// Builds a new image list from the data in a COM stream. The caller owns the returned
        /// handle.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_Read", CharSet=CharSet.Ansi, SetLastError=true)]
        [return: THandle]
    internal static extern IntPtr  ImageList_Read(IStream Stream);
        /// <summary>
        /// Writes the image list's images and settings to a COM stream; ImageList_Read can rebuild
        /// the list from it.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_Write", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_Write([THandle()] IntPtr ImageList, IStream Stream);
        /// <summary>
        /// Returns the image size through the two out parameters.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_GetIconSize", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_GetIconSize([THandle()] IntPtr ImageList, out int CX, out int CY);
        /// <summary>
        /// Changes the image size. Win32 removes every image in the list when this is called, so
        /// images must be added again afterwards.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_SetIconSize", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_SetIconSize([THandle()] IntPtr ImageList, int CX, int CY);
        /// <summary>
        /// Fills _IMAGEINFO with the bitmaps and the rectangle that hold image Index.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="ImageList_GetImageInfo", CharSet=CharSet.Ansi, SetLastError=true)]
    internal static extern LongBool  ImageList_GetImageInfo([THandle()] IntPtr ImageList, int Index, out _IMAGEINFO ImageInfo);
        /// <summary>
        /// Second binding of user32 SendMessage in which lParam is a PFNLVCOMPARE delegate. The
        /// marshaler passes a native function pointer to the delegate, and it keeps the delegate
        /// alive for the length of the synchronous call. ListView_SortItems sends LVM_SORTITEMS
        /// through this binding.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("user32.dll", EntryPoint="SendMessage", CharSet=CharSet.Auto, SetLastError=true)]
        [return: THandle]
    internal static extern IntPtr  SendLVSortMessage([THandle()] IntPtr hWnd, uint Msg, [THandle()] IntPtr wParam, PFNLVCOMPARE lParam);
        /// <summary>
        /// Raw TaskDialogIndirect import that returns an HRESULT. The configuration is input only.
        /// The three ref arguments receive the id of the chosen button, the id of the chosen radio
        /// button and the state of the verification check box.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", EntryPoint="TaskDialogIndirect", CharSet=CharSet.Ansi, SetLastError=true)]
        [return: HRESULT]
    internal static extern int  _TaskDialogIndirect([In] ref TASKDIALOGCONFIG pTaskConfig, ref int pnButton, ref int pnRadioButton, ref LongBool pfVerificationFlagChecked);
 

        //-----------------------------------------------------------------------------------------
        // InitCommonControlsEx
        //
        // Description:
        //   Fail safe version of comctl32.dll::InitCommonControlsEx.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool InitCommonControlsEx(ref tagINITCOMMONCONTROLSEX ICC)
        {
            // Assigned on both the success path and the catch path, so the return below always has
            // a value.
            LongBool Result;
            // Any exception from the native call, for example the runtime failing to load comctl32
            // or to find the entry point, lands in the catch and becomes a false result instead of
            // reaching the caller.
            try
            {
                Result = _InitCommonControlsEx(ref ICC);
            }
            catch (System.Exception ex)
            {
                // Objects thrown by other languages that do not derive from Exception arrive
                // wrapped in RuntimeWrappedException. The wrapped object is unpacked so the value
                // recorded below is the object that was actually thrown.
                object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                {
                    // The exception is published as the current exception only while the handler
                    // body runs, and it is cleared again before leaving. Code called in between
                    // can see it, and it is not left behind afterwards.
                    Elrevia.Delphi.Units.System.CurrentException = E;

                    // LongBool zero means false: initialisation is reported as failed.
                    Result = (LongBool)0;

                    Elrevia.Delphi.Units.System.CurrentException = null;
                }

            }

            return Result;
        }




        //-----------------------------------------------------------------------------------------
        // SendArrayMessage
        //
        // Description:
        //   Dispatches item array messages.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr SendArrayMessage([THandle()] IntPtr Handle, uint Msg, [THandle()] IntPtr WParam, System.Array LParam)
        {
            IntPtr Result = default(IntPtr);

            IntPtr ptr;
            // Copies the array's elements into a newly allocated unmanaged buffer, whose pointer
            // becomes lParam. The IntPtr.Zero second argument is passed through as given.
            ptr = WinUtils.ArrayToNativeBuf(LParam, System.IntPtr.Zero);
            // The buffer is released in finally, so it is freed even if the send throws. The
            // control therefore must not keep the pointer after the message returns.
            try
            {
                // SendMessage is synchronous, so the control has finished reading the buffer by
                // the time this call returns.
                Result = (IntPtr)Windows.SendMessage(Handle, Msg, WParam, ptr);
            }
            finally
            {
                // Because the buffer is released with FreeHGlobal, the pointer from
                // ArrayToNativeBuf is treated as AllocHGlobal memory.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // SendGetArrayMessage
        //
        // Description:
        //   Dispatches item array messages.
        //
        //-----------------------------------------------------------------------------------------
        internal static System.Array SendGetArrayMessage([THandle()] IntPtr Handle, uint Msg, [THandle()] IntPtr WParam, System.Array LParam, ref int MsgResult, [System.Runtime.InteropServices.DefaultParameterValue(false)]bool InitFromLParam)
        {
            System.Array Result = default(System.Array);

            // Starts as IntPtr.Zero, so the finally block always has a defined value to free.
            IntPtr ptr = default(IntPtr);

            // The send's return value goes out through MsgResult. The method's result is the array
            // that NativeBufToArray builds from the buffer and LParam after the send. Callers cast
            // it back with as, which gives null if the runtime type differs.
            try
            {
                //Initialize native buf

                if (InitFromLParam)
                {
                    // With InitFromLParam set, the buffer starts as a copy of the array, so the
                    // control sees its contents as input.
                    ptr = WinUtils.ArrayToNativeBuf(LParam, System.IntPtr.Zero);
                }
                else
                {
                    // Output-only mode: the buffer is left uninitialised and its size comes from
                    // the array, not from WParam; an int[4] gives 4 × 4 = 16 bytes. The element
                    // type must work with Marshal.SizeOf, and LParam must not be null because its
                    // Length is read.
                    ptr = Marshal.AllocHGlobal(LParam.Length * Marshal.SizeOf(LParam.GetType().GetElementType()));
                }

                //Send Message

                MsgResult = (int)(IntPtr)Windows.SendMessage(Handle, Msg, WParam, ptr);

                //Put result back into array

                Result = WinUtils.NativeBufToArray(ptr, LParam);
            }
            finally
            {

                //Free native buf

                Marshal.FreeHGlobal(ptr);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
 
        internal static int ImageList_AddIcon([THandle()] IntPtr ImageList, [THandle()] IntPtr Icon)
        {
            int Result = default(int);

            // Index -1 makes ReplaceIcon append the icon instead of replacing one. The result is
            // the new image's index, or -1 on failure.
            Result = ImageList_ReplaceIcon(ImageList, -1, Icon);

            return Result;
        }






        //-----------------------------------------------------------------------------------------
 
        internal static int IndexToOverlayMask(int Index)
        {
            int Result = default(int);

            // Moves the overlay number into bits 8 and up of a draw style. Index 1 gives 1 << 8 =
            // 256 (0x100) and index 2 gives 512 (0x200), ready to be or'ed with ILD_* flags.
            Result = (int)((uint)Index << 8);

            return Result;
        }






        //-----------------------------------------------------------------------------------------
 
        internal static LongBool Header_GetItem([THandle()] IntPtr Header, int Index, ref _HD_ITEM Item)
        {
            LongBool Result = default(LongBool);
            // SendGetStructMessage takes the structure as a ref object, so the struct is boxed
            // into a copy. That copy carries the caller's input fields, such as the mask, to the
            // control and receives whatever the control writes.
            object item = Item;

            // SystemDefaultCharSize is 1 on an ANSI platform and 2 on a Unicode one. It picks
            // HDM_GETITEMA or HDM_GETITEMW so that text fields match the marshaled character
            // width.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (LongBool)(IntPtr)Messages.SendGetStructMessage(Header, Messages.HDM_GETITEMA, (IntPtr)Index, ref item, true);
            }
            else
            {
                Result = (LongBool)(IntPtr)Messages.SendGetStructMessage(Header, Messages.HDM_GETITEMW, (IntPtr)Index, ref item, true);
            }
            // Unboxing back into the ref parameter is the only way the caller sees the returned
            // fields; without this line they would stay in the boxed copy.
            Item = (_HD_ITEM)item;

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // Header_SetImageList
        //
        // Description:
        //   Convenience macro to show the sort image in the header control.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr Header_SetImageList([THandle()] IntPtr hwnd, [THandle()] IntPtr himl)
        {
            IntPtr Result = default(IntPtr);
            // The image list goes in lParam with wParam zero. The return is the previously
            // assigned image list handle, or zero.
            Result = Windows.SendMessage(hwnd, Messages.HDM_SETIMAGELIST, IntPtr.Zero, himl);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // Header_GetOrderArray
        //
        // Description:
        //   Convenience macro to get the current column order in the header control.
        //
        //-----------------------------------------------------------------------------------------
 
        internal static int Header_GetOrderArray([THandle()] IntPtr hwnd, int iCount, ref int[] lpi)
        {
            int Result = default(int);

            // iCount goes in wParam, but the buffer's size comes from lpi.Length, so lpi must
            // already hold at least iCount elements. The column order read back replaces lpi, and
            // the message's own return value becomes the result.
            lpi = SendGetArrayMessage(hwnd, Messages.HDM_GETORDERARRAY, (IntPtr)iCount, lpi, ref Result, false) as int[];

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // Header_SetOrderArray
        //
        // Description:
        //   Convenience macro to set the current column order in the header control.
        //
        //-----------------------------------------------------------------------------------------
 
        internal static int Header_SetOrderArray([THandle()] IntPtr hwnd, int iCount, int[] lpi)
        {
            int Result = default(int);

            // iCount goes in wParam and the array's elements go in a temporary buffer. Each entry
            // is a column index in display order: {2, 0, 1} shows column 2 first, then 0, then 1.
            Result = (int)(IntPtr)SendArrayMessage(hwnd, Messages.HDM_SETORDERARRAY, (IntPtr)iCount, lpi);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetBkColor
        //
        // Description:
        //   Sets the background color of a list-view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_SetBkColor([THandle()] IntPtr hWnd, uint clrBk)
        {
            LongBool Result = default(LongBool);
            // The COLORREF value goes in lParam. The reply reports success as a nonzero value.
            Result = (LongBool)Windows.SendMessage(hWnd, Messages.LVM_SETBKCOLOR, (IntPtr)IntPtr.Zero, (IntPtr)clrBk);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetImageList
        //
        // Description:
        //   Assigns an image list to a list-view control.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr ListView_SetImageList([THandle()] IntPtr hWnd, [THandle()] IntPtr himl, int iImageList)
        {
            IntPtr Result = default(IntPtr);
            // iImageList picks which slot (normal, small or state icons) receives himl. The return
            // is the image list that was in that slot before, or zero.
            Result = Windows.SendMessage(hWnd, Messages.LVM_SETIMAGELIST, (IntPtr)iImageList, himl);

            return Result;
        }


        //-----------------------------------------------------------------------------------------

        internal static int ListView_GetItemCount([THandle()] IntPtr hWnd)
        {
            int Result = default(int);
            // Both parameters are unused by LVM_GETITEMCOUNT, so zero is sent for each.
            Result = (int)(IntPtr)Windows.SendMessage(hWnd, Messages.LVM_GETITEMCOUNT, (IntPtr)IntPtr.Zero, (IntPtr)IntPtr.Zero);

            return Result;
        }



        //-----------------------------------------------------------------------------------------

        internal static int IndexToStateImageMask(int I)
        {
            int Result = default(int);

            // Moves a state image index into bits 12 to 15 of an item's state. Index 1 gives
            // 0x1000 (4096) and index 2 gives 0x2000 (8192). Index 15 gives 0xF000 (61440), which
            // covers all four bits and so works as the mask.
            Result = (int)((uint)I << 12);

            return Result;
        }



        //-----------------------------------------------------------------------------------------
        // ListView_GetItem
        //
        // Description:
        //   Retrieves some or all of a list-viewitem's attributes.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool ListView_GetItem([THandle()] IntPtr hWnd, ref tagLVITEM pItem)
        {
            LongBool Result = default(LongBool);
            // Boxed copy: the iItem, iSubItem and mask fields inside the structure tell the
            // control what to fetch, which is why wParam stays zero.
            object item = pItem;

            // Picks LVM_GETITEMA or LVM_GETITEMW by platform character size, as Header_GetItem
            // does.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (LongBool)(IntPtr)Messages.SendGetStructMessage(hWnd, Messages.LVM_GETITEMA, (IntPtr)IntPtr.Zero, ref item, true);
            }
            else
            {
                Result = (LongBool)(IntPtr)Messages.SendGetStructMessage(hWnd, Messages.LVM_GETITEMW, (IntPtr)IntPtr.Zero, ref item, true);
            }
            // Copies the filled structure back to the caller.
            pItem = (tagLVITEM)item;

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetItem
        //
        // Description:
        //   Sets some or all of a list-view item's attributes.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool ListView_SetItem([THandle()] IntPtr hWnd, [In] tagLVITEM pItem)
        {
            LongBool Result = default(LongBool);

            // Picks LVM_SETITEMA or LVM_SETITEMW to match the width of any text pointer inside
            // pItem. The structure is input only and nothing is copied back.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (LongBool)(IntPtr)Messages.SendStructMessage(hWnd, Messages.LVM_SETITEMA, (IntPtr)IntPtr.Zero, pItem);
            }
            else
            {
                Result = (LongBool)(IntPtr)Messages.SendStructMessage(hWnd, Messages.LVM_SETITEMW, (IntPtr)IntPtr.Zero, pItem);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_InsertItem
        //
        // Description:
        //   Inserts a new item in a list-view control.
        //
        //-----------------------------------------------------------------------------------------
 
        internal static int ListView_InsertItem([THandle()] IntPtr hWnd, [In] tagLVITEM pItem)
        {
            int Result = default(int);

            // Returns the new item's index, which can differ from pItem.iItem when the list is
            // sorted; -1 means the insert failed.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (int)(IntPtr)Messages.SendStructMessage(hWnd, Messages.LVM_INSERTITEMA, (IntPtr)IntPtr.Zero, pItem);
            }
            else
            {
                Result = (int)(IntPtr)Messages.SendStructMessage(hWnd, Messages.LVM_INSERTITEMW, (IntPtr)IntPtr.Zero, pItem);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_DeleteItem
        //
        // Description:
        //   Removes an item from a list-view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_DeleteItem([THandle()] IntPtr hWnd, int i)
        {
            LongBool Result = default(LongBool);
            // The item index goes in wParam, and the reply is nonzero on success.
            Result = (LongBool)Windows.SendMessage(hWnd, Messages.LVM_DELETEITEM, (IntPtr)i, (IntPtr)IntPtr.Zero);

            return Result;
        }
        //-----------------------------------------------------------------------------------------
        // ListView_DeleteAllItems
        //
        // Description:
        //   Removes all items from a list-view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_DeleteAllItems([THandle()] IntPtr hWnd)
        {
            LongBool Result = default(LongBool);
            // Both parameters are zero. Win32 may send LVN_DELETEALLITEMS and per-item
            // notifications to the parent during this call.
            Result = (LongBool)Windows.SendMessage(hWnd, Messages.LVM_DELETEALLITEMS, (IntPtr)IntPtr.Zero, (IntPtr)IntPtr.Zero);

            return Result;
        }

        /// <summary>
        /// Searches from iStart for the next item that matches the LVNI_* Flags and returns its
        /// index, or -1. An iStart of -1 starts before the first item.
        /// </summary>
        internal static int ListView_GetNextItem([THandle()] IntPtr hWnd, int iStart, uint Flags)
        {
            int Result = default(int);
            // Flags is cut to its low 16 bits before sending: 0x0002 passes through unchanged,
            // while 0x10002 would arrive as 0x0002.
            Result = (int)(IntPtr)Windows.SendMessage(hWnd, Messages.LVM_GETNEXTITEM, (IntPtr)iStart, (IntPtr)((ushort)Flags));

            return Result;
        }
        //-----------------------------------------------------------------------------------------
        // ListView_FindItem
        //
        // Description:
        //   Finds a list-view item.
        //
        //-----------------------------------------------------------------------------------------
 
        internal static int ListView_FindItem([THandle()] IntPtr hWnd, int iStart, [In] tagLVFINDINFO plvfi)
        {
            int Result = default(int);

            // An iStart of -1 searches from the first item. plvfi describes what to match and is
            // only read. Returns the index of the found item, or -1.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (int)(IntPtr)Messages.SendStructMessage(hWnd, Messages.LVM_FINDITEMA, (IntPtr)iStart, plvfi);
            }
            else
            {
                Result = (int)(IntPtr)Messages.SendStructMessage(hWnd, Messages.LVM_FINDITEMW, (IntPtr)iStart, plvfi);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_GetItemRect
        //
        // Description:
        //   Retrieves the bounding rectangle for all or part of a list-view item.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_GetItemRect([THandle()] IntPtr hWnd, int i, ref TRect prc, int Code)
        {
            LongBool Result = default(LongBool);
            // LVM_GETITEMRECT reads the rectangle's left member as input. Code (LVIR_BOUNDS,
            // LVIR_ICON, LVIR_LABEL or LVIR_SELECTBOUNDS) is therefore stored there before the
            // rectangle is boxed, and the control then overwrites all four members with the
            // result.
            prc.Left = (int)Code;
            object rect = prc;
            Result = (LongBool)Messages.SendGetStructMessage(hWnd, Messages.LVM_GETITEMRECT, (IntPtr)i, ref rect, true);
            // Unboxes the filled rectangle back into the caller's variable.
            prc = (TRect)rect;

            return Result;
        }
        //-----------------------------------------------------------------------------------------
        // ListView_GetItemPosition
        //
        // Description:
        //   Retrieves the position of a list-view item.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_GetItemPosition([THandle()] IntPtr hwndLV, int i, ref TPoint ppt)
        {
            LongBool Result = default(LongBool);
            object point = ppt;
            // The control writes the item's position, in view coordinates, into the boxed point,
            // which is then copied back into ppt.
            Result = (LongBool)Messages.SendGetStructMessage(hwndLV, Messages.LVM_GETITEMPOSITION, (IntPtr)i, ref point, false);
            ppt = (TPoint)point;

            return Result;
        }
        //-----------------------------------------------------------------------------------------
        // ListView_GetStringWidth
        //
        // Description:
        //   Retrieves the width of a string, using the font as specified
        //   by the list-view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static int ListView_GetStringWidth([THandle()] IntPtr hwndLV, string psz)
        {
            int Result = default(int);

            // Returns the width in pixels of psz in the control's current font. The message form
            // follows the platform character size.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (int)(IntPtr)Messages.SendTextMessage(hwndLV, Messages.LVM_GETSTRINGWIDTHA, (IntPtr)IntPtr.Zero, psz);
            }
            else
            {
                Result = (int)(IntPtr)Messages.SendTextMessage(hwndLV, Messages.LVM_GETSTRINGWIDTHW, (IntPtr)IntPtr.Zero, psz);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_HitTest
        //
        // Description:
        //   Determines which list-view item, if any, is at a specified position.
        //
        //-----------------------------------------------------------------------------------------
 
        internal static int ListView_HitTest([THandle()] IntPtr hwndLV, ref tagLVHITTESTINFO pinfo)
        {
            // Holds the index of the item at pinfo's point, or -1 when no item is there.
            int Result = default(int);
            object info = pinfo;
            // The point in pinfo is input. Fields the control writes into the native copy are
            // copied back into pinfo through the boxed copy, along with the returned item index.
            Result = (int)(IntPtr)Messages.SendGetStructMessage(hwndLV, Messages.LVM_HITTEST, (IntPtr)IntPtr.Zero, ref info, true);
            pinfo = (tagLVHITTESTINFO)info;

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_Scroll

        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_Scroll([THandle()] IntPtr hwndLV, int DX, int DY)
        {
            LongBool Result = default(LongBool);
            // DX and DY are signed scroll amounts, and negative values scroll left or up.
            Result = (LongBool)Windows.SendMessage(hwndLV, Messages.LVM_SCROLL, (IntPtr)DX, (IntPtr)DY);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_RedrawItems
        //
        // Description:
        //   Forces a list-view control to update a range of items.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_RedrawItems([THandle()] IntPtr hwndLV, int iFirst, int iLast)
        {
            LongBool Result = default(LongBool);
            // iFirst and iLast are inclusive, so 3 and 5 invalidate items 3, 4 and 5. The repaint
            // itself happens when the window next processes WM_PAINT.
            Result = (LongBool)Windows.SendMessage(hwndLV, Messages.LVM_REDRAWITEMS, (IntPtr)iFirst, (IntPtr)iLast);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_Arrange
        //
        // Description:
        //   Arranges list-view items in icon or small icon view:
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_Arrange([THandle()] IntPtr hwndLV, uint Code)
        {
            LongBool Result = default(LongBool);
            // Code is an LVA_* alignment value placed in wParam. It only has an effect in icon and
            // small-icon views.
            Result = (LongBool)Windows.SendMessage(hwndLV, Messages.LVM_ARRANGE, (IntPtr)Code, (IntPtr)IntPtr.Zero);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_EditLabel
        //
        // Description:
        //   Begins in-place editing of the specified list-view item.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr ListView_EditLabel([THandle()] IntPtr hwndLV, int i)
        {
            IntPtr Result = default(IntPtr);

            // Returns the handle of the edit control for item i, or zero if editing could not
            // start. The list view must have focus, and i = -1 cancels an edit in progress.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = Windows.SendMessage(hwndLV, Messages.LVM_EDITLABELA, (IntPtr)i, (IntPtr)IntPtr.Zero);
            }
            else
            {
                Result = Windows.SendMessage(hwndLV, Messages.LVM_EDITLABELW, (IntPtr)i, (IntPtr)IntPtr.Zero);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_GetEditControl
        //
        // Description:
        //   Gets the handle to the edit control being used to edit a list-view item's text.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr ListView_GetEditControl([THandle()] IntPtr hwndLV)
        {
            IntPtr Result = default(IntPtr);
            // Returns zero when no label is being edited.
            Result = Windows.SendMessage(hwndLV, Messages.LVM_GETEDITCONTROL, (IntPtr)IntPtr.Zero, (IntPtr)IntPtr.Zero);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetColumn
        //
        // Description:
        //   Sets the attributes of a given column in a list-view control.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool ListView_SetColumn([THandle()] IntPtr hwnd, int iCol, [In] tagLVCOLUMN pcol)
        {
            LongBool Result = default(LongBool);

            // iCol goes in wParam, and the mask inside pcol selects which members the control
            // applies.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (LongBool)(IntPtr)Messages.SendStructMessage(hwnd, Messages.LVM_SETCOLUMNA, (IntPtr)iCol, pcol);
            }
            else
            {
                Result = (LongBool)(IntPtr)Messages.SendStructMessage(hwnd, Messages.LVM_SETCOLUMNW, (IntPtr)iCol, pcol);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_InsertColumn
        //
        // Description:
        //   Inserts a new column in a list-view control.
        //
        //-----------------------------------------------------------------------------------------

        internal static int ListView_InsertColumn([THandle()] IntPtr hwnd, int iCol, [In] tagLVCOLUMN pcol)
        {
            int Result = default(int);

            // Returns the new column's index, or -1. An iCol past the last column appends the new
            // column.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (int)(IntPtr)Messages.SendStructMessage(hwnd, Messages.LVM_INSERTCOLUMNA, (IntPtr)iCol, pcol);
            }
            else
            {
                Result = (int)(IntPtr)Messages.SendStructMessage(hwnd, Messages.LVM_INSERTCOLUMNW, (IntPtr)iCol, pcol);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_DeleteColumn
        //
        // Description:
        //   Deletes a column from a list-view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_DeleteColumn([THandle()] IntPtr hwnd, int iCol)
        {
            LongBool Result = default(LongBool);
            // Win32 list views do not delete column 0, so this returns false for iCol 0.
            Result = (LongBool)Windows.SendMessage(hwnd, Messages.LVM_DELETECOLUMN, (IntPtr)iCol, (IntPtr)IntPtr.Zero);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_GetColumnWidth
        //
        // Description:
        //   Gets the width, in pixels, of a column in report view.
        //
        //-----------------------------------------------------------------------------------------
        internal static int ListView_GetColumnWidth([THandle()] IntPtr hwnd, int iCol)
        {
            int Result = default(int);
            // Returns the width in pixels, or zero on failure.
            Result = (int)(IntPtr)Windows.SendMessage(hwnd, Messages.LVM_GETCOLUMNWIDTH, (IntPtr)iCol, (IntPtr)IntPtr.Zero);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetColumnWidth
        //
        // Description:
        //   Changes the width of a column in report view.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_SetColumnWidth([THandle()] IntPtr hwnd, int iCol, int cx)
        {
            LongBool Result = default(LongBool);
            // cx is cut to its low 16 bits: 120 stays 120, and the special width -1 becomes 0xFFFF
            // (65535).
            Result = (LongBool)Windows.SendMessage(hwnd, Messages.LVM_SETCOLUMNWIDTH, (IntPtr)iCol, (IntPtr)(ushort)cx);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_CreateDragImage
        //
        // Description:
        //   Creates a drag image list for the specified item.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr ListView_CreateDragImage([THandle()] IntPtr hwnd, int i, ref TPoint lpptUpLeft)
        {
            IntPtr Result = default(IntPtr);
            object point = lpptUpLeft;
            // The control writes the image's upper-left corner, in view coordinates, into the
            // point. The returned image list is new, and the caller must destroy it with
            // ImageList_Destroy.
            Result = Messages.SendGetStructMessage(hwnd, Messages.LVM_CREATEDRAGIMAGE, (IntPtr)i, ref point, false);
            lpptUpLeft = (TPoint)point;

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_GetViewRect
        //
        // Description:
        //   Retrieves the bounding rectangle of all list-view items in the current
        //   view.
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_GetViewRect([THandle()] IntPtr hwnd, ref TRect prc)
        {
            LongBool Result = default(LongBool);
            object rect = prc;
            // Meaningful in icon and small-icon views. The rectangle comes back through the boxed
            // copy.
            Result = (LongBool)Messages.SendGetStructMessage(hwnd, Messages.LVM_GETVIEWRECT, (IntPtr)IntPtr.Zero, ref rect, false);
            prc = (TRect)rect;

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetTextColor
        //
        // Description:
        //   Sets the text foreground color of a list-view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_SetTextColor([THandle()] IntPtr hwnd, uint clrText)
        {
            LongBool Result = default(LongBool);
            // The COLORREF value goes in lParam with wParam zero.
            Result = (LongBool)Windows.SendMessage(hwnd, Messages.LVM_SETTEXTCOLOR, (IntPtr)IntPtr.Zero, (IntPtr)clrText);

            return Result;
        }


        //-----------------------------------------------------------------------------------------
        // ListView_SetTextBkColor
        //
        // Description:
        //   Sets the text background color of a list-view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_SetTextBkColor([THandle()] IntPtr hwnd, uint clrTextBk)
        {
            LongBool Result = default(LongBool);
            // Same shape as ListView_SetTextColor, but it sets the colour behind item text.
            Result = (LongBool)Windows.SendMessage(hwnd, Messages.LVM_SETTEXTBKCOLOR, (IntPtr)IntPtr.Zero, (IntPtr)clrTextBk);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_GetTopIndex
        //
        // Description:
        //   Gets the index of the topmost or leftmost visible item when in list
        //   or report view.
        //
        //-----------------------------------------------------------------------------------------
        internal static int ListView_GetTopIndex([THandle()] IntPtr hwndLV)
        {
            int Result = default(int);
            // Returns zero in icon and small-icon views.
            Result = (int)(IntPtr)Windows.SendMessage(hwndLV, Messages.LVM_GETTOPINDEX, (IntPtr)IntPtr.Zero, (IntPtr)IntPtr.Zero);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_GetCountPerPage
        //
        // Description:
        //   Calculates the number of items that can fit vertically in the visible
        //   area of a list view.
        //
        //-----------------------------------------------------------------------------------------
        internal static int ListView_GetCountPerPage([THandle()] IntPtr hwndLV)
        {
            int Result = default(int);
            // In icon and small-icon views the result is the total number of items, not a page
            // count.
            Result = (int)(IntPtr)Windows.SendMessage(hwndLV, Messages.LVM_GETCOUNTPERPAGE, (IntPtr)IntPtr.Zero, (IntPtr)IntPtr.Zero);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_GetOrigin
        //
        // Description:
        //   Retrieves the current view origin for a list view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_GetOrigin([THandle()] IntPtr hwndLV, ref TPoint ppt)
        {
            LongBool Result = default(LongBool);
            object point = ppt;
            // Fails in list and report views, where Win32 defines no view origin. The point
            // reaches ppt only through the boxed value.
            Result = (LongBool)Messages.SendGetStructMessage(hwndLV, Messages.LVM_GETORIGIN, (IntPtr)IntPtr.Zero, ref point, false);
            ppt = (TPoint)point;

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetItemState
        //
        // Description:
        //   Changes the state of an item in a list-view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_SetItemState([THandle()] IntPtr hwndLV, int i, uint data, uint mask)
        {
            LongBool Result = default(LongBool);
            // Only stateMask and state are filled in. LVM_SETITEMSTATE reads just these two
            // members and takes the item index in wParam, and i = -1 applies the change to every
            // item.
            tagLVITEM _lvi = new tagLVITEM();

            // Only bits set in mask change, each taking its value from data; other state bits keep
            // their values. For example, mask 0x0002 with data 0x0000 clears that one bit and
            // leaves the rest alone.
            _lvi.stateMask = mask;
            _lvi.state = data;
            Result = (LongBool)(IntPtr)Messages.SendStructMessage(hwndLV, Messages.LVM_SETITEMSTATE, (IntPtr)i, _lvi);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_GetItemState
        //
        // Description:
        //   Retrieves the state of a list-view item.
        //
        //-----------------------------------------------------------------------------------------
        internal static int ListView_GetItemState([THandle()] IntPtr hwndLV, int i, int mask)
        {
            int Result = default(int);
            // Returns only the state bits selected by mask. Mask 0xF000 gives the state image
            // index shifted left by 12, so 0x2000 means image 2.
            Result = (int)(IntPtr)Windows.SendMessage(hwndLV, Messages.LVM_GETITEMSTATE, (IntPtr)i, (IntPtr)mask);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetCheckState
        //
        // Description:
        //   Changes the state of an item in a list-view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static void ListView_SetCheckState([THandle()] IntPtr hwndLV, int i, bool Checked)
        {
            // Always true, so Checked & _fCheck equals Checked.
            bool _fCheck = true;
            tagLVITEM _lvi = new tagLVITEM();

            // Mask 0xF000 selects only the four state-image bits, so other state bits such as
            // selection are left untouched.
            _lvi.stateMask = (uint)IndexToStateImageMask(15);
            // Checked true gives state image 2 (0x2000), and false gives state image 1 (0x1000).
            // With list-view check boxes, image 1 is the unchecked box and image 2 the checked
            // one.
            _lvi.state = (uint)IndexToStateImageMask(((Checked & _fCheck) ? 1 : 0) + 1);
            // The reply is discarded, so the caller gets no success indication.
            Messages.SendStructMessage(hwndLV, Messages.LVM_SETITEMSTATE, (IntPtr)i, _lvi);
        }





        //-----------------------------------------------------------------------------------------
        // _ListView_SetItemText
        //
        // Description:
        //   Changes the text of a list-view item or subitem.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool _ListView_SetItemText([THandle()] IntPtr hwndLV, int i, int iSubItem, IntPtr pszText)
        {
            LongBool Result = default(LongBool);
            // The item index travels in wParam, so the structure only needs iSubItem (0 for the
            // item's own text) and the text pointer.
            tagLVITEM _lvi = new tagLVITEM();

            _lvi.iSubItem = iSubItem;
            // pszText is a native string pointer owned by the caller. It must stay valid until the
            // send returns, and its character width should match the message form chosen below.
            _lvi.pszText = pszText;

            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (LongBool)(IntPtr)Messages.SendStructMessage(hwndLV, Messages.LVM_SETITEMTEXTA, (IntPtr)i, _lvi);
            }
            else
            {
                Result = (LongBool)(IntPtr)Messages.SendStructMessage(hwndLV, Messages.LVM_SETITEMTEXTW, (IntPtr)i, _lvi);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetItemText
        //
        // Description:
        //   Changes the text of a list-view item or subitem.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool ListView_SetItemText([THandle()] IntPtr hwndLV, int i, int iSubItem, IntPtr pszText)
        {
            LongBool Result = default(LongBool);

            // Passes the call through unchanged to _ListView_SetItemText.
            Result = _ListView_SetItemText(hwndLV, i, iSubItem, pszText);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetItemCount
        //
        // Description:
        //   Sets the number of items in a virtual list view, or changes the number
        //   of items in a non-virtual list view.
        //
        //-----------------------------------------------------------------------------------------
        internal static void ListView_SetItemCount([THandle()] IntPtr hwndLV, int cItems)
        {
            // For a virtual list, cItems becomes the item count. For a normal list, it makes the
            // control reserve memory for that many items.
            Windows.SendMessage(hwndLV, Messages.LVM_SETITEMCOUNT, (IntPtr)cItems, (IntPtr)IntPtr.Zero);
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetItemCountEx
        //
        // Description:
        //   Sets the number of items in a virtual list view, or changes the number
        //   of items in a non-virtual list view.
        //
        //-----------------------------------------------------------------------------------------
        internal static void ListView_SetItemCountEx([THandle()] IntPtr hwndLV, int cItems, uint dwFlags)
        {
            // dwFlags (LVSICF_* values) goes in lParam. It controls whether scroll position and
            // invalidation are kept when the count changes.
            Windows.SendMessage(hwndLV, Messages.LVM_SETITEMCOUNT, (IntPtr)cItems, (IntPtr)dwFlags);
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SortItems
        //
        // Description:
        //   Uses an application-defined comparison function to sort the items
        //   of a list view.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_SortItems([THandle()] IntPtr hwndLV, PFNLVCOMPARE pfnCompare, int lPrm)
        {
            LongBool Result = default(LongBool);
            // lPrm travels in wParam and reaches every call of pfnCompare as its last argument.
            // The callback runs inside this synchronous send, and its negative, zero or positive
            // return orders each pair.
            Result = (LongBool)SendLVSortMessage(hwndLV, Messages.LVM_SORTITEMS, (IntPtr)lPrm, pfnCompare);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetItemPosition32
        //
        // Description:
        //   Moves an item to a specified position in a list-view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static void ListView_SetItemPosition32([THandle()] IntPtr hwndLV, int i, int x, int y)
        {
            // Local struct whose X and Y are both assigned before it is sent.
            TPoint _pt;

            _pt.X = x;
            _pt.Y = y;
            // LVM_SETITEMPOSITION32 receives the point by pointer with the item index in wParam.
            // The reply is discarded.
            Messages.SendStructMessage(hwndLV, Messages.LVM_SETITEMPOSITION32, (IntPtr)i, _pt);
        }





        //-----------------------------------------------------------------------------------------
        // ListView_GetSelectedCount
        //
        // Description:
        //   Gets the number of selected items in a list view.
        //
        //-----------------------------------------------------------------------------------------
        internal static uint ListView_GetSelectedCount([THandle()] IntPtr hwndLV)
        {
            uint Result = default(uint);
            // Returns how many items are currently selected.
            Result = (uint)(IntPtr)Windows.SendMessage(hwndLV, Messages.LVM_GETSELECTEDCOUNT, (IntPtr)IntPtr.Zero, (IntPtr)IntPtr.Zero);

            return Result;
        }



        //-----------------------------------------------------------------------------------------
        // ListView_GetISearchString
        //
        // Description:
        //   Returns the incremental search string.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool ListView_GetISearchString([THandle()] IntPtr hwndLV, ref string lpsz)
        {
            LongBool Result = default(LongBool);

            // Both forms pass the same size argument and read the text back into lpsz. The message
            // returns the search string's length, which is zero outside incremental search, so any
            // nonzero length reads as true.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (LongBool)(IntPtr)Messages.SendGetTextMessage(hwndLV, Messages.LVM_GETISEARCHSTRINGA, (IntPtr)IntPtr.Zero, ref lpsz, 1024, false);
            }
            else
            {
                Result = (LongBool)(IntPtr)Messages.SendGetTextMessage(hwndLV, Messages.LVM_GETISEARCHSTRINGW, (IntPtr)IntPtr.Zero, ref lpsz, 1024, false);
            }

            return Result;
        }



        /// <summary>
        /// wParam zero means no mask, so every extended style takes its value from dw instead of
        /// only the bits named in dw. The reply is the previous style set, which the LongBool cast
        /// reads as true whenever any style was set.
        /// </summary>
        internal static LongBool ListView_SetExtendedListViewStyle([THandle()] IntPtr hwndLV, uint dw)
        {
            LongBool Result = default(LongBool);
            Result = (LongBool)Windows.SendMessage(hwndLV, Messages.LVM_SETEXTENDEDLISTVIEWSTYLE, (IntPtr)IntPtr.Zero, (IntPtr)dw);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetColumnOrderArray
        //
        // Description:
        //   Sets the current column order array.
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_SetColumnOrderArray([THandle()] IntPtr hwndLV, int iCount, int[] pi)
        {
            LongBool Result = default(LongBool);

            // pi is copied into a temporary buffer, with iCount in wParam. Each entry is a column
            // index, listed from left to right.
            Result = (LongBool)SendArrayMessage(hwndLV, Messages.LVM_SETCOLUMNORDERARRAY, (IntPtr)iCount, pi);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_GetColumnOrderArray
        //
        // Description:
        //   Gets the current column order array.
        //-----------------------------------------------------------------------------------------
 
        internal static LongBool ListView_GetColumnOrderArray([THandle()] IntPtr hwndLV, int iCount, ref int[] pi)
        {
            LongBool Result = default(LongBool);
            int MsgResult = default(int);

            // The buffer's size comes from pi.Length, so pi must hold at least iCount entries
            // before the call.
            pi = SendGetArrayMessage(hwndLV, Messages.LVM_GETCOLUMNORDERARRAY, (IntPtr)iCount, pi, ref MsgResult, false) as int[];
            // Turns the raw reply into a LongBool: any nonzero value becomes -1, the all-bits-set
            // form of true, and zero stays false.
            Result = (LongBool)(MsgResult != 0 ? -1 : 0);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetWorkAreas
        //
        // Description:
        //   Sets the work areas in a list view.
        //-----------------------------------------------------------------------------------------
        internal static LongBool ListView_SetWorkAreas([THandle()] IntPtr hwndLV, int nWorkAreas, TRect[] prc)
        {
            LongBool Result = default(LongBool);

            // nWorkAreas goes in wParam, and each TRect in prc marks one work area. The rectangles
            // exist in native memory only during the send.
            Result = (LongBool)SendArrayMessage(hwndLV, Messages.LVM_SETWORKAREAS, (IntPtr)nWorkAreas, prc);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_SetHoverTime
        //
        // Description:
        //   Sets the amount of time the cursor must hover over an item before it is
        //   selected.
        //
        //-----------------------------------------------------------------------------------------
        internal static uint ListView_SetHoverTime([THandle()] IntPtr hwndLV, uint dwHoverTimeMs)
        {
            uint Result = default(uint);
            // Returns the previous hover time in milliseconds.
            Result = (uint)(IntPtr)Windows.SendMessage(hwndLV, Messages.LVM_SETHOVERTIME, (IntPtr)IntPtr.Zero, (IntPtr)dwHoverTimeMs);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_GetHoverTime
        //
        // Description:
        //   Gets the amount of time the cursor must hover over an item before it is
        //   selected.
        //
        //-----------------------------------------------------------------------------------------
        internal static int ListView_GetHoverTime([THandle()] IntPtr hwndLV)
        {
            int Result = default(int);
            // Returns the current hover time in milliseconds.
            Result = (int)(IntPtr)Windows.SendMessage(hwndLV, Messages.LVM_GETHOVERTIME, (IntPtr)IntPtr.Zero, (IntPtr)IntPtr.Zero);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // ListView_InsertGroup
        //
        // Description:
        //   This macro inserts a new group in a list-view control.
        //
        //-----------------------------------------------------------------------------------------
 
        internal static int ListView_InsertGroup([THandle()] IntPtr hwnd, int index, [In] tagLVGROUP pgrp)
        {
            int Result = default(int);
            // An index of -1 adds the group at the end. Returns the group's index, or -1.
            Result = (int)(IntPtr)Messages.SendStructMessage(hwnd, Messages.LVM_INSERTGROUP, (IntPtr)index, pgrp);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_InsertItem
        //
        // Description:
        //   Inserts a new item in a tree-view control.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_InsertItem([THandle()] IntPtr hwnd, [In] tagTVINSERTSTRUCT lpis)
        {
            IntPtr Result = default(IntPtr);

            // Returns the new item's HTREEITEM handle, or zero on failure. lpis names the parent
            // and insert-after items and carries the item data.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = Messages.SendStructMessage(hwnd, Messages.TVM_INSERTITEMA, (IntPtr)IntPtr.Zero, lpis);
            }
            else
            {
                Result = Messages.SendStructMessage(hwnd, Messages.TVM_INSERTITEMW, (IntPtr)IntPtr.Zero, lpis);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_DeleteItem
        //
        // Description:
        //   Removes an item from a tree-view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool TreeView_DeleteItem([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            LongBool Result = default(LongBool);
            // The item handle goes in lParam. Deleting an item also deletes all of its children.
            Result = (LongBool)Windows.SendMessage(hwnd, Messages.TVM_DELETEITEM, (IntPtr)IntPtr.Zero, (IntPtr)hitem);

            return Result;
        }
        //-----------------------------------------------------------------------------------------
        // TreeView_DeleteAllItems
        //
        // Description:
        //   Deletes all items from the tree-view control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool TreeView_DeleteAllItems([THandle()] IntPtr hwnd)
        {
            LongBool Result = default(LongBool);
            // Passing TVI_ROOT as the item makes TVM_DELETEITEM remove every item in the tree.
            Result = (LongBool)Windows.SendMessage(hwnd, Messages.TVM_DELETEITEM, (IntPtr)IntPtr.Zero, (IntPtr)TVI_ROOT);

            return Result;
        }

        /// <summary>
        /// code is a TVE_* action such as expand, collapse or toggle, sent in wParam with the item
        /// in lParam.
        /// </summary>
        internal static LongBool TreeView_Expand([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem, int code)
        {
            LongBool Result = default(LongBool);
            Result = (LongBool)Windows.SendMessage(hwnd, Messages.TVM_EXPAND, (IntPtr)code, (IntPtr)hitem);

            return Result;
        }
        //-----------------------------------------------------------------------------------------
        // TreeView_GetItemRect
        //
        // Description:
        //   Retrieves the bounding rectangle for a tree-view item and indicates
        //   whether the item is visible.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool TreeView_GetItemRect([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem, ref TRect prc, LongBool code)
        {
            LongBool Result = default(LongBool);
            // TVM_GETITEMRECT reads the item handle from the first member of the rectangle, so
            // hitem is stored in Left before boxing. The control then replaces all four members
            // with the rectangle.
            prc.Left = (int)(IntPtr)hitem;
            object rect = prc;
            // code goes in wParam: true asks for the text area only, false for the whole line. The
            // result is false when the item is not visible.
            Result = (LongBool)Messages.SendGetStructMessage(hwnd, Messages.TVM_GETITEMRECT, (IntPtr)code, ref rect, true);
            prc = (TRect)rect;

            return Result;
        }



        internal static uint TreeView_GetCount([THandle()] IntPtr hwnd)
        {
            uint Result = default(uint);
            // Returns the total number of items in the tree.
            Result = (uint)(IntPtr)Windows.SendMessage(hwnd, Messages.TVM_GETCOUNT, (IntPtr)IntPtr.Zero, (IntPtr)IntPtr.Zero);

            return Result;
        }

        internal static uint TreeView_GetIndent([THandle()] IntPtr hwnd)
        {
            uint Result = default(uint);
            // Returns the indent per level, in pixels.
            Result = (uint)(IntPtr)Windows.SendMessage(hwnd, Messages.TVM_GETINDENT, (IntPtr)IntPtr.Zero, (IntPtr)IntPtr.Zero);

            return Result;
        }

        internal static LongBool TreeView_SetIndent([THandle()] IntPtr hwnd, int indent)
        {
            LongBool Result = default(LongBool);
            // A value below the control's minimum indent is raised to that minimum.
            Result = (LongBool)Windows.SendMessage(hwnd, Messages.TVM_SETINDENT, (IntPtr)indent, (IntPtr)IntPtr.Zero);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_SetImageList
        //
        // Description:
        //   Assigns an image list to a tree-view control.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_SetImageList([THandle()] IntPtr hwnd, [THandle()] IntPtr himl, int iImage)
        {
            IntPtr Result = default(IntPtr);
            // iImage picks the normal or the state image list slot. Returns the list that was in
            // that slot before.
            Result = Windows.SendMessage(hwnd, Messages.TVM_SETIMAGELIST, (IntPtr)iImage, (IntPtr)himl);

            return Result;
        }
        /// <summary>
        /// Core of the navigation helpers below. code is a TVGN_* relation sent in wParam and hitem
        /// is the starting item in lParam. Returns the related item's handle, or zero when there is
        /// none.
        /// </summary>
        [return: THandle]
        internal static IntPtr TreeView_GetNextItem([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem, int code)
        {
            IntPtr Result = default(IntPtr);
            Result = Windows.SendMessage(hwnd, Messages.TVM_GETNEXTITEM, (IntPtr)code, (IntPtr)hitem);

            return Result;
        }
        //-----------------------------------------------------------------------------------------
        // TreeView_GetChild
        //
        // Description:
        //   Gets the first child of tree-view item.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_GetChild([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            IntPtr Result = default(IntPtr);
            // Returns zero when hitem has no children.
            Result = TreeView_GetNextItem(hwnd, hitem, TVGN_CHILD);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_GetNextSibling
        //
        // Description:
        //   Gets the next sibling of a tree-view item.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_GetNextSibling([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            IntPtr Result = default(IntPtr);
            // Returns zero after the last sibling.
            Result = TreeView_GetNextItem(hwnd, hitem, TVGN_NEXT);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_GetPrevSibling
        //
        // Description:
        //   Gets the previous sibling of a tree-view item.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_GetPrevSibling([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            IntPtr Result = default(IntPtr);
            // Returns zero before the first sibling.
            Result = TreeView_GetNextItem(hwnd, hitem, TVGN_PREVIOUS);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_GetParent
        //
        // Description:
        //   Gets the parent of a tree-view item.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_GetParent([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            IntPtr Result = default(IntPtr);
            // Returns zero for a top-level item.
            Result = TreeView_GetNextItem(hwnd, hitem, TVGN_PARENT);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_GetFirstVisible
        //
        // Description:
        //   Gets the first visible item in a tree view.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_GetFirstVisible([THandle()] IntPtr hwnd)
        {
            IntPtr Result = default(IntPtr);
            // This relation needs no reference item, so zero is sent.
            Result = TreeView_GetNextItem(hwnd, (IntPtr)IntPtr.Zero, TVGN_FIRSTVISIBLE);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_GetNextVisible
        //
        // Description:
        //   Gets the next visible item in a tree view.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_GetNextVisible([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            IntPtr Result = default(IntPtr);
            // Only items shown by expanded parents count as visible here.
            Result = TreeView_GetNextItem(hwnd, hitem, TVGN_NEXTVISIBLE);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_GetPrevVisible
        //
        // Description:
        //   Gets the previous visible item in a tree view.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_GetPrevVisible([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            IntPtr Result = default(IntPtr);
            // Walks backwards through the same visible sequence as TreeView_GetNextVisible.
            Result = TreeView_GetNextItem(hwnd, hitem, TVGN_PREVIOUSVISIBLE);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_GetSelection
        //
        // Description:
        //   Gets the currently selected item in a tree view.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_GetSelection([THandle()] IntPtr hwnd)
        {
            IntPtr Result = default(IntPtr);
            // Zero reference item; the caret relation returns the selected item, or zero if none
            // is selected.
            Result = TreeView_GetNextItem(hwnd, (IntPtr)IntPtr.Zero, TVGN_CARET);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_GetDropHilite
        //
        // Description:
        //   Gets the item that is the target of a drag-and-drop operation.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_GetDropHilite([THandle()] IntPtr hwnd)
        {
            IntPtr Result = default(IntPtr);
            // Returns the item highlighted as a drop target by TreeView_SelectDropTarget, or zero.
            Result = TreeView_GetNextItem(hwnd, (IntPtr)IntPtr.Zero, TVGN_DROPHILITE);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_GetRoot
        //
        // Description:
        //   Gets the root item of a tree-view control or item.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_GetRoot([THandle()] IntPtr hwnd)
        {
            IntPtr Result = default(IntPtr);
            // Returns the first top-level item, or zero for an empty tree.
            Result = TreeView_GetNextItem(hwnd, (IntPtr)IntPtr.Zero, TVGN_ROOT);

            return Result;
        }
        /// <summary>
        /// Shared by the three selection helpers below. code decides whether hitem becomes the
        /// caret selection, the drop-target highlight or the first visible item. Passing zero as
        /// hitem clears a selection or highlight.
        /// </summary>
        [return: THandle]
        internal static IntPtr TreeView_Select([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem, int code)
        {
            IntPtr Result = default(IntPtr);
            Result = Windows.SendMessage(hwnd, Messages.TVM_SELECTITEM, (IntPtr)code, (IntPtr)hitem);

            return Result;
        }
        //-----------------------------------------------------------------------------------------
        // TreeView_SelectItem
        //
        // Description:
        //   Selects the specified tree-view item.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_SelectItem([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            IntPtr Result = default(IntPtr);
            // Changing the caret selection sends the selection-change notifications to the parent.
            Result = TreeView_Select(hwnd, hitem, TVGN_CARET);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_SelectDropTarget
        //
        // Description:
        //   Redraws a tree-view item in the style used to indicate the target of a
        //   drag-and-drop operation.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_SelectDropTarget([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            IntPtr Result = default(IntPtr);
            // Only changes how hitem is drawn; the caret selection stays where it was.
            Result = TreeView_Select(hwnd, hitem, TVGN_DROPHILITE);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_SelectSetFirstVisible
        //
        // Description:
        //   Scrolls a tree-view control vertically to make the specified item the
        //   first visible item in the tree-view control's client window.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_SelectSetFirstVisible([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            IntPtr Result = default(IntPtr);
            // Scrolls so that hitem becomes the top visible item.
            Result = TreeView_Select(hwnd, hitem, TVGN_FIRSTVISIBLE);

            return Result;
        }
        //-----------------------------------------------------------------------------------------
        // TreeView_GetItem
        //
        // Description:
        //   Retrieves some or all of a tree-view item's attributes.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool TreeView_GetItem([THandle()] IntPtr hwnd, ref tagTVITEM pitem)
        {
            LongBool Result = default(LongBool);
            // The hItem and mask fields inside the boxed copy say which item and which fields to
            // fetch.
            object item = pitem;

            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (LongBool)(IntPtr)Messages.SendGetStructMessage(hwnd, Messages.TVM_GETITEMA, (IntPtr)IntPtr.Zero, ref item, true);
            }
            else
            {
                Result = (LongBool)(IntPtr)Messages.SendGetStructMessage(hwnd, Messages.TVM_GETITEMW, (IntPtr)IntPtr.Zero, ref item, true);
            }
            // Copies the filled structure back into the caller's variable.
            pitem = (tagTVITEM)item;

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_SetItem
        //
        // Description:
        //   Sets some or all of a tree-view item's attributes.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool TreeView_SetItem([THandle()] IntPtr hwnd, [In] tagTVITEM pitem)
        {
            LongBool Result = default(LongBool);

            // Message form follows the platform character size. pitem is input only.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (LongBool)(IntPtr)Messages.SendStructMessage(hwnd, Messages.TVM_SETITEMA, (IntPtr)IntPtr.Zero, pitem);
            }
            else
            {
                Result = (LongBool)(IntPtr)Messages.SendStructMessage(hwnd, Messages.TVM_SETITEMW, (IntPtr)IntPtr.Zero, pitem);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_SetItem
        //
        // Description:
        //   Sets the tree-view item information for the newer common control versions.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool TreeView_SetItem([THandle()] IntPtr hwnd, [In] tagTVITEMEX pitem)
        {
            LongBool Result = default(LongBool);

            // The same TVM_SETITEM messages accept the larger TVITEMEX layout. Overload resolution
            // on the argument type decides which layout is marshaled.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (LongBool)(IntPtr)Messages.SendStructMessage(hwnd, Messages.TVM_SETITEMA, (IntPtr)IntPtr.Zero, pitem);
            }
            else
            {
                Result = (LongBool)(IntPtr)Messages.SendStructMessage(hwnd, Messages.TVM_SETITEMW, (IntPtr)IntPtr.Zero, pitem);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_EditLabel
        //
        // Description:
        //   Begins in-place editing of the specified tree-view item's text.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_EditLabel([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            IntPtr Result = default(IntPtr);

            // Returns the edit control's handle, or zero. The tree must have focus for editing to
            // begin.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = Windows.SendMessage(hwnd, Messages.TVM_EDITLABELA, (IntPtr)IntPtr.Zero, (IntPtr)hitem);
            }
            else
            {
                Result = Windows.SendMessage(hwnd, Messages.TVM_EDITLABELW, (IntPtr)IntPtr.Zero, (IntPtr)hitem);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_GetEditControl
        //
        // Description:
        //   Gets the handle to the edit control being used to edit a tree-view item's
        //   text.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_GetEditControl([THandle()] IntPtr hwnd)
        {
            IntPtr Result = default(IntPtr);
            // Returns zero when no label is being edited.
            Result = Windows.SendMessage(hwnd, Messages.TVM_GETEDITCONTROL, (IntPtr)IntPtr.Zero, (IntPtr)IntPtr.Zero);

            return Result;
        }



        /// <summary>
        /// The point in lpht is input. The flags and item handle are written back through the boxed
        /// copy, and the returned handle is the item at the point, or zero.
        /// </summary>
        [return: THandle]
        internal static IntPtr TreeView_HitTest([THandle()] IntPtr hwnd, ref tagTVHITTESTINFO lpht)
        {
            IntPtr Result = default(IntPtr);
            object info = lpht;
            Result = Messages.SendGetStructMessage(hwnd, Messages.TVM_HITTEST, (IntPtr)IntPtr.Zero, ref info, true);
            lpht = (tagTVHITTESTINFO)info;

            return Result;
        }



        //-----------------------------------------------------------------------------------------
        // TreeView_CreateDragImage
        //
        // Description:
        //   Creates a dragging bitmap for the specified tree-view item, creates a
        //   drag image list for the bitmap, and returns the handle to the image
        //   list.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr TreeView_CreateDragImage([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            IntPtr Result = default(IntPtr);
            // Returns a new image list that the caller must destroy with ImageList_Destroy.
            Result = Windows.SendMessage(hwnd, Messages.TVM_CREATEDRAGIMAGE, (IntPtr)IntPtr.Zero, (IntPtr)hitem);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_EnsureVisible
        //
        // Description:
        //   Ensures that a tree-view item is visible, expanding the parent item or
        //   scrolling the tree-view control, if necessary.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool TreeView_EnsureVisible([THandle()] IntPtr hwnd, [THandle()] IntPtr hitem)
        {
            LongBool Result = default(LongBool);
            // Expands ancestors or scrolls as needed. The reply describes what the control did,
            // not success or failure.
            Result = (LongBool)Windows.SendMessage(hwnd, Messages.TVM_ENSUREVISIBLE, (IntPtr)IntPtr.Zero, (IntPtr)hitem);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TreeView_SortChildrenCB
        //
        // Description:
        //   Uses an application-defined callback function to compare tree-view items
        //   when sorting the child items of the specified parent item.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool TreeView_SortChildrenCB([THandle()] IntPtr hwnd, [In] tagTVSORTCB psort, int recurse)
        {
            LongBool Result = default(LongBool);
            // psort names the parent, the comparison callback and its lParam. The structure is
            // only read, and recurse goes in wParam.
            Result = (LongBool)Messages.SendStructMessage(hwnd, Messages.TVM_SORTCHILDRENCB, (IntPtr)recurse, psort);

            return Result;
        }



        /// <summary>
        /// fCancel true discards the edited text and false keeps it. The LongBool is converted to
        /// IntPtr for wParam.
        /// </summary>
        internal static LongBool TreeView_EndEditLabelNow([THandle()] IntPtr hwnd, LongBool fCancel)
        {
            LongBool Result = default(LongBool);
            Result = (LongBool)Windows.SendMessage(hwnd, Messages.TVM_ENDEDITLABELNOW, (IntPtr)(IntPtr)fCancel, (IntPtr)IntPtr.Zero);

            return Result;
        }



        internal static uint TreeView_SetBkColor([THandle()] IntPtr hwnd, uint clr)
        {
            uint Result = default(uint);
            // Returns the previous background colour as a COLORREF value.
            Result = (uint)(IntPtr)Windows.SendMessage(hwnd, Messages.TVM_SETBKCOLOR, (IntPtr)IntPtr.Zero, (IntPtr)clr);

            return Result;
        }

        internal static uint TreeView_SetTextColor([THandle()] IntPtr hwnd, uint clr)
        {
            uint Result = default(uint);
            // Returns the previous text colour as a COLORREF value.
            Result = (uint)(IntPtr)Windows.SendMessage(hwnd, Messages.TVM_SETTEXTCOLOR, (IntPtr)IntPtr.Zero, (IntPtr)clr);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // TabCtrl_HitTest
        //
        // Description:
        //   Determines which tab, if any, is at a specified screen position.
        //
        //-----------------------------------------------------------------------------------------
        internal static int TabCtrl_HitTest([THandle()] IntPtr hwndTC, [In] tagTCHITTESTINFO pinfo)
        {
            int Result = default(int);
            // Returns the index of the tab at pinfo's point, or -1. pinfo is passed by value and
            // sent as input only, so the hit flags the control writes stay in the native copy.
            Result = (int)(IntPtr)Messages.SendStructMessage(hwndTC, Messages.TCM_HITTEST, (IntPtr)IntPtr.Zero, pinfo);

            return Result;
        }

        internal static int TabCtrl_GetRowCount([THandle()] IntPtr hwnd)
        {
            int Result = default(int);
            // Returns the number of tab rows, which is more than one only for multi-line tab
            // controls.
            Result = (int)(IntPtr)Windows.SendMessage(hwnd, Messages.TCM_GETROWCOUNT, (IntPtr)IntPtr.Zero, (IntPtr)IntPtr.Zero);

            return Result;
        }


        //-----------------------------------------------------------------------------------------
        // TabCtrl_GetItemRect
        //
        // Description:
        //   Gets the bounding rectangle for a tab in a tab control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool TabCtrl_GetItemRect([THandle()] IntPtr hwnd, int i, ref TRect prc)
        {
            LongBool Result = default(LongBool);
            object rect = prc;
            // The rectangle is in viewport coordinates and comes back through the boxed copy.
            Result = (LongBool)Messages.SendGetStructMessage(hwnd, Messages.TCM_GETITEMRECT, (IntPtr)i, ref rect, true);
            prc = (TRect)rect;

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // MonthCal_SetCurSel
        //
        // Description:
        //   Sets the currently selected date in a month calendar control, based
        //   on a value specified in a SYSTEMTIME structure.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool MonthCal_SetCurSel([THandle()] IntPtr hmc, [In] _SYSTEMTIME pst)
        {
            LongBool Result = default(LongBool);
            // Applies to single-selection calendars. pst is only read.
            Result = (LongBool)Messages.SendStructMessage(hmc, Messages.MCM_SETCURSEL, (IntPtr)IntPtr.Zero, pst);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // MonthCal_SetMaxSelCount
        //
        // Description:
        //   Sets the maximum number of days that can be selected in a month calendar
        //   control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool MonthCal_SetMaxSelCount([THandle()] IntPtr hmc, uint n)
        {
            LongBool Result = default(LongBool);
            // Applies to range-selection calendars, with n in wParam.
            Result = (LongBool)Windows.SendMessage(hmc, Messages.MCM_SETMAXSELCOUNT, (IntPtr)n, (IntPtr)IntPtr.Zero);

            return Result;
        }



        internal static LongBool MonthCal_SetSelRange([THandle()] IntPtr hmc, _SYSTEMTIME[] rgst)
        {
            LongBool Result = default(LongBool);

            // A non-null array is replaced by a clone, so the array passed on is a different
            // object from the caller's; cloning a struct array copies the element values. A null
            // array passes through unchanged.
            if (rgst != null)
            {
                rgst = rgst.Clone() as _SYSTEMTIME[];
            }
            // Expects two elements: the first and the last selected day.
            Result = (LongBool)SendArrayMessage(hmc, Messages.MCM_SETSELRANGE, (IntPtr)IntPtr.Zero, rgst);

            return Result;
        }

        internal static LongBool MonthCal_GetMinReqRect([THandle()] IntPtr hmc, ref TRect prc)
        {
            LongBool Result = default(LongBool);
            object rect = prc;
            // Returns the minimum size needed to show one full month.
            Result = (LongBool)Messages.SendGetStructMessage(hmc, Messages.MCM_GETMINREQRECT, (IntPtr)IntPtr.Zero, ref rect, false);
            prc = (TRect)rect;

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // MonthCal_SetColor
        //
        // Description:
        //   Sets the specified color to be used in a month calendar control.
        //
        //-----------------------------------------------------------------------------------------
        internal static uint MonthCal_SetColor([THandle()] IntPtr hmc, int iColor, uint clr)
        {
            uint Result = default(uint);
            // iColor picks the calendar part (an MCSC_* value). Returns the previous colour.
            Result = (uint)(IntPtr)Windows.SendMessage(hmc, Messages.MCM_SETCOLOR, (IntPtr)iColor, (IntPtr)clr);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // MonthCal_SetFirstDayOfWeek
        //
        // Description:
        //   Sets the first day of the week in the month calendar control.
        //
        //-----------------------------------------------------------------------------------------
        internal static int MonthCal_SetFirstDayOfWeek([THandle()] IntPtr hmc, int iDay)
        {
            int Result = default(int);
            // iDay goes in lParam with wParam zero, where 0 is Monday through 6 Sunday. The reply
            // packs the previous first day into its low word.
            Result = (int)(IntPtr)Windows.SendMessage(hmc, Messages.MCM_SETFIRSTDAYOFWEEK, (IntPtr)IntPtr.Zero, (IntPtr)iDay);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // Monthcal_SetRange
        //
        // Description:
        //   Sets the date range for obtaining display information, using the
        //   MCN_GETDAYSTATE notification message.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool Monthcal_SetRange([THandle()] IntPtr hmc, uint gdtr, _SYSTEMTIME[] rgst)
        {
            LongBool Result = default(LongBool);

            // Same cloning step as MonthCal_SetSelRange; null passes through.
            if (rgst != null)
            {
                rgst = rgst.Clone() as _SYSTEMTIME[];
            }
            // gdtr (GDTR_MIN, GDTR_MAX or both) says which elements apply: element 0 is the
            // minimum and element 1 the maximum.
            Result = (LongBool)SendArrayMessage(hmc, Messages.MCM_SETRANGE, (IntPtr)gdtr, rgst);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // MonthCal_SetMonthDelta
        //
        // Description:
        //   Sets the number of months that is added or subtracted when the user
        //   clicks a next or previous button.
        //
        //-----------------------------------------------------------------------------------------
        internal static int MonthCal_SetMonthDelta([THandle()] IntPtr hmc, int n)
        {
            int Result = default(int);
            // Returns the previous delta. n = 0 resets the delta to its default, which is the
            // number of months shown.
            Result = (int)(IntPtr)Windows.SendMessage(hmc, Messages.MCM_SETMONTHDELTA, (IntPtr)n, (IntPtr)IntPtr.Zero);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // DateTime_SetSystemTime
        //
        // Description:
        //   Sets the system time for a date-time picker control.
        //   wParam - This field is interpreted as a flag to indicate the status
        //   of the control after the message has been sent. If this field is set
        //   to GDT_NONE, the control contains no date information and is displayed
        //   using the control's standard style. If this field is set to GDT_VALID,
        //   the control contains valid date and time information.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool DateTime_SetSystemTime([THandle()] IntPtr hdp, uint gd, [In] _SYSTEMTIME pst)
        {
            LongBool Result = default(LongBool);
            // pst is only read, and with GDT_NONE its contents are ignored.
            Result = (LongBool)Messages.SendStructMessage(hdp, Messages.DTM_SETSYSTEMTIME, (IntPtr)gd, pst);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // DateTime_SetRange
        //
        // Description:
        //   Sets minimum and maximum allowable system times for a date and time
        //   picker (DTP) control.
        //
        //-----------------------------------------------------------------------------------------
 
        internal static LongBool DateTime_SetRange([THandle()] IntPtr hdp, uint gdtr, _SYSTEMTIME[] rgst)
        {
            LongBool Result = default(LongBool);

            // Same cloning step as the month-calendar range setters; null passes through.
            if (rgst != null)
            {
                rgst = rgst.Clone() as _SYSTEMTIME[];
            }
            // gdtr says which of the two elements, minimum first and then maximum, the control
            // applies.
            Result = (LongBool)SendArrayMessage(hdp, Messages.DTM_SETRANGE, (IntPtr)gdtr, rgst);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // DateTime_SetFormat
        //
        // Description:
        //   Sets the display for a date and time picker (DTP) control using date
        //   and time formatting.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool DateTime_SetFormat([THandle()] IntPtr hdp, string sz)
        {
            LongBool Result = default(LongBool);

            // Picks DTM_SETFORMATA or DTM_SETFORMATW to match the platform character size.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                Result = (LongBool)(IntPtr)Messages.SendTextMessage(hdp, Messages.DTM_SETFORMATA, (IntPtr)IntPtr.Zero, sz);
            }
            else
            {
                Result = (LongBool)(IntPtr)Messages.SendTextMessage(hdp, Messages.DTM_SETFORMATW, (IntPtr)IntPtr.Zero, sz);
            }

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // DateTime_SetMonthCalColor
        //
        // Description:
        //   Sets the color for a given portion of a month calendar control
        //   that is displayed by a date and time picker (DTP) control.
        //
        //-----------------------------------------------------------------------------------------
        internal static uint DateTime_SetMonthCalColor([THandle()] IntPtr hdp, uint iColor, uint clr)
        {
            uint Result = default(uint);
            // iColor picks the calendar part. Returns the previous colour.
            Result = (uint)(IntPtr)Windows.SendMessage(hdp, Messages.DTM_SETMCCOLOR, (IntPtr)iColor, (IntPtr)clr);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // DateTime_GetMonthCal
        //
        // Description:
        //   Retrieves the handle to the month-calendar child control of a date
        //   and time picker (DTP) control.
        //
        //-----------------------------------------------------------------------------------------
        [return: THandle]
        internal static IntPtr DateTime_GetMonthCal([THandle()] IntPtr hdp)
        {
            IntPtr Result = default(IntPtr);
            // Returns zero unless the drop-down calendar is currently shown.
            Result = Windows.SendMessage(hdp, Messages.DTM_GETMONTHCAL, (IntPtr)IntPtr.Zero, (IntPtr)IntPtr.Zero);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // Button_SetImagelist
        //
        // Description:
        //   Sets the image list for a button control.
        //
        //-----------------------------------------------------------------------------------------

        internal static LongBool Button_SetImageList([THandle()] IntPtr hwnd, [In] BUTTON_IMAGELIST pbuttonImagelist)
        {
            LongBool Result = default(LongBool);
            // pbuttonImagelist is input only and names the image list, margins and alignment.
            Result = (LongBool)(IntPtr)Messages.SendStructMessage(hwnd, Messages.BCM_SETIMAGELIST, (IntPtr)IntPtr.Zero, pbuttonImagelist);

            return Result;
        }





        //-----------------------------------------------------------------------------------------
        // Button_SetNote
        //
        // Description:
        //   Sets the note for a button control.
        //
        //-----------------------------------------------------------------------------------------
        internal static LongBool Button_SetNote([THandle()] IntPtr hwnd, string psz)
        {
            LongBool Result = default(LongBool);
            // Unlike the other text wrappers, this one has no A/W branch: BCM_SETNOTE has a single
            // form, and it affects only command-link buttons.
            Result = (LongBool)Messages.SendTextMessage(hwnd, Messages.BCM_SETNOTE, (IntPtr)IntPtr.Zero, psz);

            return Result;
        }

    }
    

}
