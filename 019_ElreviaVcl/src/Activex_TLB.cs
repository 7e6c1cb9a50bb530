/*
 * Declares managed views of the OLE embedding interfaces so .NET code can call them on native
 * objects or implement them for native callers: containers, controls and their sites, document
 * objects and views, and the in-place activation objects, frames and sites. Each interface has its
 * interface ID and an IUnknown-based layout. Every method returns its raw HRESULT as an int, so
 * the runtime does not turn failures into exceptions. The interfaces refer to each other through
 * parameters: a document view is created with an in-place site, and a site hands out its frame and
 * document window, so the types work as one set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The Guid is the interface ID the runtime sends to QueryInterface, so it must match the
    /// native one exactly. InterfaceIsIUnknown places the methods below in the slots after
    /// IUnknown's three, in declaration order, with no IDispatch slots between them.
    /// </summary>
    [Guid("0000011B-0000-0000-C000-000000000046")]
    [ComImport]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleContainer
    {
        /// <summary>
        /// PreserveSig means the int is the HRESULT as returned, with a negative value meaning
        /// failure. Callers must test it before trusting chEaten and mkOut. The display name is
        /// marshalled as a null-terminated UTF-16 pointer.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ParseDisplayName([In][MarshalAs(UnmanagedType.Interface)]IBindCtx bc, 
                              [MarshalAs(UnmanagedType.LPWStr)]string pszDisplayName,
                              out int chEaten, 
                              out IMoniker mkOut);
        /// <summary>
        /// grfFlags crosses as a plain int. The enumerator comes back through an out parameter as a
        /// runtime wrapper, which the caller can release early with Marshal.ReleaseComObject
        /// instead of waiting for collection.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int EnumObjects(int grfFlags, 
                        out IEnumUnknown Enum);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int LockContainer(Elrevia.Delphi.LongBool fLock);
    }

    /// <summary>
    /// Because slots are assigned by position, reordering or inserting any method in this
    /// interface, or in those below, makes every later call land on the wrong native function.
    /// </summary>
    [Guid("B196B288-BAB4-101A-B69C-00AA00341D07")]
    [ComImport]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleControl
    {
        /// <summary>
        /// The structure is passed by ref, so the caller's value goes in and the control's
        /// filled-in value is copied back into the same variable.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetControlInfo(ref tagCONTROLINFO ci);
        /// <summary>
        /// The message is passed by address for reading. [In] tells the marshaller it need not copy
        /// changes back, unlike the plain ref message in
        /// IOleInPlaceActiveObject.TranslateAccelerator.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnMnemonic([In] ref tagMSG msg);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnAmbientPropertyChange(int dispid);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int FreezeEvents(Elrevia.Delphi.LongBool bFreeze);
    }

    [Guid("B196B289-BAB4-101A-B69C-00AA00341D07")]
    [ComImport]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleControlSite
    {
        /// <summary>
        /// Takes no arguments. After its info changes, a control calls this on its site, and the
        /// site can then read the new values through IOleControl.GetControlInfo.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnControlInfoChanged();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int LockInPlaceActive(Elrevia.Delphi.LongBool fLock);
        /// <summary>
        /// The result is marshalled from an IDispatch pointer into an object. Callers get a
        /// late-bound wrapper and must cast it to a known interface or call it through dynamic or
        /// reflection.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetExtendedControl([MarshalAs(UnmanagedType.IDispatch)]out object disp);
        /// <summary>
        /// Both points are by ref because flags decide which one is the input and which is written.
        /// The caller must fill whichever point is the source before the call.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int TransformCoords(ref TPoint ptlHimetric, 
                            ref tagPOINTF ptfContainer, 
                            int flags);
        /// <summary>
        /// The site's TranslateAccelerator takes modifier flags. The active object's takes only the
        /// message, and the frame's takes a command ID. Each is a separate slot in its own
        /// interface, so the signatures must not be aligned with one another.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int TranslateAccelerator([In] ref tagMSG msg, int grfModifiers);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnFocus(Elrevia.Delphi.LongBool fGotFocus);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ShowPropertyFrame();
    }

    [Guid("b722bcc5-4e68-101b-a2bc-00aa00404770")]
    [ComImport]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleDocument
    {
        /// <summary>
        /// Creates a view bound to Site, optionally restoring from Stream. A null reference
        /// marshals as a null pointer. The new view arrives as an out parameter and is meaningful
        /// only after a success code.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int CreateView([In][MarshalAs(UnmanagedType.Interface)]IOleInPlaceSite Site, 
                       [In][MarshalAs(UnmanagedType.Interface)]IStream Stream, 
                       uint rsrvd, 
                       out IOleDocumentView View);

        /// <summary>
        /// Status is ref rather than out, so C# requires it to be assigned before the call (for
        /// example 0). The document's flags then come back in the same variable.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetDocMiscStatus(ref uint Status);

        /// <summary>
        /// Results come back through two out parameters, and a successful call may fill just one of
        /// them, so callers should check both for null.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int EnumViews(out IEnumOleDocumentViews Enum,
                      out IOleDocumentView View);
    }

    [Guid("b722bcc7-4e68-101b-a2bc-00aa00404770")]
    [ComImport]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleDocumentSite
    {
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ActivateMe([In][MarshalAs(UnmanagedType.Interface)]IOleDocumentView View);
    }

    [Guid("b722bcc6-4e68-101b-a2bc-00aa00404770")]
    [ComImport]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleDocumentView
    {
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetInPlaceSite([In][MarshalAs(UnmanagedType.Interface)]IOleInPlaceSite Site);

        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetInPlaceSite(out IOleInPlaceSite Site);

        /// <summary>
        /// The document returns as a plain IUnknown wrapper. Casting it to a wanted interface makes
        /// the runtime perform a QueryInterface, which throws InvalidCastException if that
        /// interface is not supported.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetDocument([MarshalAs(UnmanagedType.IUnknown)]out object P);

        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetRect([In] ref TRect View);

        /// <summary>
        /// Unlike SetRect, this rectangle is ref without [In], so the view's values are copied back
        /// into the caller's TRect.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetRect(ref TRect View);

        /// <summary>
        /// Only View is marked [In]. The scroll-bar and size-box rectangles are plain ref and so
        /// are marshalled both in and out.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetRectComplex([In] ref TRect View,
                           ref TRect HScroll, ref TRect VScroll,
                           ref TRect SizeBox);

        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Show(Elrevia.Delphi.LongBool fShow);

        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int UIActivate(Elrevia.Delphi.LongBool fUIActivate);

        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Open();

        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int CloseView(uint dwReserved);

        /// <summary>
        /// SaveViewState writes to the stream and ApplyViewState reads from it. A stream filled by
        /// one must be positioned back at the saved data before it is handed to the other, or the
        /// read starts at its end.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SaveViewState([In][MarshalAs(UnmanagedType.Interface)]IStream pstm);

        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ApplyViewState([In][MarshalAs(UnmanagedType.Interface)]IStream pstm);

        /// <summary>
        /// The copy is attached to NewSite, not to this view's site. NewView is only valid after a
        /// success code.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Clone([In][MarshalAs(UnmanagedType.Interface)]IOleInPlaceSite NewSite, out IOleDocumentView NewView);
    }

    /// <summary>
    /// It begins with GetWindow and ContextSensitiveHelp, as do the other in-place interfaces here.
    /// A C# interface that inherits another does not carry the base methods into its own COM
    /// vtable, so the shared methods are repeated first to keep the slots aligned.
    /// </summary>
    [Guid("00000117-0000-0000-C000-000000000046")]
    [ComImport]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleInPlaceActiveObject
    {
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetWindow([THandle]out System.IntPtr wnd);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);
        /// <summary>
        /// The message here is plain ref, so the marshaller copies it both ways.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int TranslateAccelerator(ref tagMSG msg);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnFrameWindowActivate(Elrevia.Delphi.LongBool fActivate);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnDocWindowActivate(Elrevia.Delphi.LongBool fActivate);
        /// <summary>
        /// rcBorder is input only. fFrameWindow tells whether uiWindow is the frame window or the
        /// document window, and the object resizes its tools for that one.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ResizeBorder([In] ref TRect rcBorder, 
                         [In][MarshalAs(UnmanagedType.Interface)]IOleInPlaceUIWindow uiWindow, 
                         Elrevia.Delphi.LongBool fFrameWindow);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int EnableModeless(Elrevia.Delphi.LongBool fEnable);
    }

    [Guid("00000116-0000-0000-C000-000000000046")]
    [ComImport]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleInPlaceFrame
    {
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetWindow([THandle]out System.IntPtr wnd);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetBorder(out TRect rectBorder);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int RequestBorderSpace([In] ref TRect borderwidths);
        /// <summary>
        /// Takes a raw pointer instead of ref TRect, so a caller can pass IntPtr.Zero, which a ref
        /// parameter cannot express. Otherwise the pointer must address memory holding a TRect that
        /// stays fixed for the whole call, such as pinned or unmanaged memory.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetBorderSpace(IntPtr pborderwidths);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetActiveObject([In][MarshalAs(UnmanagedType.Interface)]IOleInPlaceActiveObject activeObject, 
                            [MarshalAs(UnmanagedType.LPWStr)]string pszObjName);
        /// <summary>
        /// menuWidths is ref so the frame can write back the widths of the menu groups it inserted,
        /// and the caller reads them after the call.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int InsertMenus([THandle]System.IntPtr hmenuShared, 
                        ref tagOleMenuGroupWidths menuWidths);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetMenu([THandle]System.IntPtr hmenuShared,
                    [THandle]System.IntPtr holemenu, 
                    [THandle]System.IntPtr hwndActiveObject);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int RemoveMenus([THandle]System.IntPtr hmenuShared);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetStatusText([MarshalAs(UnmanagedType.LPWStr)]string pszStatusText);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int EnableModeless(Elrevia.Delphi.LongBool fEnable);
        /// <summary>
        /// wID is a ushort, so command identifiers are limited to 0 through 65535. Wider values
        /// have to be narrowed by the caller before this call.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int TranslateAccelerator(ref tagMSG msg, ushort wID);
    }

    [Guid("00000113-0000-0000-C000-000000000046")]
    [ComImport]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IOleInPlaceObject
    {
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetWindow([THandle]out System.IntPtr wnd);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int InPlaceDeactivate();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int UIDeactivate();
        /// <summary>
        /// Both rectangles are input only. The first gives the object's position and the second
        /// limits the part that may be drawn.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetObjectRects([In] ref TRect rcPosRect, [In] ref TRect rcClipRect);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ReactivateAndUndo();
    }

    /// <summary>
    /// Its first six methods repeat IOleInPlaceObject in the same order, so the shared operations
    /// use the same slots in both interfaces. OnWindowMessage and GetDropTarget come after them.
    /// </summary>
    [Guid("1C2056CC-5EF4-101B-8BC8-00AA003E3B29")]
    [ComImport]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleInPlaceObjectWindowless
    {
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetWindow([THandle]out System.IntPtr wnd);

        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int InPlaceDeactivate();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int UIDeactivate();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetObjectRects([In] ref TRect rcPosRect, [In] ref TRect rcClipRect);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ReactivateAndUndo();
        /// <summary>
        /// lResult is ref so the object can write the message's result into the caller's variable.
        /// wParam and lParam are pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnWindowMessage(uint msg, 
                            [THandle]System.IntPtr wParam, 
                            [THandle]System.IntPtr lParam, 
                            [THandle] ref System.IntPtr lResult);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetDropTarget(out IDropTarget pDropTarget);
    }

    [Guid("00000119-0000-0000-C000-000000000046")]
    [ComImport]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleInPlaceSite
    {
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetWindow([THandle]out System.IntPtr wnd);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int CanInPlaceActivate();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnInPlaceActivate();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnUIActivate();
        /// <summary>
        /// All five results come back through out parameters, including two interface wrappers and
        /// two rectangles. They are only meaningful once the returned HRESULT shows success.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetWindowContext(out IOleInPlaceFrame frame, 
                             out IOleInPlaceUIWindow doc,
                             out TRect rcPosRect, 
                             out TRect rcClipRect, 
                             out tagOIFI frameInfo);
        /// <summary>
        /// The point is passed by value, so the site receives a copy and changes to it never reach
        /// the caller.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Scroll(TPoint scrollExtent);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnUIDeactivate(Elrevia.Delphi.LongBool fUndoable);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnInPlaceDeactivate();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DiscardUndoState();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DeactivateAndUndo();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnPosRectChange([In] ref TRect rcPosRect);
    }

    /// <summary>
    /// The first twelve methods copy IOleInPlaceSite in the same order, from GetWindow to
    /// OnPosRectChange. The three extended methods follow, so they occupy the slots after the base
    /// ones.
    /// </summary>
    [Guid("9C2CAD80-3424-11CF-B670-00AA004CD6D8")]
    [ComImport]
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActiveX")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleInPlaceSiteEx
    {
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetWindow([THandle]out System.IntPtr wnd);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int ContextSensitiveHelp(Elrevia.Delphi.LongBool fEnterMode);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int CanInPlaceActivate();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnInPlaceActivate();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnUIActivate();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetWindowContext(out IOleInPlaceFrame frame, out IOleInPlaceUIWindow doc,
                             out TRect rcPosRect, out TRect rcClipRect, out tagOIFI frameInfo);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Scroll(TPoint scrollExtent);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnUIDeactivate(Elrevia.Delphi.LongBool fUndoable);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnInPlaceDeactivate();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DiscardUndoState();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DeactivateAndUndo();
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnPosRectChange([In] ref TRect rcPosRect);
        /// <summary>
        /// fNoRedraw is a raw pointer, so the caller supplies an address the site can write to, or
        /// IntPtr.Zero. In OnInPlaceDeActivateEx the same name is a by-value flag instead.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnInPlaceActivateEx(IntPtr fNoRedraw, 
                                uint dwFlags);
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int OnInPlaceDeActivateEx(Elrevia.Delphi.LongBool fNoRedraw);
        /// <summary>
        /// Takes no arguments. The answer is carried only by the returned HRESULT, which the caller
        /// reads directly because PreserveSig keeps success codes as well as failures.
        /// </summary>
        [return: HRESULT]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int RequestUIActivate();
    }
}
