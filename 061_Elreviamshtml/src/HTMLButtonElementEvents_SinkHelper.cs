/*
 * Implements the HTMLButtonElementEvents interface by forwarding each event method to a matching
 * delegate field, so handlers are attached by assigning those fields one event at a time. Every
 * method reads its field, skips the call when it is null, and otherwise invokes it with no
 * arguments, so handlers receive no event data. Methods typed bool pass back the delegate's
 * result, or false when nothing is attached. The internal constructor starts every delegate at
 * null and the cookie field at zero, so a new instance dispatches nothing until fields are set.
 * ClassInterface(None) stops the runtime from generating a class interface, so COM callers reach
 * the object only through the interfaces it implements.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Elrevia.mshtml
{
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLButtonElementEvents_SinkHelper : 
		HTMLButtonElementEvents
	{
		//------------------------------------------------------
		//
		//	Implementation
		//
		//------------------------------------------------------
		#region Implementation

		public void onfocusout()
		{
			// A null field means no handler is attached for focusout, so the call returns quietly
			// instead of raising a NullReferenceException.
			if (m_onfocusoutDelegate != null)
			{
				m_onfocusoutDelegate();
			}
		}

		public void onfocusin()
		{
			if (m_onfocusinDelegate != null)
			{
				m_onfocusinDelegate();
			}
		}


		public void ondeactivate()
		{
			if (m_ondeactivateDelegate != null)
			{
				m_ondeactivateDelegate();
			}
		}


		public void onactivate()
		{
			if (m_onactivateDelegate != null)
			{
				m_onactivateDelegate();
			}
		}


		public bool onmousewheel()
		{
			// False is the result when no handler is attached. With a handler, its return value
			// goes back to the caller unchanged, so a handler returning true makes onmousewheel
			// return true.
			bool EvtRet = false;

			if (m_onmousewheelDelegate != null)
			{
				EvtRet = m_onmousewheelDelegate();
			}

			return EvtRet;
		}


		public void onmouseleave()
		{
			if (m_onmouseleaveDelegate != null)
			{
				m_onmouseleaveDelegate();
			}
		}


		public void onmouseenter()
		{
			if (m_onmouseenterDelegate != null)
			{
				m_onmouseenterDelegate();
			}
		}


		public void onresizeend()
		{
			if (m_onresizeendDelegate != null)
			{
				m_onresizeendDelegate();
			}
		}


		public bool onresizestart()
		{
			bool EvtRet = false;

			if (m_onresizestartDelegate != null)
			{
				EvtRet = m_onresizestartDelegate();
			}

			return EvtRet;
		}


		public void onmoveend()
		{
			if (m_onmoveendDelegate != null)
			{
				m_onmoveendDelegate();
			}
		}


		public bool onmovestart()
		{
			bool EvtRet = false;

			if (m_onmovestartDelegate != null)
			{
				EvtRet = m_onmovestartDelegate();
			}

			return EvtRet;
		}

		public bool oncontrolselect()
		{
			bool EvtRet = false;

			if (m_oncontrolselectDelegate != null)
			{
				EvtRet = m_oncontrolselectDelegate();
			}

			return EvtRet;
		}


		public void onmove()
		{
			if (m_onmoveDelegate != null)
			{
				m_onmoveDelegate();
			}
		}

		/// <summary>
		/// onbeforeactivate and onbeforedeactivate hand back the handler's bool, while onactivate
		/// and ondeactivate are void. Only the before pair can report a result.
		/// </summary>
		public bool onbeforeactivate()
		{
			bool EvtRet = false;

			if (m_onbeforeactivateDelegate != null)
			{
				EvtRet = m_onbeforeactivateDelegate();
			}

			return EvtRet;
		}


		public bool onbeforedeactivate()
		{
			bool EvtRet = false;

			if (m_onbeforedeactivateDelegate != null)
			{
				EvtRet = m_onbeforedeactivateDelegate();
			}

			return EvtRet;
		}


		public void onpage()
		{
			if (m_onpageDelegate != null)
			{
				m_onpageDelegate();
			}
		}


		public void onlayoutcomplete()
		{
			if (m_onlayoutcompleteDelegate != null)
			{
				m_onlayoutcompleteDelegate();
			}
		}


		public void onbeforeeditfocus()
		{
			if (m_onbeforeeditfocusDelegate != null)
			{
				m_onbeforeeditfocusDelegate();
			}
		}

		public void onreadystatechange()
		{
			if (m_onreadystatechangeDelegate != null)
			{
				m_onreadystatechangeDelegate();
			}
		}


		public void oncellchange()
		{
			if (m_oncellchangeDelegate != null)
			{
				m_oncellchangeDelegate();
			}
		}


		public void onrowsinserted()
		{
			if (m_onrowsinsertedDelegate != null)
			{
				m_onrowsinsertedDelegate();
			}
		}


		public void onrowsdelete()
		{
			if (m_onrowsdeleteDelegate != null)
			{
				m_onrowsdeleteDelegate();
			}
		}


		public bool oncontextmenu()
		{
			bool EvtRet = false;

			if (m_oncontextmenuDelegate != null)
			{
				EvtRet = m_oncontextmenuDelegate();
			}

			return EvtRet;
		}


		public bool onpaste()
		{
			bool EvtRet = false;

			if (m_onpasteDelegate != null)
			{
				EvtRet = m_onpasteDelegate();
			}

			return EvtRet;
		}


		/// <summary>
		/// The six clipboard methods, onbeforepaste, onpaste, onbeforecopy, oncopy, onbeforecut and
		/// oncut, all return bool and each defaults to false on its own. A handler on onbeforepaste
		/// alone leaves onpaste returning false.
		/// </summary>
		public bool onbeforepaste()
		{
			bool EvtRet = false;

			if (m_onbeforepasteDelegate != null)
			{
				EvtRet = m_onbeforepasteDelegate();
			}

			return EvtRet;
		}


		public bool oncopy()
		{
			bool EvtRet = false;

			if (m_oncopyDelegate != null)
			{
				EvtRet = m_oncopyDelegate();
			}

			return EvtRet;
		}


		public bool onbeforecopy()
		{
			bool EvtRet = false;

			if (m_onbeforecopyDelegate != null)
			{
				EvtRet = m_onbeforecopyDelegate();
			}

			return EvtRet;
		}


		public bool oncut()
		{
			bool EvtRet = false;

			if (m_oncutDelegate != null)
			{
				EvtRet = m_oncutDelegate();
			}

			return EvtRet;
		}


		public bool onbeforecut()
		{
			bool EvtRet = false;

			if (m_onbeforecutDelegate != null)
			{
				EvtRet = m_onbeforecutDelegate();
			}

			return EvtRet;
		}


		public bool ondrop()
		{
			bool EvtRet = false;

			if (m_ondropDelegate != null)
			{
				EvtRet = m_ondropDelegate();
			}

			return EvtRet;
		}


		/// <summary>
		/// ondragleave and ondragend are void, whereas ondrag, ondragenter, ondragover, ondragstart
		/// and ondrop return the handler's bool.
		/// </summary>
		public void ondragleave()
		{
			if (m_ondragleaveDelegate != null)
			{
				m_ondragleaveDelegate();
			}
		}


		public bool ondragover()
		{
			bool EvtRet = false;

			if (m_ondragoverDelegate != null)
			{
				EvtRet = m_ondragoverDelegate();
			}

			return EvtRet;
		}


		public bool ondragenter()
		{
			bool EvtRet = false;

			if (m_ondragenterDelegate != null)
			{
				EvtRet = m_ondragenterDelegate();
			}

			return EvtRet;
		}


		public void ondragend()
		{
			if (m_ondragendDelegate != null)
			{
				m_ondragendDelegate();
			}
		}


		public bool ondrag()
		{
			bool EvtRet = false;

			if (m_ondragDelegate != null)
			{
				EvtRet = m_ondragDelegate();
			}

			return EvtRet;
		}


		public void onresize()
		{
			if (m_onresizeDelegate != null)
				{
				m_onresizeDelegate();
			}
		}

		public void onblur()
		{
			if (m_onblurDelegate != null)
			{
				m_onblurDelegate();
			}
		}


		public void onfocus()
		{
			if (m_onfocusDelegate != null)
			{
				m_onfocusDelegate();
			}
		}

		public void onscroll()
		{
			if (m_onscrollDelegate != null)
			{
				m_onscrollDelegate();
			}
		}

		public void onpropertychange()
		{
			if (m_onpropertychangeDelegate != null)
			{
				m_onpropertychangeDelegate();
			}
		}


		public void onlosecapture()
		{
			if (m_onlosecaptureDelegate != null)
			{
				m_onlosecaptureDelegate();
			}
		}

		public void ondatasetcomplete()
		{
			if (m_ondatasetcompleteDelegate != null)
			{
				m_ondatasetcompleteDelegate();
			}
		}

		public void ondataavailable()
		{
			if (m_ondataavailableDelegate != null)
			{
				m_ondataavailableDelegate();
			}
		}

		public void ondatasetchanged()
		{
			if (m_ondatasetchangedDelegate != null)
			{
				m_ondatasetchangedDelegate();
			}
		}

		public void onrowenter()
		{
			if (m_onrowenterDelegate != null)
			{
				m_onrowenterDelegate();
			}
		}

		/// <summary>
		/// Of the two row navigation events, onrowenter is void while onrowexit returns a bool,
		/// which is false when no handler is set.
		/// </summary>
		public bool onrowexit()
		{
			bool EvtRet = false;

			if (m_onrowexitDelegate != null)
			{
				EvtRet = m_onrowexitDelegate();
			}

			return EvtRet;
		}


		public bool onerrorupdate()
		{
			bool EvtRet = false;

			if (m_onerrorupdateDelegate != null)
			{
				EvtRet = m_onerrorupdateDelegate();
			}

			return EvtRet;
		}


		public void onafterupdate()
		{
			if (m_onafterupdateDelegate != null)
			{
				m_onafterupdateDelegate();
			}
		}


		/// <summary>
		/// onbeforeupdate and onerrorupdate return the handler's bool, while onafterupdate is void
		/// and reports nothing back.
		/// </summary>
		public bool onbeforeupdate()
		{
			bool EvtRet = false;

			if (m_onbeforeupdateDelegate != null)
			{
				EvtRet = m_onbeforeupdateDelegate();
			}

			return EvtRet;
		}


		public bool ondragstart()
		{
			bool EvtRet = false;

			if (m_ondragstartDelegate != null)
			{
				EvtRet = m_ondragstartDelegate();
			}

			return EvtRet;
		}


		public void onfilterchange()
		{
			if (m_onfilterchangeDelegate != null)
			{
				m_onfilterchangeDelegate();
			}
		}


		public bool onselectstart()
		{
			bool EvtRet = false;

			if (m_onselectstartDelegate != null)
			{
				EvtRet = m_onselectstartDelegate();
			}

			return EvtRet;
		}

		/// <summary>
		/// The button and motion methods onmouseup, onmousedown, onmousemove, onmouseover and
		/// onmouseout are void, whereas onmousewheel, onclick and ondblclick return a value.
		/// </summary>
		public void onmouseup()
		{
			if (m_onmouseupDelegate != null)
			{
				m_onmouseupDelegate();
			}
		}

		public void onmousedown()
		{
			if (m_onmousedownDelegate != null)
			{
				m_onmousedownDelegate();
			}
		}

		public void onmousemove()
		{
			if (m_onmousemoveDelegate != null)
			{
				m_onmousemoveDelegate();
			}
		}

		public void onmouseover()
		{
			if (m_onmouseoverDelegate != null)
			{
				m_onmouseoverDelegate();
			}
		}

		public void onmouseout()
		{
			if (m_onmouseoutDelegate != null)
			{
				m_onmouseoutDelegate();
			}
		}

		/// <summary>
		/// onkeyup and onkeydown are void, and of the three key methods only onkeypress returns the
		/// handler's bool.
		/// </summary>
		public void onkeyup()
		{
			if (m_onkeyupDelegate != null)
			{
				m_onkeyupDelegate();
			}
		}

		public void onkeydown()
		{
			if (m_onkeydownDelegate != null)
			{
				m_onkeydownDelegate();
			}
		}

		public bool onkeypress()
		{
			bool EvtRet = false;

			if (m_onkeypressDelegate != null)
			{
				EvtRet = m_onkeypressDelegate();
			}

			return EvtRet;
		}

		public bool ondblclick()
		{
			bool EvtRet = false;

			if (m_ondblclickDelegate != null)
			{
				EvtRet = m_ondblclickDelegate();
			}

			return EvtRet;
		}

		/// <summary>
		/// Tracing two cases: with no handler, EvtRet stays false and onclick returns false. With a
		/// handler that returns true, EvtRet becomes true and onclick returns true.
		/// </summary>
		public bool onclick()
		{
			bool EvtRet = false;

			if (m_onclickDelegate != null)
			{
				EvtRet = m_onclickDelegate();
			}

			return EvtRet;
		}

		/// <summary>
		/// onhelp uses the same default-false pattern as the other bool methods. It is the last
		/// event method, and the constructor's assignments end with its field as well.
		/// </summary>
		public bool onhelp()
		{
			bool EvtRet = false;

			if (m_onhelpDelegate != null)
			{
				EvtRet = m_onhelpDelegate();
			}

			return EvtRet;
		}

		#endregion Implementation

		//------------------------------------------------------
		//
		//	Constructors
		//
		//------------------------------------------------------

		#region Constructors

		internal HTMLButtonElementEvents_SinkHelper()
		{
			// The cookie starts at zero for a fresh instance, and none of the event methods above
			// read or write it.
			m_dwCookie = 0;
			// These explicit nulls match the default C# already gives reference fields. Until a
			// delegate is assigned, each void method does nothing and each bool method returns
			// false.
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
			// The assignments follow the same order as the methods above, which makes a field that
			// was left out easy to spot when an event is added.
			this.m_onhelpDelegate = null;
		}

		#endregion Constructors
	}
}
