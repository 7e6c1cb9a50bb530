/*
 * Declares parameterless delegate types, one for each event name listed in the HTMLImgEvents
 * region, that handlers must match to subscribe to those events. Delegates returning bool pass a
 * value back to whatever invokes them, while the rest return void. Every declaration carries
 * ComVisible(false) from the System.Runtime.InteropServices namespace imported here, so none of
 * these managed delegate types is exposed to COM. There is no shared state and no required call
 * order; the types only fix handler signatures.
 */
using System.Runtime.InteropServices;

namespace Elrevia.mshtml
{
    #region HTMLImgEvents

    /// <summary>
    /// ComVisible applies to each type separately rather than to the whole region, so any delegate
    /// added to this list needs its own ComVisible(false) to match its neighbours.
    /// </summary>
    [ComVisible(false)]
    public delegate void HTMLImgEvents_onabortEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onafterupdateEventHandler();

    /// <summary>
    /// This is the first delegate here that returns bool, so a handler assigned to it must return a
    /// value on every path; a lambda or method returning void will not compile against it.
    /// </summary>
    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onbeforepasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_oncellchangeEventHandler();

    /// <summary>
    /// Click returns bool while mousedown and mouseup further down return void, so code that reuses
    /// one handler method across these events must use separate methods, or wrap a single void
    /// method in lambdas that return a value for the bool delegates.
    /// </summary>
    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_oncopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_oncutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_ondatasetcompleteEventHandler();

    /// <summary>
    /// Changing any delegate here between void and bool breaks every existing handler and every
    /// invocation site at compile time, because both depend on the exact return type.
    /// </summary>
    [ComVisible(false)]
    public delegate bool HTMLImgEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_ondragEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_ondragendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_ondragenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_ondragleaveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_ondragoverEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_ondropEventHandler();

    /// <summary>
    /// Onerror returns void but onerrorupdate below returns bool, even though the names are alike;
    /// check each return type here rather than inferring it from the name.
    /// </summary>
    [ComVisible(false)]
    public delegate void HTMLImgEvents_onerrorEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onfilterchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onhelpEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onlayoutcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onloadEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onmouseenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onmouseleaveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onmouseupEventHandler();

    /// <summary>
    /// Mousewheel is the only mouse delegate in this list that returns bool; every other onmouse
    /// delegate returns void.
    /// </summary>
    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onmoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onmovestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onpasteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onresizeendEventHandler();

    /// <summary>
    /// Of the resize delegates, only resizestart returns bool, and of the move delegates only
    /// movestart does; onmove, onmoveend, onresize and onresizeend return void.
    /// </summary>
    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onresizestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLImgEvents_onscrollEventHandler();

    /// <summary>
    /// None of these delegates takes parameters, so a handler gets no arguments when it is invoked
    /// and must obtain any event details some other way.
    /// </summary>
    [ComVisible(false)]
    public delegate bool HTMLImgEvents_onselectstartEventHandler();

    #endregion

}
