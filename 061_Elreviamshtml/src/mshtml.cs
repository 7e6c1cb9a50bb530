#pragma warning disable 1591

namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    /// <summary>
    /// ComVisible(false) keeps these delegate types out of what COM sees; it does not affect how
    /// managed code raises or handles them.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onbeforeeditfocusEventHandler();

    /// <summary>
    /// Returns bool, unlike the void onbeforeeditfocus delegate above. When several handlers are
    /// combined into one multicast instance, invoking it runs them in order and yields only the
    /// last handler's return value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onbeforepasteEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onbeforeupdateEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onblurEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_oncellchangeEventHandler();

    /// <summary>
    /// Any method that takes no arguments and returns bool can be bound to this type, and its
    /// result goes back to whoever invokes the delegate.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLElementEvents_oncontextmenuEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLElementEvents_oncopyEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_oncutEventHandler();

    /// <summary>
    /// Void delegates such as this one give the caller nothing back, so combining several handlers
    /// just runs each in turn with no result to merge.
    /// </summary>
    [ComVisible(false)]
    public delegate void HTMLElementEvents_ondataavailableEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_ondatasetchangedEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLElementEvents_ondblclickEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_ondeactivateEventHandler();

    /// <summary>
    /// ondrag returns bool while ondragend and ondragleave below return void, so handlers for one
    /// drag sequence cannot all share one method signature.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_ondragEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_ondragendEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_ondragenterEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_ondragleaveEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_ondragoverEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_ondragstartEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_ondropEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLElementEvents_onfilterchangeEventHandler();

    /// <summary>
    /// Invoking a delegate variable that holds no handlers throws NullReferenceException, so code
    /// raising onfocus or its siblings needs a null check or the ?. operator.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLElementEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLElementEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLElementEvents_onhelpEventHandler();

    /// <summary>
    /// keydown and keyup are void, while onkeypress just below returns bool, so the three key
    /// handlers need different signatures.
    /// </summary>
    [ComVisible(false)]
    public delegate void HTMLElementEvents_onkeydownEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onkeypressEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onkeyupEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onlayoutcompleteEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLElementEvents_onmousedownEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmouseenterEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmouseleaveEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmousemoveEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmouseoutEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmouseoverEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmouseupEventHandler();

    /// <summary>
    /// Because this wheel delegate returns bool, a method written for the void mouse delegates
    /// above cannot be bound to it without changing its return type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onmousewheelEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onmoveEventHandler();

    /// <summary>
    /// Paired events differ: onmovestart returns bool and onmoveend returns void, and onresizestart
    /// and onresizeend below follow the same pattern.
    /// </summary>
    [ComVisible(false)]
    public delegate void HTMLElementEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLElementEvents_onmovestartEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLElementEvents_onpasteEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onpropertychangeEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLElementEvents_onresizeEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onresizeendEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onresizestartEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onrowenterEventHandler();

    /// <summary>
    /// onrowexit returns bool, while onrowenter, onrowsdelete and onrowsinserted around it are
    /// void.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onrowexitEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLElementEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLElementEvents_onscrollEventHandler();

    /// <summary>
    /// Delegate types stay distinct even when their signatures match, so an instance of this type
    /// cannot be assigned to another bool-returning delegate here without wrapping it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onselectstartEventHandler();
}
