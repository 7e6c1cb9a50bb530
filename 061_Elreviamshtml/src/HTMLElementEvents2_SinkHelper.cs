/*
 * Routes element events from an HTMLElementEvents2 source to managed code, with one delegate field
 * per event that callers assign to receive it. Every event method checks its own field for null
 * and, if it is set, invokes it with the event object it was given. Methods whose interface
 * signature returns bool pass the delegate's result back to the caller, and return false when no
 * delegate is assigned. Void methods do nothing in that case. ClassInterfaceType.None stops COM
 * interop from generating a class interface, so COM sees the sink only through the interfaces it
 * implements.
 */
using System.Runtime.InteropServices;

namespace Elrevia.mshtml
{
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLElementEvents2_SinkHelper : HTMLElementEvents2
	{

		/// <summary>
		/// This is the shape of every bool-returning handler in the class. The delegate's result
		/// goes straight back to the event source, and the method returns false when the field is
		/// empty, so the caller always receives a defined value.
		/// </summary>
		public bool onmousewheel(IHTMLEventObj a)
		{
			if (m_onmousewheelDelegate != null)
				return m_onmousewheelDelegate(a);
			return false;
		}

		/// <summary>
		/// This is the shape of every void handler. The field is cast to the specific handler type
		/// before it is called. If the field held a delegate of some other type, the cast would
		/// throw InvalidCastException here, when the event fires, rather than when the field was
		/// assigned.
		/// </summary>
		public void onresizeend(IHTMLEventObj a)
		{
			if (m_onresizeendDelegate != null)
				((HTMLElementEvents2_onresizeendEventHandler)m_onresizeendDelegate)(a);
		}

		/// <summary>
		/// The start and end events differ in what they return. The start event hands the
		/// delegate's bool back to the source, while onresizeend returns nothing, so only the start
		/// side can report a value.
		/// </summary>
		public bool onresizestart(IHTMLEventObj a)
		{
			if (m_onresizestartDelegate != null)
				return m_onresizestartDelegate(a);
			return false;
		}

		public void onmoveend(IHTMLEventObj a)
		{
			if (m_onmoveendDelegate != null)
				((HTMLElementEvents2_onmoveendEventHandler)m_onmoveendDelegate)(a);
		}

		public bool onmovestart(IHTMLEventObj a)
		{
			if (m_onmovestartDelegate != null)
				return m_onmovestartDelegate(a);
			return false;
		}

		/// <summary>
		/// Like the other bool handlers, this returns false both when no delegate is set and when
		/// the delegate itself returns false. The source cannot tell those two cases apart.
		/// </summary>
		public bool oncontrolselect(IHTMLEventObj a)
		{
			if (m_oncontrolselectDelegate != null)
				return m_oncontrolselectDelegate(a);
			return false;
		}

		/// <summary>
		/// onmove is void, while onmovestart above returns bool. Code moved between the two groups
		/// must keep the matching invocation form: a cast call for void, and a direct return for
		/// bool.
		/// </summary>
		public void onmove(IHTMLEventObj a)
		{
			if (m_onmoveDelegate != null)
				((HTMLElementEvents2_onmoveEventHandler)m_onmoveDelegate)(a);
		}

		public void onfocusout(IHTMLEventObj a)
		{
			if (m_onfocusoutDelegate != null)
				((HTMLElementEvents2_onfocusoutEventHandler)m_onfocusoutDelegate)(a);
		}

		public void onfocusin(IHTMLEventObj a)
		{
			if (m_onfocusinDelegate != null)
				((HTMLElementEvents2_onfocusinEventHandler)m_onfocusinDelegate)(a);
		}

		/// <summary>
		/// The "before" events return the delegate's bool, but onactivate and ondeactivate are
		/// void. A handler assigned to m_onbeforeactivateDelegate must therefore produce a result,
		/// and one for onactivate need not.
		/// </summary>
		public bool onbeforeactivate(IHTMLEventObj a)
		{
			if (m_onbeforeactivateDelegate != null)
				return m_onbeforeactivateDelegate(a);
			return false;
		}

		public bool onbeforedeactivate(IHTMLEventObj a)
		{
			if (m_onbeforedeactivateDelegate != null)
				return m_onbeforedeactivateDelegate(a);
			return false;
		}

		public void ondeactivate(IHTMLEventObj a)
		{
			if (m_ondeactivateDelegate != null)
				((HTMLElementEvents2_ondeactivateEventHandler)m_ondeactivateDelegate)(a);
		}

		public void onactivate(IHTMLEventObj a)
		{
			if (m_onactivateDelegate != null)
				((HTMLElementEvents2_onactivateEventHandler)m_onactivateDelegate)(a);
		}

		/// <summary>
		/// The call runs on whatever thread the event source uses to deliver it. The delegate is
		/// invoked directly, with no marshalling in this class.
		/// </summary>
		public void onmouseleave(IHTMLEventObj a)
		{
			if (m_onmouseleaveDelegate != null)
				((HTMLElementEvents2_onmouseleaveEventHandler)m_onmouseleaveDelegate)(a);
		}

		public void onmouseenter(IHTMLEventObj a)
		{
			if (m_onmouseenterDelegate != null)
				((HTMLElementEvents2_onmouseenterEventHandler)m_onmouseenterDelegate)(a);
		}

		public void onpage(IHTMLEventObj a)
		{
			if (m_onpageDelegate != null)
				((HTMLElementEvents2_onpageEventHandler)m_onpageDelegate)(a);
		}

		public void onlayoutcomplete(IHTMLEventObj a)
		{
			if (m_onlayoutcompleteDelegate != null)
				((HTMLElementEvents2_onlayoutcompleteEventHandler)m_onlayoutcompleteDelegate)(a);
		}

		public void onreadystatechange(IHTMLEventObj a)
		{
			if (m_onreadystatechangeDelegate != null)
				((HTMLElementEvents2_onreadystatechangeEventHandler)m_onreadystatechangeDelegate)(a);
		}

		public void oncellchange(IHTMLEventObj a)
		{
			if (m_oncellchangeDelegate != null)
				((HTMLElementEvents2_oncellchangeEventHandler)m_oncellchangeDelegate)(a);
		}

		public void onrowsinserted(IHTMLEventObj a)
		{
			if (m_onrowsinsertedDelegate != null)
				((HTMLElementEvents2_onrowsinsertedEventHandler)m_onrowsinsertedDelegate)(a);
		}

		public void onrowsdelete(IHTMLEventObj a)
		{
			if (m_onrowsdeleteDelegate != null)
				((HTMLElementEvents2_onrowsdeleteEventHandler)m_onrowsdeleteDelegate)(a);
		}

		/// <summary>
		/// With no delegate assigned, the context-menu event returns false to the source. A handler
		/// that wants to return true must be stored in m_oncontextmenuDelegate before the event
		/// arrives.
		/// </summary>
		public bool oncontextmenu(IHTMLEventObj a)
		{
			if (m_oncontextmenuDelegate != null)
				return m_oncontextmenuDelegate(a);
			return false;
		}

		/// <summary>
		/// Each clipboard event has a "before" variant: paste, copy and cut. Both variants are bool
		/// handlers, so each stored delegate supplies its own result independently.
		/// </summary>
		public bool onpaste(IHTMLEventObj a)
		{
			if (m_onpasteDelegate != null)
				return m_onpasteDelegate(a);
			return false;
		}

		public bool onbeforepaste(IHTMLEventObj a)
		{
			if (m_onbeforepasteDelegate != null)
				return m_onbeforepasteDelegate(a);
			return false;
		}

		public bool oncopy(IHTMLEventObj a)
		{
			if (m_oncopyDelegate != null)
				return m_oncopyDelegate(a);
			return false;
		}

		public bool onbeforecopy(IHTMLEventObj a)
		{
			if (m_onbeforecopyDelegate != null)
				return m_onbeforecopyDelegate(a);
			return false;
		}

		public bool oncut(IHTMLEventObj a)
		{
			if (m_oncutDelegate != null)
				return m_oncutDelegate(a);
			return false;
		}

		public bool onbeforecut(IHTMLEventObj a)
		{
			if (m_onbeforecutDelegate != null)
				return m_onbeforecutDelegate(a);
			return false;
		}

		public bool ondrop(IHTMLEventObj a)
		{
			if (m_ondropDelegate != null)
				return m_ondropDelegate(a);
			return false;
		}

		/// <summary>
		/// Drag events are mixed. ondragleave and ondragend are void, while ondragover,
		/// ondragenter, ondrag, ondrop and ondragstart return the delegate's bool. Swapping a
		/// handler between these fields needs the matching signature.
		/// </summary>
		public void ondragleave(IHTMLEventObj a)
		{
			if (m_ondragleaveDelegate != null)
				((HTMLElementEvents2_ondragleaveEventHandler)m_ondragleaveDelegate)(a);
		}

		public bool ondragover(IHTMLEventObj a)
		{
			if (m_ondragoverDelegate != null)
				return m_ondragoverDelegate(a);
			return false;
		}

		public bool ondragenter(IHTMLEventObj a)
		{
			if (m_ondragenterDelegate != null)
				return m_ondragenterDelegate(a);
			return false;
		}

		public void ondragend(IHTMLEventObj a)
		{
			if (m_ondragendDelegate != null)
				((HTMLElementEvents2_ondragendEventHandler)m_ondragendDelegate)(a);
		}

		/// <summary>
		/// This is invoked for each ondrag event the source delivers, so any work the delegate does
		/// runs once per event.
		/// </summary>
		public bool ondrag(IHTMLEventObj a)
		{
			if (m_ondragDelegate != null)
				return m_ondragDelegate(a);
			return false;
		}

		public void onresize(IHTMLEventObj a)
		{
			if (m_onresizeDelegate != null)
				((HTMLElementEvents2_onresizeEventHandler)m_onresizeDelegate)(a);
		}

		public void onblur(IHTMLEventObj a)
		{
			if (m_onblurDelegate != null)
				((HTMLElementEvents2_onblurEventHandler)m_onblurDelegate)(a);
		}

		public void onfocus(IHTMLEventObj a)
		{
			if (m_onfocusDelegate != null)
				((HTMLElementEvents2_onfocusEventHandler)m_onfocusDelegate)(a);
		}

		public void onscroll(IHTMLEventObj a)
		{
			if (m_onscrollDelegate != null)
				((HTMLElementEvents2_onscrollEventHandler)m_onscrollDelegate)(a);
		}

		/// <summary>
		/// The event object is passed through unchanged. Which property changed must be read from
		/// it by the delegate, because this method keeps no state of its own.
		/// </summary>
		public void onpropertychange(IHTMLEventObj a)
		{
			if (m_onpropertychangeDelegate != null)
				((HTMLElementEvents2_onpropertychangeEventHandler)m_onpropertychangeDelegate)(a);
		}

		public void onlosecapture(IHTMLEventObj a)
		{
			if (m_onlosecaptureDelegate != null)
				((HTMLElementEvents2_onlosecaptureEventHandler)m_onlosecaptureDelegate)(a);
		}

		public void ondatasetcomplete(IHTMLEventObj a)
		{
			if (m_ondatasetcompleteDelegate != null)
				((HTMLElementEvents2_ondatasetcompleteEventHandler)m_ondatasetcompleteDelegate)(a);
		}

		public void ondataavailable(IHTMLEventObj a)
		{
			if (m_ondataavailableDelegate != null)
				((HTMLElementEvents2_ondataavailableEventHandler)m_ondataavailableDelegate)(a);
		}

		public void ondatasetchanged(IHTMLEventObj a)
		{
			if (m_ondatasetchangedDelegate != null)
				((HTMLElementEvents2_ondatasetchangedEventHandler)m_ondatasetchangedDelegate)(a);
		}

		public void onrowenter(IHTMLEventObj a)
		{
			if (m_onrowenterDelegate != null)
				((HTMLElementEvents2_onrowenterEventHandler)m_onrowenterDelegate)(a);
		}

		/// <summary>
		/// Row exit returns the delegate's bool, while onrowenter just above is void. Only the exit
		/// event can hand a value back to the source.
		/// </summary>
		public bool onrowexit(IHTMLEventObj a)
		{
			if (m_onrowexitDelegate != null)
				return m_onrowexitDelegate(a);
			return false;
		}

		public bool onerrorupdate(IHTMLEventObj a)
		{
			if (m_onerrorupdateDelegate != null)
				return m_onerrorupdateDelegate(a);
			return false;
		}

		public void onafterupdate(IHTMLEventObj a)
		{
			if (m_onafterupdateDelegate != null)
				((HTMLElementEvents2_onafterupdateEventHandler)m_onafterupdateDelegate)(a);
		}

		/// <summary>
		/// onbeforeupdate and onerrorupdate return bool, and onafterupdate is void. Among the
		/// update events, only the ones before and on error can report a result from their
		/// delegate.
		/// </summary>
		public bool onbeforeupdate(IHTMLEventObj a)
		{
			if (m_onbeforeupdateDelegate != null)
				return m_onbeforeupdateDelegate(a);
			return false;
		}

		public bool ondragstart(IHTMLEventObj a)
		{
			if (m_ondragstartDelegate != null)
				return m_ondragstartDelegate(a);
			return false;
		}

		public void onfilterchange(IHTMLEventObj a)
		{
			if (m_onfilterchangeDelegate != null)
				((HTMLElementEvents2_onfilterchangeEventHandler)m_onfilterchangeDelegate)(a);
		}

		public bool onselectstart(IHTMLEventObj a)
		{
			if (m_onselectstartDelegate != null)
				return m_onselectstartDelegate(a);
			return false;
		}

		public void onmouseup(IHTMLEventObj a)
		{
			if (m_onmouseupDelegate != null)
				((HTMLElementEvents2_onmouseupEventHandler)m_onmouseupDelegate)(a);
		}

		public void onmousedown(IHTMLEventObj a)
		{
			if (m_onmousedownDelegate != null)
				((HTMLElementEvents2_onmousedownEventHandler)m_onmousedownDelegate)(a);
		}

		public void onmousemove(IHTMLEventObj a)
		{
			if (m_onmousemoveDelegate != null)
				((HTMLElementEvents2_onmousemoveEventHandler)m_onmousemoveDelegate)(a);
		}

		public void onmouseover(IHTMLEventObj a)
		{
			if (m_onmouseoverDelegate != null)
				((HTMLElementEvents2_onmouseoverEventHandler)m_onmouseoverDelegate)(a);
		}

		public void onmouseout(IHTMLEventObj a)
		{
			if (m_onmouseoutDelegate != null)
				((HTMLElementEvents2_onmouseoutEventHandler)m_onmouseoutDelegate)(a);
		}

		public void onkeyup(IHTMLEventObj a)
		{
			if (m_onkeyupDelegate != null)
				((HTMLElementEvents2_onkeyupEventHandler)m_onkeyupDelegate)(a);
		}

		/// <summary>
		/// Key down and key up are void, but onkeypress below returns the delegate's bool. A single
		/// delegate type cannot be shared across all three key fields.
		/// </summary>
		public void onkeydown(IHTMLEventObj a)
		{
			if (m_onkeydownDelegate != null)
				((HTMLElementEvents2_onkeydownEventHandler)m_onkeydownDelegate)(a);
		}

		public bool onkeypress(IHTMLEventObj a)
		{
			if (m_onkeypressDelegate != null)
				return m_onkeypressDelegate(a);
			return false;
		}

		public bool ondblclick(IHTMLEventObj a)
		{
			if (m_ondblclickDelegate != null)
				return m_ondblclickDelegate(a);
			return false;
		}

		/// <summary>
		/// The click handlers follow the bool form: onclick, ondblclick and onhelp each return the
		/// delegate's result, or false when no delegate is present.
		/// </summary>
		public bool onclick(IHTMLEventObj a)
		{
			if (m_onclickDelegate != null)
				return m_onclickDelegate(a);
			return false;
		}

		public bool onhelp(IHTMLEventObj a)
		{
			if (m_onhelpDelegate != null)
				return m_onhelpDelegate(a);
			return false;
		}

		/// <summary>
		/// The constructor is internal, so only code in this assembly can create a sink. It starts
		/// with every event unhandled.
		/// </summary>
		internal HTMLElementEvents2_SinkHelper()
		{
			// m_dwCookie starts at zero here, and the code above never changes it.
			m_dwCookie = 0;
			// Clearing each delegate makes every event method take its null branch. Void events
			// are ignored and bool events return false until a field is assigned.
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
			// This is the last field cleared. After the constructor runs, no delegate remains set,
			// whatever field initializers the partial declaration may carry.
			m_onhelpDelegate = null;
		}
	}
}
