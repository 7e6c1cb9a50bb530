/*
 * Forwards each call on the HTMLSelectElementEvents2 interface to an optional per-event delegate
 * stored on the sink. Each interface member checks only its own delegate field and, when one is
 * set, calls it with the incoming event object. Members declared to return bool hand back the
 * delegate's result and fall back to false when no delegate is set, while void members simply
 * return. The internal constructor sets the cookie to zero and every delegate field to null, so a
 * new sink does nothing with events until code in the same assembly assigns delegates.
 */
namespace Elrevia.mshtml {
  
  
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public sealed partial class HTMLSelectElementEvents2_SinkHelper : HTMLSelectElementEvents2 {
    
    /// <summary>
    /// Runs the assigned change delegate, if any, synchronously on the caller's thread; an
    /// exception thrown by the delegate is not caught here and propagates back to whoever called
    /// onchange.
    /// </summary>
    public void onchange(IHTMLEventObj a) {
      if ((m_onchangeDelegate != null)) {
        this.m_onchangeDelegate(a);
      }
    }
    
    /// <summary>
    /// Bool-returning members like this one pass the delegate's answer straight back to the caller,
    /// so the delegate alone decides the value: a delegate that returns true makes onmousewheel
    /// return true.
    /// </summary>
    public bool onmousewheel(IHTMLEventObj a) {
      if ((m_onmousewheelDelegate != null)) {
        return this.m_onmousewheelDelegate(a);
      }
      // With no delegate assigned the result defaults to false; every bool-returning member in the
      // class uses this same fallback, so an unhandled event reports false rather than throwing.
      return false;
    }
    
    /// <summary>
    /// The resize members differ in shape: onresizestart below returns a bool while onresizeend and
    /// onresize are void, so only the start member can hand a value back to the caller.
    /// </summary>
    public void onresizeend(IHTMLEventObj a) {
      if ((m_onresizeendDelegate != null)) {
        this.m_onresizeendDelegate(a);
      }
    }
    
    public bool onresizestart(IHTMLEventObj a) {
      if ((m_onresizestartDelegate != null)) {
        return this.m_onresizestartDelegate(a);
      }
      return false;
    }
    
    public void onmoveend(IHTMLEventObj a) {
      if ((m_onmoveendDelegate != null)) {
        this.m_onmoveendDelegate(a);
      }
    }
    
    /// <summary>
    /// The move members follow the same split as resize: onmovestart returns the delegate's bool,
    /// while onmoveend and onmove are void.
    /// </summary>
    public bool onmovestart(IHTMLEventObj a) {
      if ((m_onmovestartDelegate != null)) {
        return this.m_onmovestartDelegate(a);
      }
      return false;
    }
    
    /// <summary>
    /// The event object is forwarded unchanged; the sink neither inspects nor keeps it, so anything
    /// the delegate needs must come from that object itself.
    /// </summary>
    public bool oncontrolselect(IHTMLEventObj a) {
      if ((m_oncontrolselectDelegate != null)) {
        return this.m_oncontrolselectDelegate(a);
      }
      return false;
    }
    
    public void onmove(IHTMLEventObj a) {
      if ((m_onmoveDelegate != null)) {
        this.m_onmoveDelegate(a);
      }
    }
    
    /// <summary>
    /// onfocusout and onfocusin each read only their own field, so assigning one delegate has no
    /// effect on the other; every member in the class is independent in the same way.
    /// </summary>
    public void onfocusout(IHTMLEventObj a) {
      if ((m_onfocusoutDelegate != null)) {
        this.m_onfocusoutDelegate(a);
      }
    }
    
    public void onfocusin(IHTMLEventObj a) {
      if ((m_onfocusinDelegate != null)) {
        this.m_onfocusinDelegate(a);
      }
    }
    
    /// <summary>
    /// The activation members are asymmetric: the two before-members return bool, while onactivate
    /// and ondeactivate are void.
    /// </summary>
    public bool onbeforeactivate(IHTMLEventObj a) {
      if ((m_onbeforeactivateDelegate != null)) {
        return this.m_onbeforeactivateDelegate(a);
      }
      return false;
    }
    
    public bool onbeforedeactivate(IHTMLEventObj a) {
      if ((m_onbeforedeactivateDelegate != null)) {
        return this.m_onbeforedeactivateDelegate(a);
      }
      return false;
    }
    
    public void ondeactivate(IHTMLEventObj a) {
      if ((m_ondeactivateDelegate != null)) {
        this.m_ondeactivateDelegate(a);
      }
    }
    
    public void onactivate(IHTMLEventObj a) {
      if ((m_onactivateDelegate != null)) {
        this.m_onactivateDelegate(a);
      }
    }
    
    public void onmouseleave(IHTMLEventObj a) {
      if ((m_onmouseleaveDelegate != null)) {
        this.m_onmouseleaveDelegate(a);
      }
    }
    
    public void onmouseenter(IHTMLEventObj a) {
      if ((m_onmouseenterDelegate != null)) {
        this.m_onmouseenterDelegate(a);
      }
    }
    
    public void onpage(IHTMLEventObj a) {
      if ((m_onpageDelegate != null)) {
        this.m_onpageDelegate(a);
      }
    }
    
    public void onlayoutcomplete(IHTMLEventObj a) {
      if ((m_onlayoutcompleteDelegate != null)) {
        this.m_onlayoutcompleteDelegate(a);
      }
    }
    
    /// <summary>
    /// Void members give no signal when no delegate is set; the call just returns, so the caller
    /// cannot tell whether anything handled the event.
    /// </summary>
    public void onreadystatechange(IHTMLEventObj a) {
      if ((m_onreadystatechangeDelegate != null)) {
        this.m_onreadystatechangeDelegate(a);
      }
    }
    
    public void oncellchange(IHTMLEventObj a) {
      if ((m_oncellchangeDelegate != null)) {
        this.m_oncellchangeDelegate(a);
      }
    }
    
    public void onrowsinserted(IHTMLEventObj a) {
      if ((m_onrowsinsertedDelegate != null)) {
        this.m_onrowsinsertedDelegate(a);
      }
    }
    
    public void onrowsdelete(IHTMLEventObj a) {
      if ((m_onrowsdeleteDelegate != null)) {
        this.m_onrowsdeleteDelegate(a);
      }
    }
    
    /// <summary>
    /// From oncontextmenu through onbeforecut every member returns bool, each using the shared
    /// false default when its delegate is null.
    /// </summary>
    public bool oncontextmenu(IHTMLEventObj a) {
      if ((m_oncontextmenuDelegate != null)) {
        return this.m_oncontextmenuDelegate(a);
      }
      return false;
    }
    
    public bool onpaste(IHTMLEventObj a) {
      if ((m_onpasteDelegate != null)) {
        return this.m_onpasteDelegate(a);
      }
      return false;
    }
    
    public bool onbeforepaste(IHTMLEventObj a) {
      if ((m_onbeforepasteDelegate != null)) {
        return this.m_onbeforepasteDelegate(a);
      }
      return false;
    }
    
    public bool oncopy(IHTMLEventObj a) {
      if ((m_oncopyDelegate != null)) {
        return this.m_oncopyDelegate(a);
      }
      return false;
    }
    
    public bool onbeforecopy(IHTMLEventObj a) {
      if ((m_onbeforecopyDelegate != null)) {
        return this.m_onbeforecopyDelegate(a);
      }
      return false;
    }
    
    public bool oncut(IHTMLEventObj a) {
      if ((m_oncutDelegate != null)) {
        return this.m_oncutDelegate(a);
      }
      return false;
    }
    
    public bool onbeforecut(IHTMLEventObj a) {
      if ((m_onbeforecutDelegate != null)) {
        return this.m_onbeforecutDelegate(a);
      }
      return false;
    }
    
    /// <summary>
    /// Among the drag members, ondrop, ondragover, ondragenter, ondrag and ondragstart return bool,
    /// whereas ondragleave and ondragend are void.
    /// </summary>
    public bool ondrop(IHTMLEventObj a) {
      if ((m_ondropDelegate != null)) {
        return this.m_ondropDelegate(a);
      }
      return false;
    }
    
    public void ondragleave(IHTMLEventObj a) {
      if ((m_ondragleaveDelegate != null)) {
        this.m_ondragleaveDelegate(a);
      }
    }
    
    public bool ondragover(IHTMLEventObj a) {
      if ((m_ondragoverDelegate != null)) {
        return this.m_ondragoverDelegate(a);
      }
      return false;
    }
    
    public bool ondragenter(IHTMLEventObj a) {
      if ((m_ondragenterDelegate != null)) {
        return this.m_ondragenterDelegate(a);
      }
      return false;
    }
    
    public void ondragend(IHTMLEventObj a) {
      if ((m_ondragendDelegate != null)) {
        this.m_ondragendDelegate(a);
      }
    }
    
    public bool ondrag(IHTMLEventObj a) {
      if ((m_ondragDelegate != null)) {
        return this.m_ondragDelegate(a);
      }
      return false;
    }
    
    public void onresize(IHTMLEventObj a) {
      if ((m_onresizeDelegate != null)) {
        this.m_onresizeDelegate(a);
      }
    }
    
    public void onblur(IHTMLEventObj a) {
      if ((m_onblurDelegate != null)) {
        this.m_onblurDelegate(a);
      }
    }
    
    public void onfocus(IHTMLEventObj a) {
      if ((m_onfocusDelegate != null)) {
        this.m_onfocusDelegate(a);
      }
    }
    
    public void onscroll(IHTMLEventObj a) {
      if ((m_onscrollDelegate != null)) {
        this.m_onscrollDelegate(a);
      }
    }
    
    /// <summary>
    /// The sink adds no filtering of its own, so whenever a delegate is set it receives every call
    /// made to this member, whatever the event object holds.
    /// </summary>
    public void onpropertychange(IHTMLEventObj a) {
      if ((m_onpropertychangeDelegate != null)) {
        this.m_onpropertychangeDelegate(a);
      }
    }
    
    public void onlosecapture(IHTMLEventObj a) {
      if ((m_onlosecaptureDelegate != null)) {
        this.m_onlosecaptureDelegate(a);
      }
    }
    
    public void ondatasetcomplete(IHTMLEventObj a) {
      if ((m_ondatasetcompleteDelegate != null)) {
        this.m_ondatasetcompleteDelegate(a);
      }
    }
    
    public void ondataavailable(IHTMLEventObj a) {
      if ((m_ondataavailableDelegate != null)) {
        this.m_ondataavailableDelegate(a);
      }
    }
    
    public void ondatasetchanged(IHTMLEventObj a) {
      if ((m_ondatasetchangedDelegate != null)) {
        this.m_ondatasetchangedDelegate(a);
      }
    }
    
    public void onrowenter(IHTMLEventObj a) {
      if ((m_onrowenterDelegate != null)) {
        this.m_onrowenterDelegate(a);
      }
    }
    
    /// <summary>
    /// onrowexit, onerrorupdate and onbeforeupdate return bool, while onrowenter, onafterupdate and
    /// the dataset members are void.
    /// </summary>
    public bool onrowexit(IHTMLEventObj a) {
      if ((m_onrowexitDelegate != null)) {
        return this.m_onrowexitDelegate(a);
      }
      return false;
    }
    
    public bool onerrorupdate(IHTMLEventObj a) {
      if ((m_onerrorupdateDelegate != null)) {
        return this.m_onerrorupdateDelegate(a);
      }
      return false;
    }
    
    public void onafterupdate(IHTMLEventObj a) {
      if ((m_onafterupdateDelegate != null)) {
        this.m_onafterupdateDelegate(a);
      }
    }
    
    public bool onbeforeupdate(IHTMLEventObj a) {
      if ((m_onbeforeupdateDelegate != null)) {
        return this.m_onbeforeupdateDelegate(a);
      }
      return false;
    }
    
    public bool ondragstart(IHTMLEventObj a) {
      if ((m_ondragstartDelegate != null)) {
        return this.m_ondragstartDelegate(a);
      }
      return false;
    }
    
    public void onfilterchange(IHTMLEventObj a) {
      if ((m_onfilterchangeDelegate != null)) {
        this.m_onfilterchangeDelegate(a);
      }
    }
    
    public bool onselectstart(IHTMLEventObj a) {
      if ((m_onselectstartDelegate != null)) {
        return this.m_onselectstartDelegate(a);
      }
      return false;
    }
    
    public void onmouseup(IHTMLEventObj a) {
      if ((m_onmouseupDelegate != null)) {
        this.m_onmouseupDelegate(a);
      }
    }
    
    public void onmousedown(IHTMLEventObj a) {
      if ((m_onmousedownDelegate != null)) {
        this.m_onmousedownDelegate(a);
      }
    }
    
    public void onmousemove(IHTMLEventObj a) {
      if ((m_onmousemoveDelegate != null)) {
        this.m_onmousemoveDelegate(a);
      }
    }
    
    public void onmouseover(IHTMLEventObj a) {
      if ((m_onmouseoverDelegate != null)) {
        this.m_onmouseoverDelegate(a);
      }
    }
    
    public void onmouseout(IHTMLEventObj a) {
      if ((m_onmouseoutDelegate != null)) {
        this.m_onmouseoutDelegate(a);
      }
    }
    
    public void onkeyup(IHTMLEventObj a) {
      if ((m_onkeyupDelegate != null)) {
        this.m_onkeyupDelegate(a);
      }
    }
    
    public void onkeydown(IHTMLEventObj a) {
      if ((m_onkeydownDelegate != null)) {
        this.m_onkeydownDelegate(a);
      }
    }
    
    /// <summary>
    /// Among the keyboard members only onkeypress returns bool; onkeyup and onkeydown are void.
    /// </summary>
    public bool onkeypress(IHTMLEventObj a) {
      if ((m_onkeypressDelegate != null)) {
        return this.m_onkeypressDelegate(a);
      }
      return false;
    }
    
    public bool ondblclick(IHTMLEventObj a) {
      if ((m_ondblclickDelegate != null)) {
        return this.m_ondblclickDelegate(a);
      }
      return false;
    }
    
    /// <summary>
    /// onclick and ondblclick return bool, while onmouseup, onmousedown, onmousemove, onmouseover
    /// and onmouseout are void; each delegate field's type must match its member's signature, since
    /// the member either discards or returns what the delegate gives back.
    /// </summary>
    public bool onclick(IHTMLEventObj a) {
      if ((m_onclickDelegate != null)) {
        return this.m_onclickDelegate(a);
      }
      return false;
    }
    
    /// <summary>
    /// onhelp is the last event member here; like the others, it touches no field but its own
    /// delegate.
    /// </summary>
    public bool onhelp(IHTMLEventObj a) {
      if ((m_onhelpDelegate != null)) {
        return this.m_onhelpDelegate(a);
      }
      return false;
    }
    
    /// <summary>
    /// The constructor is internal, so only code in this assembly can create a sink; with
    /// ClassInterfaceType.None on the class, COM callers reach it only through the implemented
    /// event interface and not through a generated class interface.
    /// </summary>
    internal HTMLSelectElementEvents2_SinkHelper() {
      // The cookie starts at zero; none of the event members read or change it.
      this.m_dwCookie = 0;
      // Every delegate starts out null, which puts each member on its no-handler path: void
      // members return at once and bool members return false until a delegate is assigned.
      this.m_onchangeDelegate = null;
      this.m_onmousewheelDelegate = null;
      this.m_onresizeendDelegate = null;
      this.m_onresizestartDelegate = null;
      this.m_onmoveendDelegate = null;
      this.m_onmovestartDelegate = null;
      this.m_oncontrolselectDelegate = null;
      this.m_onmoveDelegate = null;
      this.m_onfocusoutDelegate = null;
      this.m_onfocusinDelegate = null;
      this.m_onbeforeactivateDelegate = null;
      this.m_onbeforedeactivateDelegate = null;
      this.m_ondeactivateDelegate = null;
      this.m_onactivateDelegate = null;
      this.m_onmouseleaveDelegate = null;
      this.m_onmouseenterDelegate = null;
      this.m_onpageDelegate = null;
      this.m_onlayoutcompleteDelegate = null;
      this.m_onreadystatechangeDelegate = null;
      this.m_oncellchangeDelegate = null;
      this.m_onrowsinsertedDelegate = null;
      this.m_onrowsdeleteDelegate = null;
      this.m_oncontextmenuDelegate = null;
      this.m_onpasteDelegate = null;
      this.m_onbeforepasteDelegate = null;
      this.m_oncopyDelegate = null;
      this.m_onbeforecopyDelegate = null;
      this.m_oncutDelegate = null;
      this.m_onbeforecutDelegate = null;
      this.m_ondropDelegate = null;
      this.m_ondragleaveDelegate = null;
      this.m_ondragoverDelegate = null;
      this.m_ondragenterDelegate = null;
      this.m_ondragendDelegate = null;
      this.m_ondragDelegate = null;
      this.m_onresizeDelegate = null;
      this.m_onblurDelegate = null;
      this.m_onfocusDelegate = null;
      this.m_onscrollDelegate = null;
      this.m_onpropertychangeDelegate = null;
      this.m_onlosecaptureDelegate = null;
      this.m_ondatasetcompleteDelegate = null;
      this.m_ondataavailableDelegate = null;
      this.m_ondatasetchangedDelegate = null;
      this.m_onrowenterDelegate = null;
      this.m_onrowexitDelegate = null;
      this.m_onerrorupdateDelegate = null;
      this.m_onafterupdateDelegate = null;
      this.m_onbeforeupdateDelegate = null;
      this.m_ondragstartDelegate = null;
      this.m_onfilterchangeDelegate = null;
      this.m_onselectstartDelegate = null;
      this.m_onmouseupDelegate = null;
      this.m_onmousedownDelegate = null;
      this.m_onmousemoveDelegate = null;
      this.m_onmouseoverDelegate = null;
      this.m_onmouseoutDelegate = null;
      this.m_onkeyupDelegate = null;
      this.m_onkeydownDelegate = null;
      this.m_onkeypressDelegate = null;
      this.m_ondblclickDelegate = null;
      this.m_onclickDelegate = null;
      this.m_onhelpDelegate = null;
    }
  }
}
