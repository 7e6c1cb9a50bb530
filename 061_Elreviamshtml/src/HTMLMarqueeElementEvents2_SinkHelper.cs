/*
 * Passes each event this sink receives on to an optional .NET delegate. Each public handler takes
 * the IHTMLEventObj it is given and calls the matching m_on…Delegate field when that field is set.
 * There are two kinds of handler. The void ones do nothing when no delegate is stored. The Boolean
 * ones return the delegate's result, or false when no delegate is stored. The internal constructor
 * sets m_dwCookie to 0 and every delegate field to null, so until callers assign delegates each
 * event is ignored and each Boolean handler gives false.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.mshtml
{
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLMarqueeElementEvents2_SinkHelper
	{
		/// <summary>
		/// When m_onstartDelegate is null the call returns with no effect, so an event nobody
		/// subscribed to is dropped without any error; every void handler below follows this same
		/// check-then-invoke pattern.
		/// </summary>
		public void onstart(IHTMLEventObj a)
		{
			if(m_onstartDelegate != null)
				m_onstartDelegate(a);
		}

		public void onfinish(IHTMLEventObj a)
		{
			if(m_onfinishDelegate != null)
				m_onfinishDelegate(a);
		}

		public void onbounce(IHTMLEventObj a)
		{
			if(m_onbounceDelegate != null)
				m_onbounceDelegate(a);
		}

		public void onselect(IHTMLEventObj a)
		{
			if(m_onselectDelegate != null)
				m_onselectDelegate(a);
		}

		public void onchange(IHTMLEventObj a)
		{
			if(m_onchangeDelegate != null)
				m_onchangeDelegate(a);
		}

		/// <summary>
		/// This is the first Boolean handler: the caller gets back whatever the delegate returns.
		/// If several delegates are combined into one multicast delegate, C# returns only the last
		/// one's result, so subscribers returning true and then false make this method return
		/// false.
		/// </summary>
		public Boolean onmousewheel(IHTMLEventObj a)
		{
			if(m_onmousewheelDelegate != null)
				return m_onmousewheelDelegate(a);

			// With no subscriber the result is false, the same value a subscriber could return, so
			// a caller cannot tell "no handler" apart from "handler answered false".
			return false;
		}


		/// <summary>
		/// The end event returns nothing, while its start counterpart below returns a Boolean. Each
		/// handler's return type matches the type of its delegate field, so changing one means
		/// changing the other.
		/// </summary>
		public void onresizeend(IHTMLEventObj a)
		{
			if(m_onresizeendDelegate != null)
				m_onresizeendDelegate(a);
		}

		public Boolean onresizestart(IHTMLEventObj a)
		{
			if(m_onresizestartDelegate != null)
				return m_onresizestartDelegate(a);

			return false;
		}

		public void onmoveend(IHTMLEventObj a)
		{
			if(m_onmoveendDelegate != null)
				m_onmoveendDelegate(a);
		}

		/// <summary>
		/// Like onresizestart, the start of a move reports a Boolean, and onmoveend and onmove stay
		/// void.
		/// </summary>
		public Boolean onmovestart(IHTMLEventObj a)
		{
			if(m_onmovestartDelegate != null)
				return m_onmovestartDelegate(a);

			return false;
		}

		public Boolean oncontrolselect(IHTMLEventObj a)
		{
			if(m_oncontrolselectDelegate != null)
				return m_oncontrolselectDelegate(a);

			return false;
		}

		/// <summary>
		/// The ongoing move notification is void even though the start of a move returns a Boolean.
		/// </summary>
		public void onmove(IHTMLEventObj a)
		{
			if(m_onmoveDelegate != null)
				m_onmoveDelegate(a);
		}

		public void onfocusout(IHTMLEventObj a)
		{
			if(m_onfocusoutDelegate != null)
				m_onfocusoutDelegate(a);
		}

		public void onfocusin(IHTMLEventObj a)
		{
			if(m_onfocusinDelegate != null)
				m_onfocusinDelegate(a);
		}

		/// <summary>
		/// The two "before" focus events return a Boolean, while ondeactivate and onactivate below
		/// are void, so only the former give a value back to the caller.
		/// </summary>
		public Boolean onbeforeactivate(IHTMLEventObj a)
		{
			if(m_onbeforeactivateDelegate != null)
				return m_onbeforeactivateDelegate(a);

			return false;
		}

		public Boolean onbeforedeactivate(IHTMLEventObj a)
		{
			if(m_onbeforedeactivateDelegate != null)
				return m_onbeforedeactivateDelegate(a);

			return false;
		}

		public void ondeactivate(IHTMLEventObj a)
		{
			if(m_ondeactivateDelegate != null)
				m_ondeactivateDelegate(a);
		}

		public void onactivate(IHTMLEventObj a)
		{
			if(m_onactivateDelegate != null)
				m_onactivateDelegate(a);
		}

		public void onmouseleave(IHTMLEventObj a)
		{
			if(m_onmouseleaveDelegate != null)
				m_onmouseleaveDelegate(a);
		}

		public void onmouseenter(IHTMLEventObj a)
		{
			if(m_onmouseenterDelegate != null)
				m_onmouseenterDelegate(a);
		}

		/// <summary>
		/// The paging, layout, readystate and row/cell-change handlers from here on are all void
		/// and simply forward the event object when a delegate is set.
		/// </summary>
		public void onpage(IHTMLEventObj a)
		{
			if(m_onpageDelegate != null)
				m_onpageDelegate(a);
		}

		public void onlayoutcomplete(IHTMLEventObj a)
		{
			if(m_onlayoutcompleteDelegate != null)
				m_onlayoutcompleteDelegate(a);
		}

		public void onreadystatechange(IHTMLEventObj a)
		{
			if(m_onreadystatechangeDelegate != null)
				m_onreadystatechangeDelegate(a);
		}

		public void oncellchange(IHTMLEventObj a)
		{
			if(m_oncellchangeDelegate != null)
				m_oncellchangeDelegate(a);
		}

		public void onrowsinserted(IHTMLEventObj a)
		{
			if(m_onrowsinsertedDelegate != null)
				m_onrowsinsertedDelegate(a);
		}
	
		public void onrowsdelete(IHTMLEventObj a)
		{
			if(m_onrowsdeleteDelegate != null)
				m_onrowsdeleteDelegate(a);
		}

		/// <summary>
		/// From here to onbeforecut each handler returns the delegate's Boolean and defaults to
		/// false when no delegate is set.
		/// </summary>
		public Boolean oncontextmenu(IHTMLEventObj a)
		{
			if(m_oncontextmenuDelegate != null)
				return m_oncontextmenuDelegate(a);

			return false;
		}

		/// <summary>
		/// The paste, copy and cut handlers each come in a plain form and a "before" form; both
		/// forms are Boolean and share the false default.
		/// </summary>
		public Boolean onpaste(IHTMLEventObj a)
		{
			if(m_onpasteDelegate != null)
				return m_onpasteDelegate(a);

			return false;
		}

		public Boolean onbeforepaste(IHTMLEventObj a)
		{
			if(m_onbeforepasteDelegate != null)
				return m_onbeforepasteDelegate(a);

			return false;
		}

		public Boolean oncopy(IHTMLEventObj a)
		{
			if(m_oncopyDelegate != null)
				return m_oncopyDelegate(a);

			return false;
		}

		public Boolean onbeforecopy(IHTMLEventObj a)
		{
			if(m_onbeforecopyDelegate != null)
				return m_onbeforecopyDelegate(a);

			return false;
		}

		public Boolean oncut(IHTMLEventObj a)
		{
			if(m_oncutDelegate != null)
				return m_oncutDelegate(a);

			return false;
		}

		public Boolean onbeforecut(IHTMLEventObj a)
		{
			if(m_onbeforecutDelegate != null)
				return m_onbeforecutDelegate(a);

			return false;
		}

		/// <summary>
		/// Among the drag handlers, ondrop, ondragover, ondragenter, ondrag and ondragstart return
		/// a Boolean, while ondragleave and ondragend are void.
		/// </summary>
		public Boolean ondrop(IHTMLEventObj a)
		{
			if(m_ondropDelegate != null)
				return m_ondropDelegate(a);

			return false;
		}

		public void ondragleave(IHTMLEventObj a)
		{
			if(m_ondragleaveDelegate != null)
				m_ondragleaveDelegate(a);
		}

		public Boolean ondragover(IHTMLEventObj a)
		{
			if(m_ondragoverDelegate != null)
				return m_ondragoverDelegate(a);

			return false;
		}

		public Boolean ondragenter(IHTMLEventObj a)
		{
			if(m_ondragenterDelegate != null)
				return m_ondragenterDelegate(a);

			return false;
		}

		public void ondragend(IHTMLEventObj a)
		{
			if(m_ondragendDelegate != null)
				m_ondragendDelegate(a);
		}

		public Boolean ondrag(IHTMLEventObj a)
		{
			if(m_ondragDelegate != null)
				return m_ondragDelegate(a);

			return false;
		}

		/// <summary>
		/// Resize, blur, focus, scroll, property-change and capture-loss are void notifications
		/// with no value returned.
		/// </summary>
		public void onresize(IHTMLEventObj a)
		{
			if(m_onresizeDelegate != null)
				m_onresizeDelegate(a);
		}

		public void onblur(IHTMLEventObj a)
		{
			if(m_onblurDelegate != null)
				m_onblurDelegate(a);
		}

		public void onfocus(IHTMLEventObj a)
		{
			if(m_onfocusDelegate != null)
				m_onfocusDelegate(a);
		}

		public void onscroll(IHTMLEventObj a)
		{
			if(m_onscrollDelegate != null)
				m_onscrollDelegate(a);
		}

		public void onpropertychange(IHTMLEventObj a)
		{
			if(m_onpropertychangeDelegate != null)
				m_onpropertychangeDelegate(a);
		}

		public void onlosecapture(IHTMLEventObj a)
		{
			if(m_onlosecaptureDelegate != null)
				m_onlosecaptureDelegate(a);
		}

		/// <summary>
		/// The dataset handlers are void. After them the row and update handlers mix both kinds:
		/// only onrowexit, onerrorupdate and onbeforeupdate return a Boolean.
		/// </summary>
		public void ondatasetcomplete(IHTMLEventObj a)
		{
			if(m_ondatasetcompleteDelegate != null)
				m_ondatasetcompleteDelegate(a);
		}

		public void ondataavailable(IHTMLEventObj a)
		{
			if(m_ondataavailableDelegate != null)
				m_ondataavailableDelegate(a);
		}

		public void ondatasetchanged(IHTMLEventObj a)
		{
			if(m_ondatasetchangedDelegate != null)
				m_ondatasetchangedDelegate(a);
		}

		public void onrowenter(IHTMLEventObj a)
		{
			if(m_onrowenterDelegate != null)
				m_onrowenterDelegate(a);
		}

		/// <summary>
		/// The row exit handler returns a Boolean while onrowenter above is void.
		/// </summary>
		public Boolean onrowexit(IHTMLEventObj a)
		{
			if(m_onrowexitDelegate != null)
				return m_onrowexitDelegate(a);

			return false;
		}

		public Boolean onerrorupdate(IHTMLEventObj a)
		{
			if(m_onerrorupdateDelegate != null)
				return m_onerrorupdateDelegate(a);

			return false;
		}

		public void onafterupdate(IHTMLEventObj a)
		{
			if(m_onafterupdateDelegate != null)
				m_onafterupdateDelegate(a);
		}

		/// <summary>
		/// The before-update handler returns the delegate's Boolean, false if unset; its
		/// after-update counterpart above returns nothing.
		/// </summary>
		public Boolean onbeforeupdate(IHTMLEventObj a)
		{
			if(m_onbeforeupdateDelegate != null)
				return m_onbeforeupdateDelegate(a);

			return false;
		}

		public Boolean ondragstart(IHTMLEventObj a)
		{
			if(m_ondragstartDelegate != null)
				return m_ondragstartDelegate(a);

			return false;
		}

		public void onfilterchange(IHTMLEventObj a)
		{
			if(m_onfilterchangeDelegate != null)
				m_onfilterchangeDelegate(a);
		}

		/// <summary>
		/// The select-start handler returns a Boolean like ondragstart, defaulting to false when no
		/// delegate is stored.
		/// </summary>
		public Boolean onselectstart(IHTMLEventObj a)
		{
			if(m_onselectstartDelegate != null)
				return m_onselectstartDelegate(a);

			return false;
		}

		/// <summary>
		/// The mouse button, movement and hover handlers and the key up/down handlers are void.
		/// </summary>
		public void onmouseup(IHTMLEventObj a)
		{
			if(m_onmouseupDelegate != null)
				m_onmouseupDelegate(a);
		}

		public void onmousedown(IHTMLEventObj a)
		{
			if(m_onmousedownDelegate != null)
				m_onmousedownDelegate(a);
		}

		public void onmousemove(IHTMLEventObj a)
		{
			if(m_onmousemoveDelegate != null)
				m_onmousemoveDelegate(a);
		}

		public void onmouseover(IHTMLEventObj a)
		{
			if(m_onmouseoverDelegate != null)
				m_onmouseoverDelegate(a);
		}

		public void onmouseout(IHTMLEventObj a)
		{
			if(m_onmouseoutDelegate != null)
				m_onmouseoutDelegate(a);
		}

		public void onkeyup(IHTMLEventObj a)
		{
			if(m_onkeyupDelegate != null)
				m_onkeyupDelegate(a);
		}

		public void onkeydown(IHTMLEventObj a)
		{
			if(m_onkeydownDelegate != null)
				m_onkeydownDelegate(a);
		}

		/// <summary>
		/// Of the key handlers, only the key press returns a Boolean; onkeyup and onkeydown above
		/// do not.
		/// </summary>
		public Boolean onkeypress(IHTMLEventObj a)
		{
			if(m_onkeypressDelegate != null)
				return m_onkeypressDelegate(a);

			return false;
		}

		public Boolean ondblclick(IHTMLEventObj a)
		{
			if(m_ondblclickDelegate != null)
				return m_ondblclickDelegate(a);

			return false;
		}

		/// <summary>
		/// Click, double-click and help each return the delegate's Boolean, or false when no
		/// delegate is assigned.
		/// </summary>
		public Boolean onclick(IHTMLEventObj a)
		{
			if(m_onclickDelegate != null)
				return m_onclickDelegate(a);

			return false;
		}

		public Boolean onhelp(IHTMLEventObj a)
		{
			if(m_onhelpDelegate != null)
				return m_onhelpDelegate(a);

			return false;
		}

		/// <summary>
		/// Being internal, the constructor can only be called from inside the same assembly, and a
		/// new instance starts with no handlers attached.
		/// </summary>
		internal HTMLMarqueeElementEvents2_SinkHelper()
		{
			// m_dwCookie starts at zero before any other code touches the instance.
			m_dwCookie = 0;
			// Each delegate field starts null, so every handler takes its no-subscriber path
			// (nothing for void, false for Boolean) until a delegate is assigned.
			m_onstartDelegate = null;
			m_onfinishDelegate = null;
			m_onbounceDelegate = null;
			m_onselectDelegate = null;
			m_onchangeDelegate = null;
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
			// This is the last field reset. Any new event added to the class needs its own null
			// reset here alongside its handler.
			m_onhelpDelegate = null;
		}
	}
}
