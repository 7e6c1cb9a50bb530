/*
 * Declares the managed event surface of a text input element: every member is an event typed by
 * its own delegate, and each delegate declared alongside it takes a single IHTMLEventObj passed in
 * as a COM interface. Code holding an object that implements this interface subscribes with += and
 * unsubscribes with -=, supplying a method whose signature matches that event's delegate exactly.
 * The delegates split between bool and void returns, so handlers are not interchangeable across
 * events even though they share one parameter type. The interface is marked not visible to COM, so
 * it is meant for managed callers.
 */
namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// 0x10 is the FHidden flag of TypeLibTypeFlags, marking the type hidden in type library terms;
    /// ComVisible(false) keeps it from being exposed to COM.
    /// </summary>
    [TypeLibType((short) 0x10), ComVisible(false)]
    public interface HTMLInputTextElementEvents2_Event
    {
        /// <summary>
        /// onabort's delegate returns void, so a handler has no value to pass back for this event.
        /// </summary>
        event HTMLInputTextElementEvents2_onabortEventHandler onabort;

        event HTMLInputTextElementEvents2_onactivateEventHandler onactivate;

        event HTMLInputTextElementEvents2_onafterupdateEventHandler onafterupdate;

        /// <summary>
        /// Each onbefore* event here uses a bool-returning delegate, while plain counterparts such
        /// as onactivate and ondeactivate return void.
        /// </summary>
        event HTMLInputTextElementEvents2_onbeforeactivateEventHandler onbeforeactivate;

        event HTMLInputTextElementEvents2_onbeforecopyEventHandler onbeforecopy;

        event HTMLInputTextElementEvents2_onbeforecutEventHandler onbeforecut;

        event HTMLInputTextElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate;

        event HTMLInputTextElementEvents2_onbeforepasteEventHandler onbeforepaste;

        event HTMLInputTextElementEvents2_onbeforeupdateEventHandler onbeforeupdate;

        event HTMLInputTextElementEvents2_onblurEventHandler onblur;

        event HTMLInputTextElementEvents2_oncellchangeEventHandler oncellchange;

        /// <summary>
        /// onchange and onclick handlers must return bool; a void method written for a mouse event
        /// will not bind to them.
        /// </summary>
        event HTMLInputTextElementEvents2_onchangeEventHandler onchange;

        event HTMLInputTextElementEvents2_onclickEventHandler onclick;

        event HTMLInputTextElementEvents2_oncontextmenuEventHandler oncontextmenu;

        event HTMLInputTextElementEvents2_oncontrolselectEventHandler oncontrolselect;

        event HTMLInputTextElementEvents2_oncopyEventHandler oncopy;

        event HTMLInputTextElementEvents2_oncutEventHandler oncut;

        event HTMLInputTextElementEvents2_ondataavailableEventHandler ondataavailable;

        event HTMLInputTextElementEvents2_ondatasetchangedEventHandler ondatasetchanged;

        event HTMLInputTextElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete;

        event HTMLInputTextElementEvents2_ondblclickEventHandler ondblclick;

        event HTMLInputTextElementEvents2_ondeactivateEventHandler ondeactivate;

        /// <summary>
        /// Within the drag group, ondragend and ondragleave return void, while ondrag, ondragenter,
        /// ondragover, ondragstart and ondrop return bool.
        /// </summary>
        event HTMLInputTextElementEvents2_ondragEventHandler ondrag;

        event HTMLInputTextElementEvents2_ondragendEventHandler ondragend;

        event HTMLInputTextElementEvents2_ondragenterEventHandler ondragenter;

        event HTMLInputTextElementEvents2_ondragleaveEventHandler ondragleave;

        event HTMLInputTextElementEvents2_ondragoverEventHandler ondragover;

        event HTMLInputTextElementEvents2_ondragstartEventHandler ondragstart;

        event HTMLInputTextElementEvents2_ondropEventHandler ondrop;

        /// <summary>
        /// onerror takes a void-returning handler, whereas onerrorupdate takes a bool-returning
        /// one.
        /// </summary>
        event HTMLInputTextElementEvents2_onerrorEventHandler onerror;

        event HTMLInputTextElementEvents2_onerrorupdateEventHandler onerrorupdate;

        event HTMLInputTextElementEvents2_onfilterchangeEventHandler onfilterchange;

        /// <summary>
        /// The three focus events here and onblur above all use void-returning delegates.
        /// </summary>
        event HTMLInputTextElementEvents2_onfocusEventHandler onfocus;

        event HTMLInputTextElementEvents2_onfocusinEventHandler onfocusin;

        event HTMLInputTextElementEvents2_onfocusoutEventHandler onfocusout;

        event HTMLInputTextElementEvents2_onhelpEventHandler onhelp;

        /// <summary>
        /// Of the key events only onkeypress returns bool; onkeydown and onkeyup return void.
        /// </summary>
        event HTMLInputTextElementEvents2_onkeydownEventHandler onkeydown;

        event HTMLInputTextElementEvents2_onkeypressEventHandler onkeypress;

        event HTMLInputTextElementEvents2_onkeyupEventHandler onkeyup;

        event HTMLInputTextElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete;

        event HTMLInputTextElementEvents2_onloadEventHandler onload;

        event HTMLInputTextElementEvents2_onlosecaptureEventHandler onlosecapture;

        /// <summary>
        /// Every mouse event from onmousedown through onmouseup returns void; onmousewheel is the
        /// single bool exception.
        /// </summary>
        event HTMLInputTextElementEvents2_onmousedownEventHandler onmousedown;

        event HTMLInputTextElementEvents2_onmouseenterEventHandler onmouseenter;

        event HTMLInputTextElementEvents2_onmouseleaveEventHandler onmouseleave;

        event HTMLInputTextElementEvents2_onmousemoveEventHandler onmousemove;

        event HTMLInputTextElementEvents2_onmouseoutEventHandler onmouseout;

        event HTMLInputTextElementEvents2_onmouseoverEventHandler onmouseover;

        event HTMLInputTextElementEvents2_onmouseupEventHandler onmouseup;

        event HTMLInputTextElementEvents2_onmousewheelEventHandler onmousewheel;

        /// <summary>
        /// The move and resize groups share one pattern: the start event returns bool, the plain
        /// and end events return void.
        /// </summary>
        event HTMLInputTextElementEvents2_onmoveEventHandler onmove;

        event HTMLInputTextElementEvents2_onmoveendEventHandler onmoveend;

        event HTMLInputTextElementEvents2_onmovestartEventHandler onmovestart;

        event HTMLInputTextElementEvents2_onpageEventHandler onpage;

        event HTMLInputTextElementEvents2_onpasteEventHandler onpaste;

        event HTMLInputTextElementEvents2_onpropertychangeEventHandler onpropertychange;

        event HTMLInputTextElementEvents2_onreadystatechangeEventHandler onreadystatechange;

        event HTMLInputTextElementEvents2_onresizeEventHandler onresize;

        event HTMLInputTextElementEvents2_onresizeendEventHandler onresizeend;

        event HTMLInputTextElementEvents2_onresizestartEventHandler onresizestart;

        event HTMLInputTextElementEvents2_onrowenterEventHandler onrowenter;

        event HTMLInputTextElementEvents2_onrowexitEventHandler onrowexit;

        event HTMLInputTextElementEvents2_onrowsdeleteEventHandler onrowsdelete;

        event HTMLInputTextElementEvents2_onrowsinsertedEventHandler onrowsinserted;

        event HTMLInputTextElementEvents2_onscrollEventHandler onscroll;

        event HTMLInputTextElementEvents2_onselectEventHandler onselect;

        event HTMLInputTextElementEvents2_onselectstartEventHandler onselectstart;
    }
}
