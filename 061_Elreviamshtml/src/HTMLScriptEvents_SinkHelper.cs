/*
 * Forwards events to handler delegates held in m_…Delegate fields of this partial class, with one
 * public method per event name. Each method calls its handler only when one has been assigned.
 * Methods whose handler yields a bool pass that value back to the caller and otherwise return
 * false; the rest return nothing. Because of ClassInterface(ClassInterfaceType.None), COM interop
 * generates no class interface, so COM callers reach these methods only through interfaces the
 * class implements. The internal constructor zeroes the cookie and sets the handler fields to
 * null, leaving each method inert until a handler is stored.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Elrevia.mshtml
{
[ClassInterface(ClassInterfaceType.None)]
public sealed partial class HTMLScriptEvents_SinkHelper
{
  /// <summary>
  /// Invokes the stored handler with no arguments; when none is set, raising onerror does nothing
  /// and the caller continues normally.
  /// </summary>
  public void onerror()
	{
		// Testing for null before the call keeps an unassigned field from throwing
		// NullReferenceException on invocation; the same pattern guards every dispatch method
		// below.
		if(m_onerrorDelegate != null)
			m_onerrorDelegate();
	}

  public void onfocusout()
	{
		if(m_onfocusoutDelegate != null)
			m_onfocusoutDelegate();
	}

  public void onfocusin()
	{
		if(m_onfocusinDelegate != null)
			m_onfocusinDelegate();
	}

  public void ondeactivate()
	{
		if(m_ondeactivateDelegate != null)
			m_ondeactivateDelegate();
	}

  public void onactivate()
	{
		if(m_onactivateDelegate != null)
			m_onactivateDelegate();
	}

  /// <summary>
  /// First of the bool-returning methods: the handler's result becomes the method's result, so the
  /// handler's answer for the wheel event is exactly what the caller receives.
  /// </summary>
  public bool onmousewheel()
	{
		if(m_onmousewheelDelegate != null)
			return m_onmousewheelDelegate();
    // Reached only when no handler is assigned, so for example a caller raising onmousewheel on a
    // fresh sink gets false rather than an exception.
    return false;
	}

  public void onmouseleave()
	{
		if(m_onmouseleaveDelegate != null)
			m_onmouseleaveDelegate();
	}

  public void onmouseenter()
	{
		if(m_onmouseenterDelegate != null)
			m_onmouseenterDelegate();
	}

  public void onresizeend()
	{
		if(m_onresizeendDelegate != null)
			m_onresizeendDelegate();
	}

  /// <summary>
  /// onresizestart returns a bool while the matching onresizeend above is void, so only the start
  /// of a resize can report a value back to the caller.
  /// </summary>
  public bool onresizestart()
	{
		if(m_onresizestartDelegate != null)
			return m_onresizestartDelegate();
    return false;
	}

  public void onmoveend()
	{
		if(m_onmoveendDelegate != null)
			m_onmoveendDelegate();
	}

  /// <summary>
  /// Same split as resize: onmovestart hands back its handler's bool, whereas onmove and onmoveend
  /// only notify.
  /// </summary>
  public bool onmovestart()
	{
		if(m_onmovestartDelegate != null)
			return m_onmovestartDelegate();
    return false;
	}

  public bool oncontrolselect()
	{
		if(m_oncontrolselectDelegate != null)
			return m_oncontrolselectDelegate();
    return false;
	}

  public void onmove()
	{
		if(m_onmoveDelegate != null)
			m_onmoveDelegate();
	}

  /// <summary>
  /// onbeforeactivate returns a value, unlike onactivate and ondeactivate, which just run their
  /// handlers.
  /// </summary>
  public bool onbeforeactivate()
	{
		if(m_onbeforeactivateDelegate != null)
			return m_onbeforeactivateDelegate();
    return false;
	}

  public bool onbeforedeactivate()
	{
		if(m_onbeforedeactivateDelegate != null)
			return m_onbeforedeactivateDelegate();
    return false;
	}

  public void onpage()
	{
		if(m_onpageDelegate != null)
			m_onpageDelegate();
	}

  public void onlayoutcomplete()
	{
		if(m_onlayoutcompleteDelegate != null)
			m_onlayoutcompleteDelegate();
	}

  public void onbeforeeditfocus()
	{
		if(m_onbeforeeditfocusDelegate != null)
			m_onbeforeeditfocusDelegate();
	}

  public void onreadystatechange()
	{
		if(m_onreadystatechangeDelegate != null)
			m_onreadystatechangeDelegate();
	}

  public void oncellchange()
	{
		if(m_oncellchangeDelegate != null)
			m_oncellchangeDelegate();
	}

  public void onrowsinserted()
	{
		if(m_onrowsinsertedDelegate != null)
			m_onrowsinsertedDelegate();
	}

  public void onrowsdelete()
	{
		if(m_onrowsdeleteDelegate != null)
			m_onrowsdeleteDelegate();
	}

  public bool oncontextmenu()
	{
		if(m_oncontextmenuDelegate != null)
			return m_oncontextmenuDelegate();
    return false;
	}

  /// <summary>
  /// If several handlers have been combined into m_onpasteDelegate, invoking it runs each in order
  /// and this method returns only the last one's bool.
  /// </summary>
  public bool onpaste()
	{
		if(m_onpasteDelegate != null)
			return m_onpasteDelegate();
    return false;
	}

  public bool onbeforepaste()
	{
		if(m_onbeforepasteDelegate != null)
			return m_onbeforepasteDelegate();
    return false;
	}

  public bool oncopy()
	{
		if(m_oncopyDelegate != null)
			return m_oncopyDelegate();
    return false;
	}

  public bool onbeforecopy()
	{
		if(m_onbeforecopyDelegate != null)
			return m_onbeforecopyDelegate();
    return false;
	}

  public bool oncut()
	{
		if(m_oncutDelegate != null)
			return m_oncutDelegate();
    return false;
	}

  public bool onbeforecut()
	{
		if(m_onbeforecutDelegate != null)
			return m_onbeforecutDelegate();
    return false;
	}

  /// <summary>
  /// ondrop, ondragover, ondragenter, ondrag and ondragstart return the handler's bool, while
  /// ondragleave and ondragend are void.
  /// </summary>
  public bool ondrop()
	{
		if(m_ondropDelegate != null)
			return m_ondropDelegate();
    return false;
	}

  public void ondragleave()
	{
		if(m_ondragleaveDelegate != null)
			m_ondragleaveDelegate();
	}

  public bool ondragover()
	{
		if(m_ondragoverDelegate != null)
			return m_ondragoverDelegate();
    return false;
	}

  public bool ondragenter()
	{
		if(m_ondragenterDelegate != null)
			return m_ondragenterDelegate();
    return false;
	}

  public void ondragend()
	{
		if(m_ondragendDelegate != null)
			m_ondragendDelegate();
	}

  public bool ondrag()
	{
		if(m_ondragDelegate != null)
			return m_ondragDelegate();
    return false;
	}

  public void onresize()
	{
		if(m_onresizeDelegate != null)
			m_onresizeDelegate();
	}

  public void onblur()
	{
		if(m_onblurDelegate != null)
			m_onblurDelegate();
	}

  public void onfocus()
	{
		if(m_onfocusDelegate != null)
			m_onfocusDelegate();
	}

  public void onscroll()
	{
		if(m_onscrollDelegate != null)
			m_onscrollDelegate();
	}

  public void onpropertychange()
	{
		if(m_onpropertychangeDelegate != null)
			m_onpropertychangeDelegate();
	}

  public void onlosecapture()
	{
		if(m_onlosecaptureDelegate != null)
			m_onlosecaptureDelegate();
	}

  public void ondatasetcomplete()
	{
		if(m_ondatasetcompleteDelegate != null)
			m_ondatasetcompleteDelegate();
	}

  public void ondataavailable()
	{
		if(m_ondataavailableDelegate != null)
			m_ondataavailableDelegate();
	}

  public void ondatasetchanged()
	{
		if(m_ondatasetchangedDelegate != null)
			m_ondatasetchangedDelegate();
	}

  public void onrowenter()
	{
		if(m_onrowenterDelegate != null)
			m_onrowenterDelegate();
	}

  /// <summary>
  /// onrowexit forwards its handler's bool, whereas onrowenter above it returns nothing.
  /// </summary>
  public bool onrowexit()
	{
		if(m_onrowexitDelegate != null)
			return m_onrowexitDelegate();
    return false;
	}

  public bool onerrorupdate()
	{
		if(m_onerrorupdateDelegate != null)
			return m_onerrorupdateDelegate();
    return false;
	}

  public void onafterupdate()
	{
		if(m_onafterupdateDelegate != null)
			m_onafterupdateDelegate();
	}

  /// <summary>
  /// onbeforeupdate returns its handler's bool, while onafterupdate just above it returns nothing.
  /// </summary>
  public bool onbeforeupdate()
	{
		if(m_onbeforeupdateDelegate != null)
			return m_onbeforeupdateDelegate();
    return false;
	}

  public bool ondragstart()
	{
		if(m_ondragstartDelegate != null)
			return m_ondragstartDelegate();
    return false;
	}

  public void onfilterchange()
	{
		if(m_onfilterchangeDelegate != null)
			m_onfilterchangeDelegate();
	}

  public bool onselectstart()
	{
		if(m_onselectstartDelegate != null)
			return m_onselectstartDelegate();
    return false;
	}

  public void onmouseup()
	{
		if(m_onmouseupDelegate != null)
			m_onmouseupDelegate();
	}

  public void onmousedown()
	{
		if(m_onmousedownDelegate != null)
			m_onmousedownDelegate();
	}

  public void onmousemove()
	{
		if(m_onmousemoveDelegate != null)
			m_onmousemoveDelegate();
	}

  public void onmouseover()
	{
		if(m_onmouseoverDelegate != null)
			m_onmouseoverDelegate();
	}

  public void onmouseout()
	{
		if(m_onmouseoutDelegate != null)
			m_onmouseoutDelegate();
	}

  public void onkeyup()
	{
		if(m_onkeyupDelegate != null)
			m_onkeyupDelegate();
	}

  public void onkeydown()
	{
		if(m_onkeydownDelegate != null)
			m_onkeydownDelegate();
	}

  public bool onkeypress()
	{
		if(m_onkeypressDelegate != null)
			return m_onkeypressDelegate();
    return false;
	}

  public bool ondblclick()
	{
		if(m_ondblclickDelegate != null)
			return m_ondblclickDelegate();
    return false;
	}

  /// <summary>
  /// A null m_onclickDelegate yields false here, the same as a handler that explicitly returns
  /// false; the caller cannot tell the two apart.
  /// </summary>
  public bool onclick()
	{
		if(m_onclickDelegate != null)
			return m_onclickDelegate();
    return false;
	}

  /// <summary>
  /// Last of the dispatch methods; like the other bool methods it returns false when no handler is
  /// attached.
  /// </summary>
  public bool onhelp()
	{
		if(m_onhelpDelegate != null)
			return m_onhelpDelegate();
    return false;
	}

  /// <summary>
  /// Internal, so only code in this assembly can construct a sink; the object starts with no
  /// handlers and a zero cookie.
  /// </summary>
  internal HTMLScriptEvents_SinkHelper()
  {
		// The cookie field starts at zero before any other value is stored in it.
		m_dwCookie = 0;
		// With each handler field set to null, every method above takes its no-op or return-false
		// path until a handler is assigned.
		m_onerrorDelegate = null;
		m_onfocusoutDelegate = null;
		m_onfocusinDelegate = null;
		m_ondeactivateDelegate = null;
		m_onactivateDelegate = null;
		m_onmousewheelDelegate = null;
		m_onmouseleaveDelegate = null;
		m_onmouseenterDelegate = null;
		m_onresizeendDelegate = null;
		m_onresizestartDelegate = null;
		m_onmoveendDelegate = null;
		m_onmovestartDelegate = null;
		m_oncontrolselectDelegate = null;
		m_onmoveDelegate = null;
		m_onbeforeactivateDelegate = null;
		m_onbeforedeactivateDelegate = null;
		m_onpageDelegate = null;
		m_onlayoutcompleteDelegate = null;
		m_onbeforeeditfocusDelegate = null;
		m_onreadystatechangeDelegate = null;
		m_oncellchangeDelegate = null;
		m_onrowsinsertedDelegate = null;
		m_onrowsdeleteDelegate = null;
		m_oncontextmenuDelegate = null;
		m_onpasteDelegate = null;
		m_onbeforepasteDelegate = null;
		m_oncopyDelegate = null;
		m_onbeforecopyDelegate = null;
		m_oncutDelegate = null;
		m_onbeforecutDelegate = null;
		m_ondropDelegate = null;
		m_ondragleaveDelegate = null;
		m_ondragoverDelegate = null;
		m_ondragenterDelegate = null;
		m_ondragendDelegate = null;
		m_ondragDelegate = null;
		m_onresizeDelegate = null;
		m_onblurDelegate = null;
		m_onfocusDelegate = null;
		m_onscrollDelegate = null;
		m_onpropertychangeDelegate = null;
		m_onlosecaptureDelegate = null;
		m_ondatasetcompleteDelegate = null;
		m_ondataavailableDelegate = null;
		m_ondatasetchangedDelegate = null;
		m_onrowenterDelegate = null;
		m_onrowexitDelegate = null;
		m_onerrorupdateDelegate = null;
		m_onafterupdateDelegate = null;
		m_onbeforeupdateDelegate = null;
		m_ondragstartDelegate = null;
		m_onfilterchangeDelegate = null;
		m_onselectstartDelegate = null;
		m_onmouseupDelegate = null;
		m_onmousedownDelegate = null;
		m_onmousemoveDelegate = null;
		m_onmouseoverDelegate = null;
		m_onmouseoutDelegate = null;
		m_onkeyupDelegate = null;
		m_onkeydownDelegate = null;
		m_onkeypressDelegate = null;
		m_ondblclickDelegate = null;
		m_onclickDelegate = null;
		// The final assignment completes construction; handlers are then assigned to these fields
		// one by one, and each event starts dispatching once its own field is set.
		m_onhelpDelegate = null;

  }
}


}
