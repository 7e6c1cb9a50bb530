/*
 * Receives the link element's event calls through the HTMLLinkElementEvents2 interface and hands
 * each one to its own delegate field, so managed code can handle the events. Every interface
 * method reads only its matching m_on...Delegate field. When that field is null, a void method
 * does nothing and a bool method returns false. Otherwise the event object is cast and passed to
 * the delegate, and for bool methods the delegate's result becomes the return value.
 * ClassInterfaceType.None means COM sees the object only through the interfaces it implements. The
 * internal constructor clears m_dwCookie and every delegate field, so a new instance handles no
 * event until a field is assigned.
 */
namespace Elrevia.mshtml
{
	using System.Runtime.InteropServices;

	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLLinkElementEvents2_SinkHelper : HTMLLinkElementEvents2
	{
		/// <summary>
		/// The null test matters because invoking a null delegate throws NullReferenceException, so
		/// an event with no subscriber would otherwise raise an exception back into the caller.
		/// </summary>
		public void onerror(mshtml.IHTMLEventObj a)
		{
			if (m_onerrorDelegate != null)
			{
				// The handler receives the same event object the caller passed, cast to
				// IHTMLEventObj; every forwarding method below does the same cast.
				m_onerrorDelegate((IHTMLEventObj) a);
			}
		}

		/// <summary>
		/// A void event passes nothing back to the caller, so whatever the handler does to the
		/// event object is its only effect.
		/// </summary>
		public void onload(mshtml.IHTMLEventObj a)
		{
			if (m_onloadDelegate != null)
			{
				m_onloadDelegate((IHTMLEventObj) a);
			}
		}

		/// <summary>
		/// Bool events hand the handler's answer back to the caller. The &amp;&amp; short-circuits:
		/// with m_onmousewheelDelegate null the delegate is never invoked and the method returns
		/// false, while a stored handler that returns true makes the method return true.
		/// </summary>
		public bool onmousewheel(mshtml.IHTMLEventObj a)
		{
			return m_onmousewheelDelegate != null && m_onmousewheelDelegate((IHTMLEventObj) a);
		}

		public void onresizeend(mshtml.IHTMLEventObj a)
		{
			if (m_onresizeendDelegate != null)
			{
				m_onresizeendDelegate((IHTMLEventObj) a);
			}
		}

		/// <summary>
		/// Because an empty field yields false, a missing handler and a handler that answers false
		/// look exactly the same to the caller of onresizestart.
		/// </summary>
		public bool onresizestart(mshtml.IHTMLEventObj a)
		{
			return m_onresizestartDelegate != null && m_onresizestartDelegate((IHTMLEventObj) a);
		}

		/// <summary>
		/// Unlike onmovestart above, the end event returns nothing, so its handler cannot influence
		/// the caller through a result.
		/// </summary>
		public void onmoveend(mshtml.IHTMLEventObj a)
		{
			if (m_onmoveendDelegate != null)
			{
				m_onmoveendDelegate((IHTMLEventObj) a);
			}
		}

		public bool onmovestart(mshtml.IHTMLEventObj a)
		{
			return m_onmovestartDelegate != null && m_onmovestartDelegate((IHTMLEventObj) a);
		}

		public bool oncontrolselect(mshtml.IHTMLEventObj a)
		{
			return m_oncontrolselectDelegate != null && m_oncontrolselectDelegate((IHTMLEventObj) a);
		}

		public void onmove(mshtml.IHTMLEventObj a)
		{
			if (m_onmoveDelegate != null)
			{
				m_onmoveDelegate((IHTMLEventObj) a);
			}
		}

		public void onfocusout(mshtml.IHTMLEventObj a)
		{
			if (m_onfocusoutDelegate != null)
			{
				m_onfocusoutDelegate((IHTMLEventObj) a);
			}
		}

		public void onfocusin(mshtml.IHTMLEventObj a)
		{
			if (m_onfocusinDelegate != null)
			{
				m_onfocusinDelegate((IHTMLEventObj) a);
			}
		}

		/// <summary>
		/// The result comes only from the handler; this method adds no default of its own beyond
		/// false when no handler is set.
		/// </summary>
		public bool onbeforeactivate(mshtml.IHTMLEventObj a)
		{
			return m_onbeforeactivateDelegate != null && m_onbeforeactivateDelegate((IHTMLEventObj) a);
		}

		public bool onbeforedeactivate(mshtml.IHTMLEventObj a)
		{
			return m_onbeforedeactivateDelegate != null && m_onbeforedeactivateDelegate((IHTMLEventObj) a);
		}

		public void ondeactivate(mshtml.IHTMLEventObj a)
		{
			if (m_ondeactivateDelegate != null)
			{
				m_ondeactivateDelegate((IHTMLEventObj) a);
			}
		}

		public void onactivate(mshtml.IHTMLEventObj a)
		{
			if (m_onactivateDelegate != null)
			{
				m_onactivateDelegate((IHTMLEventObj) a);
			}
		}

		public void onmouseleave(mshtml.IHTMLEventObj a)
		{
			if (m_onmouseleaveDelegate != null)
			{
				m_onmouseleaveDelegate((IHTMLEventObj) a);
			}
		}

		public void onmouseenter(mshtml.IHTMLEventObj a)
		{
			if (m_onmouseenterDelegate != null)
			{
				m_onmouseenterDelegate((IHTMLEventObj) a);
			}
		}

		public void onpage(mshtml.IHTMLEventObj a)
		{
			if (m_onpageDelegate != null)
			{
				m_onpageDelegate((IHTMLEventObj) a);
			}
		}

		public void onlayoutcomplete(mshtml.IHTMLEventObj a)
		{
			if (m_onlayoutcompleteDelegate != null)
			{
				m_onlayoutcompleteDelegate((IHTMLEventObj) a);
			}
		}

		/// <summary>
		/// Each event owns a separate field, so assigning m_onreadystatechangeDelegate affects this
		/// method alone and leaves every other event in its current state.
		/// </summary>
		public void onreadystatechange(mshtml.IHTMLEventObj a)
		{
			if (m_onreadystatechangeDelegate != null)
			{
				m_onreadystatechangeDelegate((IHTMLEventObj) a);
			}
		}

		public void oncellchange(mshtml.IHTMLEventObj a)
		{
			if (m_oncellchangeDelegate != null)
			{
				m_oncellchangeDelegate((IHTMLEventObj) a);
			}
		}

		public void onrowsinserted(mshtml.IHTMLEventObj a)
		{
			if (m_onrowsinsertedDelegate != null)
			{
				m_onrowsinsertedDelegate((IHTMLEventObj) a);
			}
		}

		public void onrowsdelete(mshtml.IHTMLEventObj a)
		{
			if (m_onrowsdeleteDelegate != null)
			{
				m_onrowsdeleteDelegate((IHTMLEventObj) a);
			}
		}

		/// <summary>
		/// A handler stored here decides the returned bool; the same false-when-empty rule as the
		/// other bool events applies.
		/// </summary>
		public bool oncontextmenu(mshtml.IHTMLEventObj a)
		{
			return m_oncontextmenuDelegate != null && m_oncontextmenuDelegate((IHTMLEventObj) a);
		}

		public bool onpaste(mshtml.IHTMLEventObj a)
		{
			return m_onpasteDelegate != null && m_onpasteDelegate((IHTMLEventObj) a);
		}

		public bool onbeforepaste(mshtml.IHTMLEventObj a)
		{
			return m_onbeforepasteDelegate != null && m_onbeforepasteDelegate((IHTMLEventObj) a);
		}

		public bool oncopy(mshtml.IHTMLEventObj a)
		{
			return m_oncopyDelegate != null && m_oncopyDelegate((IHTMLEventObj) a);
		}

		public bool onbeforecopy(mshtml.IHTMLEventObj a)
		{
			return m_onbeforecopyDelegate != null && m_onbeforecopyDelegate((IHTMLEventObj) a);
		}

		public bool oncut(mshtml.IHTMLEventObj a)
		{
			return m_oncutDelegate != null && m_oncutDelegate((IHTMLEventObj) a);
		}

		public bool onbeforecut(mshtml.IHTMLEventObj a)
		{
			return m_onbeforecutDelegate != null && m_onbeforecutDelegate((IHTMLEventObj) a);
		}

		/// <summary>
		/// Drop is a bool event while ondragleave below is void, so their handler fields must have
		/// matching return types: this one's result feeds the &amp;&amp;.
		/// </summary>
		public bool ondrop(mshtml.IHTMLEventObj a)
		{
			return m_ondropDelegate != null && m_ondropDelegate((IHTMLEventObj) a);
		}

		public void ondragleave(mshtml.IHTMLEventObj a)
		{
			if (m_ondragleaveDelegate != null)
			{
				m_ondragleaveDelegate((IHTMLEventObj) a);
			}
		}

		public bool ondragover(mshtml.IHTMLEventObj a)
		{
			return m_ondragoverDelegate != null && m_ondragoverDelegate((IHTMLEventObj) a);
		}

		public bool ondragenter(mshtml.IHTMLEventObj a)
		{
			return m_ondragenterDelegate != null && m_ondragenterDelegate((IHTMLEventObj) a);
		}

		public void ondragend(mshtml.IHTMLEventObj a)
		{
			if (m_ondragendDelegate != null)
			{
				m_ondragendDelegate((IHTMLEventObj) a);
			}
		}

		/// <summary>
		/// The handler is invoked once per incoming call; nothing here filters, counts or merges
		/// repeated drag calls.
		/// </summary>
		public bool ondrag(mshtml.IHTMLEventObj a)
		{
			return m_ondragDelegate != null && m_ondragDelegate((IHTMLEventObj) a);
		}

		public void onresize(mshtml.IHTMLEventObj a)
		{
			if (m_onresizeDelegate != null)
			{
				m_onresizeDelegate((IHTMLEventObj) a);
			}
		}

		public void onblur(mshtml.IHTMLEventObj a)
		{
			if (m_onblurDelegate != null)
			{
				m_onblurDelegate((IHTMLEventObj) a);
			}
		}

		public void onfocus(mshtml.IHTMLEventObj a)
		{
			if (m_onfocusDelegate != null)
			{
				m_onfocusDelegate((IHTMLEventObj) a);
			}
		}

		/// <summary>
		/// Scroll calls reach the handler one for one with no throttling in this method.
		/// </summary>
		public void onscroll(mshtml.IHTMLEventObj a)
		{
			if (m_onscrollDelegate != null)
			{
				m_onscrollDelegate((IHTMLEventObj) a);
			}
		}

		public void onpropertychange(mshtml.IHTMLEventObj a)
		{
			if (m_onpropertychangeDelegate != null)
			{
				m_onpropertychangeDelegate((IHTMLEventObj) a);
			}
		}

		public void onlosecapture(mshtml.IHTMLEventObj a)
		{
			if (m_onlosecaptureDelegate != null)
			{
				m_onlosecaptureDelegate((IHTMLEventObj) a);
			}
		}

		public void ondatasetcomplete(mshtml.IHTMLEventObj a)
		{
			if (m_ondatasetcompleteDelegate != null)
			{
				m_ondatasetcompleteDelegate((IHTMLEventObj) a);
			}
		}

		public void ondataavailable(mshtml.IHTMLEventObj a)
		{
			if (m_ondataavailableDelegate != null)
			{
				m_ondataavailableDelegate((IHTMLEventObj) a);
			}
		}

		public void ondatasetchanged(mshtml.IHTMLEventObj a)
		{
			if (m_ondatasetchangedDelegate != null)
			{
				m_ondatasetchangedDelegate((IHTMLEventObj) a);
			}
		}

		public void onrowenter(mshtml.IHTMLEventObj a)
		{
			if (m_onrowenterDelegate != null)
			{
				m_onrowenterDelegate((IHTMLEventObj) a);
			}
		}

		/// <summary>
		/// Row exit returns the handler's bool, unlike onrowenter just above, which returns
		/// nothing.
		/// </summary>
		public bool onrowexit(mshtml.IHTMLEventObj a)
		{
			return m_onrowexitDelegate != null && m_onrowexitDelegate((IHTMLEventObj) a);
		}

		public bool onerrorupdate(mshtml.IHTMLEventObj a)
		{
			return m_onerrorupdateDelegate != null && m_onerrorupdateDelegate((IHTMLEventObj) a);
		}

		public void onafterupdate(mshtml.IHTMLEventObj a)
		{
			if (m_onafterupdateDelegate != null)
			{
				m_onafterupdateDelegate((IHTMLEventObj) a);
			}
		}

		public bool onbeforeupdate(mshtml.IHTMLEventObj a)
		{
			return m_onbeforeupdateDelegate != null && m_onbeforeupdateDelegate((IHTMLEventObj) a);
		}

		/// <summary>
		/// With no handler, drag start answers false, the same as when a handler explicitly returns
		/// false.
		/// </summary>
		public bool ondragstart(mshtml.IHTMLEventObj a)
		{
			return m_ondragstartDelegate != null && m_ondragstartDelegate((IHTMLEventObj) a);
		}

		public void onfilterchange(mshtml.IHTMLEventObj a)
		{
			if (m_onfilterchangeDelegate != null)
			{
				m_onfilterchangeDelegate((IHTMLEventObj) a);
			}
		}

		public bool onselectstart(mshtml.IHTMLEventObj a)
		{
			return m_onselectstartDelegate != null && m_onselectstartDelegate((IHTMLEventObj) a);
		}

		public void onmouseup(mshtml.IHTMLEventObj a)
		{
			if (m_onmouseupDelegate != null)
			{
				m_onmouseupDelegate((IHTMLEventObj) a);
			}
		}

		public void onmousedown(mshtml.IHTMLEventObj a)
		{
			if (m_onmousedownDelegate != null)
			{
				m_onmousedownDelegate((IHTMLEventObj) a);
			}
		}

		/// <summary>
		/// Mouse move forwards every call directly; any rate limiting would have to live in the
		/// handler.
		/// </summary>
		public void onmousemove(mshtml.IHTMLEventObj a)
		{
			if (m_onmousemoveDelegate != null)
			{
				m_onmousemoveDelegate((IHTMLEventObj) a);
			}
		}

		public void onmouseover(mshtml.IHTMLEventObj a)
		{
			if (m_onmouseoverDelegate != null)
			{
				m_onmouseoverDelegate((IHTMLEventObj) a);
			}
		}

		public void onmouseout(mshtml.IHTMLEventObj a)
		{
			if (m_onmouseoutDelegate != null)
			{
				m_onmouseoutDelegate((IHTMLEventObj) a);
			}
		}

		public void onkeyup(mshtml.IHTMLEventObj a)
		{
			if (m_onkeyupDelegate != null)
			{
				m_onkeyupDelegate((IHTMLEventObj) a);
			}
		}

		public void onkeydown(mshtml.IHTMLEventObj a)
		{
			if (m_onkeydownDelegate != null)
			{
				m_onkeydownDelegate((IHTMLEventObj) a);
			}
		}

		/// <summary>
		/// Of the three key events only onkeypress returns a value; onkeyup and onkeydown discard
		/// nothing because their handlers return nothing.
		/// </summary>
		public bool onkeypress(mshtml.IHTMLEventObj a)
		{
			return m_onkeypressDelegate != null && m_onkeypressDelegate((IHTMLEventObj) a);
		}

		public bool ondblclick(mshtml.IHTMLEventObj a)
		{
			return m_ondblclickDelegate != null && m_ondblclickDelegate((IHTMLEventObj) a);
		}

		/// <summary>
		/// m_onclickDelegate must produce a bool since its result is the method's return value,
		/// whereas the mouse up and down fields above are only invoked for their effect.
		/// </summary>
		public bool onclick(mshtml.IHTMLEventObj a)
		{
			return m_onclickDelegate != null && m_onclickDelegate((IHTMLEventObj) a);
		}

		public bool onhelp(mshtml.IHTMLEventObj a)
		{
			return m_onhelpDelegate != null && m_onhelpDelegate((IHTMLEventObj) a);
		}

		/// <summary>
		/// Being internal, this constructor can only be called from inside the same assembly.
		/// </summary>
		internal HTMLLinkElementEvents2_SinkHelper()
		{
			// m_dwCookie starts at zero; none of the event methods read or change it.
			m_dwCookie = 0;
			// Clearing every delegate puts the sink in the no-handler state: void events are
			// ignored and bool events answer false until a field is assigned.
			m_onerrorDelegate = null;
			m_onloadDelegate = null;
			m_onmousewheelDelegate = null;
			m_onresizeendDelegate = null;
			m_onresizestartDelegate = null;
			m_onmoveendDelegate = null;
			m_onmovestartDelegate = null;
			m_oncontrolselectDelegate = null;
			m_onmoveDelegate = null;
			m_onfocusoutDelegate = null;
			m_onfocusinDelegate = null;
			m_onbeforeactivateDelegate = null;
			m_onbeforedeactivateDelegate = null;
			m_ondeactivateDelegate = null;
			m_onactivateDelegate = null;
			m_onmouseleaveDelegate = null;
			m_onmouseenterDelegate = null;
			m_onpageDelegate = null;
			m_onlayoutcompleteDelegate = null;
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
			// m_onhelpDelegate ends the list; a field added for a new event belongs here too, so a
			// fresh sink also starts without that handler.
			m_onhelpDelegate = null;
		}
	}
}
