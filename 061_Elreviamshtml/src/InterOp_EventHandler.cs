/*
 * Declares one delegate type for each event name of the select element, all in the Elrevia.mshtml
 * namespace and all taking no parameters. The types share no state and call nothing; they only fix
 * the shape that a handler method must have. They differ only in return type: some return bool and
 * the rest return void, and a handler bound to one of them must match that return type exactly.
 * The using directive is needed for the ComVisible attribute.
 */
using System.Runtime.InteropServices;

namespace Elrevia.mshtml
{
    /// <summary>
    /// These signatures take no arguments, so a handler gets no event object through its
    /// parameters. Any details about the event have to be read from the element or its document,
    /// not from the call. ComVisible(false) keeps the delegate itself from being exposed to COM.
    /// The attribute repeats on every delegate in this file, so a new signature should copy it.
    /// </summary>
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onactivateEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onafterupdateEventHandler();
    /// <summary>
    /// onbeforeactivate returns bool while onactivate above returns void, so one method can't be
    /// bound to both without a wrapper lambda.
    /// </summary>
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onbeforeactivateEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onbeforecopyEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onbeforecutEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onbeforedeactivateEventHandler();
    /// <summary>
    /// onbeforeeditfocus is a before-named signature that returns void, so the before prefix alone
    /// doesn't tell a handler's return type; check each declaration.
    /// </summary>
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onbeforeeditfocusEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onbeforepasteEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onbeforeupdateEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onblurEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_oncellchangeEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onchangeEventHandler();
    /// <summary>
    /// onclick and ondblclick return bool, while onmousedown and onmouseup further down return
    /// void, so a shared handler for clicks and presses needs two methods or a lambda that adapts
    /// the return.
    /// </summary>
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onclickEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_oncontextmenuEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_oncontrolselectEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_oncopyEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_oncutEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_ondataavailableEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_ondatasetchangedEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_ondatasetcompleteEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_ondblclickEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_ondeactivateEventHandler();
    /// <summary>
    /// Among the drag signatures, ondragend and ondragleave return void and the others, including
    /// ondrop, return bool.
    /// </summary>
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_ondragEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_ondragendEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_ondragenterEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_ondragleaveEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_ondragoverEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_ondragstartEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_ondropEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onerrorupdateEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onfilterchangeEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onfocusEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onfocusinEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onfocusoutEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onhelpEventHandler();
    /// <summary>
    /// Of the three key signatures only onkeypress returns bool; onkeydown and onkeyup return void.
    /// </summary>
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onkeydownEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onkeypressEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onkeyupEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onlayoutcompleteEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onlosecaptureEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onmousedownEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onmouseenterEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onmouseleaveEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onmousemoveEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onmouseoutEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onmouseoverEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onmouseupEventHandler();
    /// <summary>
    /// onmousewheel is the only mouse-named signature here that returns bool; every other onmouse
    /// delegate returns void.
    /// </summary>
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onmousewheelEventHandler();
    /// <summary>
    /// The move and resize groups follow one pattern: only the start signature returns bool, while
    /// the plain and end signatures return void.
    /// </summary>
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onmoveEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onmoveendEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onmovestartEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onpageEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onpasteEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onpropertychangeEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onreadystatechangeEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onresizeEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onresizeendEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onresizestartEventHandler();
    /// <summary>
    /// onrowexit returns bool but onrowenter returns void, and the rowsdelete and rowsinserted
    /// signatures after it return void as well.
    /// </summary>
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onrowenterEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onrowexitEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onrowsdeleteEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onrowsinsertedEventHandler();
    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents_onscrollEventHandler();
    /// <summary>
    /// Changing a return type here, for example from void to bool, breaks every existing method
    /// group or lambda bound to that delegate at compile time, because a delegate's return type
    /// must match its target.
    /// </summary>
    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents_onselectstartEventHandler();
}
