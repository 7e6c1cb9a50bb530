/*
 * Receives events for a select element through the HTMLSelectElementEvents interface and forwards
 * each one to a matching per-event delegate held in a private field. Every event method checks its
 * own delegate field and calls it only when that field is non-null, and no method touches another
 * event's field, so the handlers are independent. Methods declared void do nothing when no
 * delegate is set. Methods returning bool pass the delegate's result back to the caller and answer
 * false when the field is null. The internal constructor starts the object with every delegate
 * field null and the integer cookie field at zero, so a fresh instance returns false or does
 * nothing for every event until a delegate field is given a value.
 */
using System.Runtime.InteropServices;
namespace Elrevia.mshtml
{
	/// <summary>
	/// With ClassInterfaceType.None the interop layer generates no class interface for this type,
	/// so COM callers reach it only through the interfaces it implements, here the
	/// HTMLSelectElementEvents event methods below.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class HTMLSelectElementEvents_SinkHelper : HTMLSelectElementEvents
	{
		/// <summary>
		/// Starts at zero in the constructor; none of the event methods below depend on its value.
		/// </summary>
		private int m_dwCookie;
		/// <summary>
		/// There is one private delegate field per event, and each is read only by the event method
		/// of the same name; a null value means no handler is attached for that event.
		/// </summary>
		private HTMLSelectElementEvents_onchangeEventHandler m_onchangeDelegate;
		private HTMLSelectElementEvents_onfocusoutEventHandler m_onfocusoutDelegate;
		private HTMLSelectElementEvents_onfocusinEventHandler m_onfocusinDelegate;
		private HTMLSelectElementEvents_ondeactivateEventHandler m_ondeactivateDelegate;
		private HTMLSelectElementEvents_onactivateEventHandler m_onactivateDelegate;
		/// <summary>
		/// Events whose methods return bool, such as the mouse wheel, need delegates whose result
		/// converts to bool, because the method passes the delegate's value straight back to its
		/// caller.
		/// </summary>
		private HTMLSelectElementEvents_onmousewheelEventHandler m_onmousewheelDelegate;
		private HTMLSelectElementEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
		private HTMLSelectElementEvents_onmouseenterEventHandler m_onmouseenterDelegate;
		private HTMLSelectElementEvents_onresizeendEventHandler m_onresizeendDelegate;
		private HTMLSelectElementEvents_onresizestartEventHandler m_onresizestartDelegate;
		private HTMLSelectElementEvents_onmoveendEventHandler m_onmoveendDelegate;
		private HTMLSelectElementEvents_onmovestartEventHandler m_onmovestartDelegate;
		private HTMLSelectElementEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
		private HTMLSelectElementEvents_onmoveEventHandler m_onmoveDelegate;
		private HTMLSelectElementEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		private HTMLSelectElementEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		private HTMLSelectElementEvents_onpageEventHandler m_onpageDelegate;
		private HTMLSelectElementEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		private HTMLSelectElementEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
		private HTMLSelectElementEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		private HTMLSelectElementEvents_oncellchangeEventHandler m_oncellchangeDelegate;
		private HTMLSelectElementEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		private HTMLSelectElementEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		private HTMLSelectElementEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
		private HTMLSelectElementEvents_onpasteEventHandler m_onpasteDelegate;
		private HTMLSelectElementEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
		private HTMLSelectElementEvents_oncopyEventHandler m_oncopyDelegate;
		private HTMLSelectElementEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
		private HTMLSelectElementEvents_oncutEventHandler m_oncutDelegate;
		private HTMLSelectElementEvents_onbeforecutEventHandler m_onbeforecutDelegate;
		private HTMLSelectElementEvents_ondropEventHandler m_ondropDelegate;
		private HTMLSelectElementEvents_ondragleaveEventHandler m_ondragleaveDelegate;
		private HTMLSelectElementEvents_ondragoverEventHandler m_ondragoverDelegate;
		private HTMLSelectElementEvents_ondragenterEventHandler m_ondragenterDelegate;
		private HTMLSelectElementEvents_ondragendEventHandler m_ondragendDelegate;
		private HTMLSelectElementEvents_ondragEventHandler m_ondragDelegate;
		private HTMLSelectElementEvents_onresizeEventHandler m_onresizeDelegate;
		private HTMLSelectElementEvents_onblurEventHandler m_onblurDelegate;
		private HTMLSelectElementEvents_onfocusEventHandler m_onfocusDelegate;
		private HTMLSelectElementEvents_onscrollEventHandler m_onscrollDelegate;
		private HTMLSelectElementEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
		private HTMLSelectElementEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
		private HTMLSelectElementEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		private HTMLSelectElementEvents_ondataavailableEventHandler m_ondataavailableDelegate;
		private HTMLSelectElementEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		private HTMLSelectElementEvents_onrowenterEventHandler m_onrowenterDelegate;
		private HTMLSelectElementEvents_onrowexitEventHandler m_onrowexitDelegate;
		private HTMLSelectElementEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
		private HTMLSelectElementEvents_onafterupdateEventHandler m_onafterupdateDelegate;
		private HTMLSelectElementEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		private HTMLSelectElementEvents_ondragstartEventHandler m_ondragstartDelegate;
		private HTMLSelectElementEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
		private HTMLSelectElementEvents_onselectstartEventHandler m_onselectstartDelegate;
		private HTMLSelectElementEvents_onmouseupEventHandler m_onmouseupDelegate;
		private HTMLSelectElementEvents_onmousedownEventHandler m_onmousedownDelegate;
		private HTMLSelectElementEvents_onmousemoveEventHandler m_onmousemoveDelegate;
		private HTMLSelectElementEvents_onmouseoverEventHandler m_onmouseoverDelegate;
		private HTMLSelectElementEvents_onmouseoutEventHandler m_onmouseoutDelegate;
		private HTMLSelectElementEvents_onkeyupEventHandler m_onkeyupDelegate;
		private HTMLSelectElementEvents_onkeydownEventHandler m_onkeydownDelegate;
		private HTMLSelectElementEvents_onkeypressEventHandler m_onkeypressDelegate;
		private HTMLSelectElementEvents_ondblclickEventHandler m_ondblclickDelegate;
		private HTMLSelectElementEvents_onclickEventHandler m_onclickDelegate;
		private HTMLSelectElementEvents_onhelpEventHandler m_onhelpDelegate;
		// Methods
		public void onchange()
		{
			// A change notification with no delegate set is silently ignored; when one is set, it
			// runs synchronously on the calling thread before onchange returns.
			if (this.m_onchangeDelegate != null)
			{
				m_onchangeDelegate();
			}
		}
		/// <summary>
		/// Like onchange, this method is void, so nothing a delegate computes can be reported back
		/// to the caller through it.
		/// </summary>
		public void onfocusout()
		{
			if (this.m_onfocusoutDelegate != null)
			{
				m_onfocusoutDelegate();
			}
		}
		public void onfocusin()
		{
			if (this.m_onfocusinDelegate != null)
			{
				m_onfocusinDelegate();
			}
		}
		public void ondeactivate()
		{
			if (this.m_ondeactivateDelegate != null)
			{
				m_ondeactivateDelegate();
			}
		}
		public void onactivate()
		{
			if (this.m_onactivateDelegate != null)
			{
				m_onactivateDelegate();
			}
		}
		public bool onmousewheel()
		{
			// Worked case: with no delegate the caller receives false; with a delegate that
			// returns true the caller receives true, unchanged by this method.
			if (this.m_onmousewheelDelegate == null)
			{
				return false;
			}
			else
			{
				// If the stored delegate combines several handlers, all of them run in order and
				// only the last one's bool is returned here; the earlier results are dropped.
				return m_onmousewheelDelegate();
			}
		}
		public void onmouseleave()
		{
			if (this.m_onmouseleaveDelegate != null)
			{
				m_onmouseleaveDelegate();
			}
		}
		public void onmouseenter()
		{
			if (this.m_onmouseenterDelegate != null)
			{
				m_onmouseenterDelegate();
			}
		}
		public void onresizeend()
		{
			if (this.m_onresizeendDelegate != null)
			{
				m_onresizeendDelegate();
			}
		}
		public bool onresizestart()
		{
			// The bool result comes only from the delegate; apart from false in the unset case,
			// this method supplies no default of its own.
			if (this.m_onresizestartDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onresizestartDelegate();
			}
		}
		public void onmoveend()
		{
			if (this.m_onmoveendDelegate != null)
			{
				m_onmoveendDelegate();
			}
		}
		public bool onmovestart()
		{
			if (this.m_onmovestartDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onmovestartDelegate();
			}
		}
		public bool oncontrolselect()
		{
			// Any exception thrown by the delegate is not caught here and passes straight out to
			// whoever invoked oncontrolselect.
			if (this.m_oncontrolselectDelegate == null)
			{
				return false;
			}
			else
			{
				return m_oncontrolselectDelegate();
			}
		}
		public void onmove()
		{
			if (this.m_onmoveDelegate != null)
			{
				m_onmoveDelegate();
			}
		}
		/// <summary>
		/// The before-activation and before-deactivation methods follow the bool pattern, while
		/// ondeactivate and onactivate above are void; a handler can report a value through the
		/// before-forms but not through the others.
		/// </summary>
		public bool onbeforeactivate()
		{
			if (this.m_onbeforeactivateDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onbeforeactivateDelegate();
			}
		}
		public bool onbeforedeactivate()
		{
			if (this.m_onbeforedeactivateDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onbeforedeactivateDelegate();
			}
		}
		public void onpage()
		{
			if (this.m_onpageDelegate != null)
			{
				m_onpageDelegate();
			}
		}
		public void onlayoutcomplete()
		{
			if (this.m_onlayoutcompleteDelegate != null)
			{
				m_onlayoutcompleteDelegate();
			}
		}
		public void onbeforeeditfocus()
		{
			if (this.m_onbeforeeditfocusDelegate != null)
			{
				m_onbeforeeditfocusDelegate();
			}
		}
		public void onreadystatechange()
		{
			// No arguments are passed to any delegate, so a handler receives no details about the
			// event from this class.
			if (this.m_onreadystatechangeDelegate != null)
			{
				m_onreadystatechangeDelegate();
			}
		}
		public void oncellchange()
		{
			if (this.m_oncellchangeDelegate != null)
			{
				m_oncellchangeDelegate();
			}
		}
		public void onrowsinserted()
		{
			if (this.m_onrowsinsertedDelegate != null)
			{
				m_onrowsinsertedDelegate();
			}
		}
		public void onrowsdelete()
		{
			if (this.m_onrowsdeleteDelegate != null)
			{
				m_onrowsdeleteDelegate();
			}
		}
		public bool oncontextmenu()
		{
			// Unset case traced: m_oncontextmenuDelegate is null, the first branch runs and false
			// is returned without calling anything.
			if (this.m_oncontextmenuDelegate == null)
			{
				return false;
			}
			else
			{
				return m_oncontextmenuDelegate();
			}
		}
		/// <summary>
		/// The clipboard group (paste, copy and cut, each with its before-form) all return bool and
		/// share one rule: false when unset, otherwise the delegate's value.
		/// </summary>
		public bool onpaste()
		{
			if (this.m_onpasteDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onpasteDelegate();
			}
		}
		public bool onbeforepaste()
		{
			if (this.m_onbeforepasteDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onbeforepasteDelegate();
			}
		}
		public bool oncopy()
		{
			if (this.m_oncopyDelegate == null)
			{
				return false;
			}
			else
			{
				return m_oncopyDelegate();
			}
		}
		public bool onbeforecopy()
		{
			if (this.m_onbeforecopyDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onbeforecopyDelegate();
			}
		}
		public bool oncut()
		{
			if (this.m_oncutDelegate == null)
			{
				return false;
			}
			else
			{
				return m_oncutDelegate();
			}
		}
		public bool onbeforecut()
		{
			if (this.m_onbeforecutDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onbeforecutDelegate();
			}
		}
		/// <summary>
		/// Among the drag methods, ondrop, ondragover, ondragenter, ondrag and ondragstart return
		/// bool, while ondragleave and ondragend are void.
		/// </summary>
		public bool ondrop()
		{
			if (this.m_ondropDelegate == null)
			{
				return false;
			}
			else
			{
				return m_ondropDelegate();
			}
		}
		public void ondragleave()
		{
			if (this.m_ondragleaveDelegate != null)
			{
				m_ondragleaveDelegate();
			}
		}
		public bool ondragover()
		{
			if (this.m_ondragoverDelegate == null)
			{
				return false;
			}
			else
			{
				return m_ondragoverDelegate();
			}
		}
		public bool ondragenter()
		{
			if (this.m_ondragenterDelegate == null)
			{
				return false;
			}
			else
			{
				return m_ondragenterDelegate();
			}
		}
		public void ondragend()
		{
			if (this.m_ondragendDelegate != null)
			{
				m_ondragendDelegate();
			}
		}
		public bool ondrag()
		{
			if (this.m_ondragDelegate == null)
			{
				return false;
			}
			else
			{
				return m_ondragDelegate();
			}
		}
		/// <summary>
		/// onresize is void even though onresizestart above returns bool, so each method's
		/// signature, not the event family, decides whether a result reaches the caller.
		/// </summary>
		public void onresize()
		{
			if (this.m_onresizeDelegate != null)
			{
				m_onresizeDelegate();
			}
		}
		public void onblur()
		{
			if (this.m_onblurDelegate != null)
			{
				m_onblurDelegate();
			}
		}
		public void onfocus()
		{
			if (this.m_onfocusDelegate != null)
			{
				m_onfocusDelegate();
			}
		}
		public void onscroll()
		{
			if (this.m_onscrollDelegate != null)
			{
				m_onscrollDelegate();
			}
		}
		/// <summary>
		/// Each call reaches at most one delegate field, so firing a property change never triggers
		/// any other handler in this class.
		/// </summary>
		public void onpropertychange()
		{
			if (this.m_onpropertychangeDelegate != null)
			{
				m_onpropertychangeDelegate();
			}
		}
		public void onlosecapture()
		{
			if (this.m_onlosecaptureDelegate != null)
			{
				m_onlosecaptureDelegate();
			}
		}
		/// <summary>
		/// Of the data events, onrowexit, onerrorupdate and onbeforeupdate return bool;
		/// ondatasetcomplete, ondataavailable, ondatasetchanged, onrowenter and onafterupdate are
		/// void.
		/// </summary>
		public void ondatasetcomplete()
		{
			if (this.m_ondatasetcompleteDelegate != null)
			{
				m_ondatasetcompleteDelegate();
			}
		}
		public void ondataavailable()
		{
			if (this.m_ondataavailableDelegate != null)
			{
				m_ondataavailableDelegate();
			}
		}
		public void ondatasetchanged()
		{
			if (this.m_ondatasetchangedDelegate != null)
			{
				m_ondatasetchangedDelegate();
			}
		}
		public void onrowenter()
		{
			if (this.m_onrowenterDelegate != null)
			{
				m_onrowenterDelegate();
			}
		}
		public bool onrowexit()
		{
			if (this.m_onrowexitDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onrowexitDelegate();
			}
		}
		public bool onerrorupdate()
		{
			if (this.m_onerrorupdateDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onerrorupdateDelegate();
			}
		}
		public void onafterupdate()
		{
			if (this.m_onafterupdateDelegate != null)
			{
				m_onafterupdateDelegate();
			}
		}
		public bool onbeforeupdate()
		{
			// A delegate that returns false and no delegate at all give the caller the same false,
			// so the caller cannot tell the two cases apart from the result.
			if (this.m_onbeforeupdateDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onbeforeupdateDelegate();
			}
		}
		public bool ondragstart()
		{
			if (this.m_ondragstartDelegate == null)
			{
				return false;
			}
			else
			{
				return m_ondragstartDelegate();
			}
		}
		public void onfilterchange()
		{
			if (this.m_onfilterchangeDelegate != null)
			{
				m_onfilterchangeDelegate();
			}
		}
		public bool onselectstart()
		{
			// The handler runs inside this call, so onselectstart does not return until the
			// delegate finishes.
			if (this.m_onselectstartDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onselectstartDelegate();
			}
		}
		/// <summary>
		/// Among the pointer events, onmouseup through onmouseout and onmouseenter and onmouseleave
		/// are void; only onmousewheel, onclick and ondblclick return bool.
		/// </summary>
		public void onmouseup()
		{
			if (this.m_onmouseupDelegate != null)
			{
				m_onmouseupDelegate();
			}
		}
		public void onmousedown()
		{
			if (this.m_onmousedownDelegate != null)
			{
				m_onmousedownDelegate();
			}
		}
		public void onmousemove()
		{
			if (this.m_onmousemoveDelegate != null)
			{
				m_onmousemoveDelegate();
			}
		}
		public void onmouseover()
		{
			if (this.m_onmouseoverDelegate != null)
			{
				m_onmouseoverDelegate();
			}
		}
		public void onmouseout()
		{
			if (this.m_onmouseoutDelegate != null)
			{
				m_onmouseoutDelegate();
			}
		}
		/// <summary>
		/// Key handling splits the same way: onkeyup and onkeydown are void, and onkeypress alone
		/// returns the delegate's bool.
		/// </summary>
		public void onkeyup()
		{
			if (this.m_onkeyupDelegate != null)
			{
				m_onkeyupDelegate();
			}
		}
		public void onkeydown()
		{
			if (this.m_onkeydownDelegate != null)
			{
				m_onkeydownDelegate();
			}
		}
		public bool onkeypress()
		{
			if (this.m_onkeypressDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onkeypressDelegate();
			}
		}
		public bool ondblclick()
		{
			if (this.m_ondblclickDelegate == null)
			{
				return false;
			}
			else
			{
				return m_ondblclickDelegate();
			}
		}
		public bool onclick()
		{
			// Traced: with a delegate that returns true, the null test fails, the else branch
			// calls the delegate and true goes back to the caller.
			if (this.m_onclickDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onclickDelegate();
			}
		}
		public bool onhelp()
		{
			// onhelp is the last of the event methods, and like the others it reads only its own
			// field, m_onhelpDelegate.
			if (this.m_onhelpDelegate == null)
			{
				return false;
			}
			else
			{
				return m_onhelpDelegate();
			}
		}
		/// <summary>
		/// The constructor is internal, so only code in the same assembly can create a sink. The
		/// new object has every delegate null, which makes each bool method return false and each
		/// void method do nothing.
		/// </summary>
		internal HTMLSelectElementEvents_SinkHelper()
		{
			// These explicit assignments set the values C# already gives fields by default, zero
			// for the int and null for each delegate, so removing them would not change the
			// starting state.
			this.m_dwCookie = 0;
			this.m_onchangeDelegate = null;
			this.m_onfocusoutDelegate = null;
			this.m_onfocusinDelegate = null;
			this.m_ondeactivateDelegate = null;
			this.m_onactivateDelegate = null;
			this.m_onmousewheelDelegate = null;
			this.m_onmouseleaveDelegate = null;
			this.m_onmouseenterDelegate = null;
			this.m_onresizeendDelegate = null;
			this.m_onresizestartDelegate = null;
			this.m_onmoveendDelegate = null;
			this.m_onmovestartDelegate = null;
			this.m_oncontrolselectDelegate = null;
			this.m_onmoveDelegate = null;
			this.m_onbeforeactivateDelegate = null;
			this.m_onbeforedeactivateDelegate = null;
			this.m_onpageDelegate = null;
			this.m_onlayoutcompleteDelegate = null;
			this.m_onbeforeeditfocusDelegate = null;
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
