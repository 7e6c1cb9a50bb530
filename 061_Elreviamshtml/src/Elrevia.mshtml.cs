/*
 * Declares delegate types that give the handler signatures for a set of HTML text container
 * events, with one delegate for each event name. Every delegate is marked ComVisible(false), so
 * these types are hidden from COM even if the assembly is visible. Most take no arguments and
 * return either void or bool. Only the Events2 onselectstart delegate carries data: an
 * IHTMLEventObj passed in as a COM interface. The types share no state and need no call order,
 * since they are signatures only.
 */
namespace Elrevia.mshtml 
{

    using System.Runtime.InteropServices;
    
    
    
    /// <summary>
    /// The parameter is marked In and marshaled as UnmanagedType.Interface, so the event object
    /// arrives as an interface pointer that flows into the handler only and is not marshaled back
    /// out. It is the one delegate here whose signature carries event data. The parameterless
    /// HTMLTextContainerEvents_ handlers below have none, so they must get any event detail some
    /// other way.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents2_onselectstartEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
    
    /// <summary>
    /// Void-returning handlers like this one hand nothing back to whoever invokes them, so
    /// subscribers can only react to the event. When several methods are combined into one
    /// instance, invoking it runs each of them in the order they were added.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onactivateEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onafterupdateEventHandler();
    
    /// <summary>
    /// Bool-returning handlers give a value back to the invoker. If several methods are combined
    /// into one instance of such a delegate, invoking it runs all of them but yields only the last
    /// subscriber's return value, and the earlier results are discarded.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onbeforeactivateEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onbeforecopyEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onbeforecutEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onbeforedeactivateEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onbeforeeditfocusEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onbeforepasteEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onbeforeupdateEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onblurEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_oncellchangeEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onchangeEventHandler();
    
    /// <summary>
    /// Onclick returns bool while the onmousedown, onmouseup and onmousemove handlers further down
    /// return void. A handler's shape therefore depends on the event and must match exactly when
    /// subscribing, because a method with the wrong return type will not convert to the delegate.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onclickEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_oncontextmenuEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_oncontrolselectEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_oncopyEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_oncutEventHandler();
    
    /// <summary>
    /// The three data events here (ondataavailable, ondatasetchanged and ondatasetcomplete) all use
    /// the void shape, so their handlers have no way to return a result.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_ondataavailableEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_ondatasetchangedEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_ondatasetcompleteEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_ondblclickEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_ondeactivateEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_ondragEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_ondragendEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_ondragenterEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_ondragleaveEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_ondragoverEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_ondragstartEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_ondropEventHandler();
    
    /// <summary>
    /// Onerrorupdate returns bool, while the related onafterupdate above returns void and
    /// onbeforeupdate returns bool. Within one family the return type differs event by event, so
    /// each must be checked on its own.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onerrorupdateEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onfilterchangeEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onfocusEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onfocusinEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onfocusoutEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onhelpEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onkeydownEventHandler();
    
    /// <summary>
    /// Onkeypress returns bool, but the onkeydown and onkeyup delegates around it return void, even
    /// though all three belong to keyboard input.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onkeypressEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onkeyupEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onlayoutcompleteEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onlosecaptureEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onmousedownEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onmouseenterEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onmouseleaveEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onmousemoveEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onmouseoutEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onmouseoverEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onmouseupEventHandler();
    
    /// <summary>
    /// Onmousewheel is the only onmouse delegate in this file that returns bool. Every other
    /// onmouse handler above it returns void.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onmousewheelEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onmoveEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onmoveendEventHandler();
    
    /// <summary>
    /// Onmovestart returns bool, while onmove and onmoveend return void. The resize group below
    /// follows the same pattern, with only onresizestart returning bool.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onmovestartEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onpageEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onpasteEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onpropertychangeEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onreadystatechangeEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onresizeEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onresizeendEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onresizestartEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onrowenterEventHandler();
    
    /// <summary>
    /// Onrowexit returns bool, while the matching onrowenter above returns void.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onrowexitEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onrowsdeleteEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onrowsinsertedEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onscrollEventHandler();
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void HTMLTextContainerEvents_onselectEventHandler();
    
    /// <summary>
    /// This parameterless onselectstart delegate is a separate type from the Events2 one at the top
    /// of the file. Delegate types with different signatures are not interchangeable, so a handler
    /// written for one cannot be attached where the other is expected.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate bool HTMLTextContainerEvents_onselectstartEventHandler();
}
