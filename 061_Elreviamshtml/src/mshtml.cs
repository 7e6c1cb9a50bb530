#pragma warning disable 1591

namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    /// <summary>
    /// The 16 passed to TypeLibType is the TypeLibTypeFlags value FHidden, so these delegate types
    /// are marked hidden in type-library terms; it does not affect how managed code raises or
    /// handles them.
    /// </summary>
    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onbeforeeditfocusEventHandler();

    /// <summary>
    /// A bool handler's result is handed back to the browser as the event's return value. Returning
    /// false cancels the default action, so returning false here stops the paste from going ahead.
    /// </summary>
    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onbeforepasteEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onbeforeupdateEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onblurEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_oncellchangeEventHandler();

    /// <summary>
    /// When several handlers are attached to one multicast bool delegate, only the last handler's
    /// return value reaches the browser and the earlier results are lost. That makes cancellation
    /// depend on subscription order.
    /// </summary>
    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onclickEventHandler();

    /// <summary>
    /// Returning false suppresses the browser's own context menu, which lets the application show
    /// its own menu instead.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType((short) 16)]
    public delegate bool HTMLElementEvents_oncontextmenuEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    [TypeLibType((short) 16)]
    public delegate bool HTMLElementEvents_oncopyEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_oncutEventHandler();

    [ComVisible(false)]
    [TypeLibType((short) 16)]
    public delegate void HTMLElementEvents_ondataavailableEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_ondatasetchangedEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    [TypeLibType((short) 16)]
    public delegate bool HTMLElementEvents_ondblclickEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_ondeactivateEventHandler();

    /// <summary>
    /// Among the drag events only drag, dragenter, dragover, dragstart and drop return bool.
    /// Dragend and dragleave are void, so they can observe a drag but never cancel it.
    /// </summary>
    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_ondragEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_ondragendEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_ondragenterEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_ondragleaveEventHandler();

    /// <summary>
    /// The default action is cancelled by returning false from dragover and dragenter, and a page
    /// needs that to mark itself as a valid drop target; a handler that always returns true leaves
    /// the drop refused.
    /// </summary>
    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_ondragoverEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_ondragstartEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_ondropEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onerrorupdateEventHandler();

    [TypeLibType((short) 16)]
    [ComVisible(false)]
    public delegate void HTMLElementEvents_onfilterchangeEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onfocusEventHandler();

    [TypeLibType((short) 16)]
    [ComVisible(false)]
    public delegate void HTMLElementEvents_onfocusinEventHandler();

    [TypeLibType((short) 16)]
    [ComVisible(false)]
    public delegate void HTMLElementEvents_onfocusoutEventHandler();

    [TypeLibType((short) 16)]
    [ComVisible(false)]
    public delegate bool HTMLElementEvents_onhelpEventHandler();

    /// <summary>
    /// Keydown and keyup are void, so only keypress can block a keystroke by returning false.
    /// </summary>
    [TypeLibType((short) 16)]
    [ComVisible(false)]
    public delegate void HTMLElementEvents_onkeydownEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onkeypressEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onkeyupEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onlayoutcompleteEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onlosecaptureEventHandler();

    /// <summary>
    /// All the mouse button and pointer handlers here are void; only click, dblclick and mousewheel
    /// return bool and can cancel.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType((short) 16)]
    public delegate void HTMLElementEvents_onmousedownEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmouseenterEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmouseleaveEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmousemoveEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmouseoutEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    [TypeLibType((short) 16)]
    public delegate void HTMLElementEvents_onmouseoverEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmouseupEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onmousewheelEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmoveEventHandler();

    [TypeLibType((short) 16)]
    [ComVisible(false)]
    public delegate void HTMLElementEvents_onmoveendEventHandler();

    /// <summary>
    /// Movestart and resizestart can veto the operation by returning false, while move, moveend,
    /// resize and resizeend are void and only report on it.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType((short) 16)]
    public delegate bool HTMLElementEvents_onmovestartEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onpageEventHandler();

    [ComVisible(false)]
    [TypeLibType((short) 16)]
    public delegate bool HTMLElementEvents_onpasteEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onpropertychangeEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    [TypeLibType((short) 16)]
    public delegate void HTMLElementEvents_onresizeEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onresizeendEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onresizestartEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onrowenterEventHandler();

    /// <summary>
    /// Rowexit returns bool, so returning false can stop the current row from being left; rowenter
    /// is void.
    /// </summary>
    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onrowexitEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    [TypeLibType((short) 16)]
    public delegate void HTMLElementEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    [TypeLibType((short) 16)]
    public delegate void HTMLElementEvents_onscrollEventHandler();

    [TypeLibType((short) 16)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onselectstartEventHandler();
}
