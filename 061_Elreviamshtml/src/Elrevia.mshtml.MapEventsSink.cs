/*
 * Receives event callbacks for an HTML map element and forwards each one to a delegate field of
 * matching name. Each handler method checks its own field for null before calling it, so handlers
 * work independently and any subset may be assigned. Void handlers simply skip an unset delegate.
 * Bool handlers pass back the delegate's result, or true when it is unset. The internal
 * constructor clears the cookie and every delegate, so a new helper forwards nothing until fields
 * are assigned. ClassInterfaceType.None keeps COM from generating a class interface for the type.
 */
using System.Runtime.InteropServices;

namespace Elrevia.mshtml
{
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLMapEvents_SinkHelper
	{
		/// <summary>
		/// Void handlers like this one run the delegate only when one is assigned. With none set,
		/// the call returns without doing anything, and no value goes back to the caller.
		/// </summary>
		public void onfocusout()
		{
			if( null != m_onfocusoutDelegate )
			{
				// The delegate is called with no arguments, so this call passes no event details
				// on to the handler.
				m_onfocusoutDelegate();
			}
		}
		public void onfocusin()
		{
			if( null != m_onfocusinDelegate )
			{
				m_onfocusinDelegate();
			}
		}
		public void ondeactivate()
		{
			if( null != m_ondeactivateDelegate )
			{
				m_ondeactivateDelegate();
			}
		}
		public void onactivate()
		{
			if( null != m_onactivateDelegate )
			{
				m_onactivateDelegate();
			}
		}
		/// <summary>
		/// Bool handlers share one pattern. With a delegate assigned, its return value is passed
		/// straight back; with none, the result is true. So the caller sees false only when an
		/// assigned delegate returns false.
		/// </summary>
		public bool onmousewheel()
		{
			return ( null != m_onmousewheelDelegate )?m_onmousewheelDelegate():true;
		}
		public void onmouseleave()
		{
			if( null != m_onmouseleaveDelegate )
			{
				m_onmouseleaveDelegate();
			}
		}
		public void onmouseenter()
		{
			if( null != m_onmouseenterDelegate )
			{
				m_onmouseenterDelegate();
			}
		}
		public void onresizeend()
		{
			if( null != m_onresizeendDelegate )
			{
				m_onresizeendDelegate();
			}
		}
		/// <summary>
		/// onresizestart returns a bool while onresizeend is void. The same split holds for
		/// onmovestart and onmoveend: only the start member of each pair carries a result.
		/// </summary>
		public bool onresizestart()
		{
			return ( null != m_onresizestartDelegate )?m_onresizestartDelegate():true;
		}
		public void onmoveend()
		{
			if( null != m_onmoveendDelegate )
			{
				m_onmoveendDelegate();
			}
		}
		public bool onmovestart()
		{
			return ( null != m_onmovestartDelegate )?m_onmovestartDelegate():true;
		}
		/// <summary>
		/// oncontrolselect uses the bool form, unlike onmove just below, which is void.
		/// </summary>
		public bool oncontrolselect()
		{
			return ( null != m_oncontrolselectDelegate )?m_oncontrolselectDelegate():true;
		}
		public void onmove()
		{
			if( null != m_onmoveDelegate )
			{
				m_onmoveDelegate();
			}
		}
		/// <summary>
		/// onbeforeactivate and onbeforedeactivate return bools while onactivate and ondeactivate
		/// are void. Only the before-forms pass a delegate result back.
		/// </summary>
		public bool onbeforeactivate()
		{
			return ( null != m_onbeforeactivateDelegate )?m_onbeforeactivateDelegate():true;
		}
		public bool onbeforedeactivate()
		{
			return ( null != m_onbeforedeactivateDelegate )?m_onbeforedeactivateDelegate():true;
		}
		public void onpage()
		{
			if( null != m_onpageDelegate )
			{
				m_onpageDelegate();
			}
		}
		public void onlayoutcomplete()
		{
			if( null != m_onlayoutcompleteDelegate )
			{
				m_onlayoutcompleteDelegate();
			}
		}
		public void onbeforeeditfocus()
		{
			if( null != m_onbeforeeditfocusDelegate )
			{
				m_onbeforeeditfocusDelegate();
			}
		}
		/// <summary>
		/// Like the other void handlers, onreadystatechange sends nothing back even when its
		/// delegate is assigned.
		/// </summary>
		public void onreadystatechange()
		{
			if( null != m_onreadystatechangeDelegate )
			{
				m_onreadystatechangeDelegate();
			}
		}
		public void oncellchange()
		{
			if( null != m_oncellchangeDelegate )
			{
				m_oncellchangeDelegate();
			}
		}
		public void onrowsinserted()
		{
			if( null != m_onrowsinsertedDelegate )
			{
				m_onrowsinsertedDelegate();
			}
		}
		public void onrowsdelete()
		{
			if( null != m_onrowsdeleteDelegate )
			{
				m_onrowsdeleteDelegate();
			}
		}
		/// <summary>
		/// The clipboard and context-menu handlers, from oncontextmenu through onbeforecut, all use
		/// the bool form. Each before-form reads a separate field from its action form, so
		/// assigning onbeforecopy does not change what oncopy returns.
		/// </summary>
		public bool oncontextmenu()
		{
			return ( null != m_oncontextmenuDelegate )?m_oncontextmenuDelegate():true;
		}
		public bool onpaste()
		{
			return ( null != m_onpasteDelegate )?m_onpasteDelegate():true;
		}
		public bool onbeforepaste()
		{
			return ( null != m_onbeforepasteDelegate )?m_onbeforepasteDelegate():true;
		}
		public bool oncopy()
		{
			return ( null != m_oncopyDelegate )?m_oncopyDelegate():true;
		}
		public bool onbeforecopy()
		{
			return ( null != m_onbeforecopyDelegate )?m_onbeforecopyDelegate():true;
		}
		public bool oncut()
		{
			return ( null != m_oncutDelegate )?m_oncutDelegate():true;
		}
		public bool onbeforecut()
		{
			return ( null != m_onbeforecutDelegate )?m_onbeforecutDelegate():true;
		}
		public bool ondrop()
		{
			return ( null != m_ondropDelegate )?m_ondropDelegate():true;
		}
		public void ondragleave()
		{
			if( null != m_ondragleaveDelegate )
			{
				m_ondragleaveDelegate();
			}
		}
		/// <summary>
		/// ondragover and ondragenter return bools, while ondragleave above is void. Within the
		/// drag group, ondrag, ondragover, ondragenter, ondrop and ondragstart return a value;
		/// ondragleave and ondragend do not.
		/// </summary>
		public bool ondragover()
		{
			return ( null != m_ondragoverDelegate )?m_ondragoverDelegate():true;
		}
		public bool ondragenter()
		{
			return ( null != m_ondragenterDelegate )?m_ondragenterDelegate():true;
		}
		public void ondragend()
		{
			if( null != m_ondragendDelegate )
			{
				m_ondragendDelegate();
			}
		}
		public bool ondrag()
		{
			return ( null != m_ondragDelegate )?m_ondragDelegate():true;
		}
		public void onresize()
		{
			if( null != m_onresizeDelegate )
			{
				m_onresizeDelegate();
			}
		}
		public void onblur()
		{
			if( null != m_onblurDelegate )
			{
				m_onblurDelegate();
			}
		}
		public void onfocus()
		{
			if( null != m_onfocusDelegate )
			{
				m_onfocusDelegate();
			}
		}
		public void onscroll()
		{
			if( null != m_onscrollDelegate )
			{
				m_onscrollDelegate();
			}
		}
		public void onpropertychange()
		{
			if( null != m_onpropertychangeDelegate )
			{
				m_onpropertychangeDelegate();
			}
		}
		public void onlosecapture()
		{
			if( null != m_onlosecaptureDelegate )
			{
				m_onlosecaptureDelegate();
			}
		}
		public void ondatasetcomplete()
		{
			if( null != m_ondatasetcompleteDelegate )
			{
				m_ondatasetcompleteDelegate();
			}
		}
		public void ondataavailable()
		{
			if( null != m_ondataavailableDelegate )
			{
				m_ondataavailableDelegate();
			}
		}
		public void ondatasetchanged()
		{
			if( null != m_ondatasetchangedDelegate )
			{
				m_ondatasetchangedDelegate();
			}
		}
		public void onrowenter()
		{
			if( null != m_onrowenterDelegate )
			{
				m_onrowenterDelegate();
			}
		}
		/// <summary>
		/// onrowexit, onerrorupdate and onbeforeupdate return bools. onrowenter, onafterupdate and
		/// the dataset handlers above are void.
		/// </summary>
		public bool onrowexit()
		{
			return ( null != m_onrowexitDelegate )?m_onrowexitDelegate():true;
		}
		public bool onerrorupdate()
		{
			return ( null != m_onerrorupdateDelegate )?m_onerrorupdateDelegate():true;
		}
		public void onafterupdate()
		{
			if( null != m_onafterupdateDelegate )
			{
				m_onafterupdateDelegate();
			}
		}
		public bool onbeforeupdate()
		{
			return ( null != m_onbeforeupdateDelegate )?m_onbeforeupdateDelegate():true;
		}
		public bool ondragstart()
		{
			return ( null != m_ondragstartDelegate )?m_ondragstartDelegate():true;
		}
		public void onfilterchange()
		{
			if( null != m_onfilterchangeDelegate )
			{
				m_onfilterchangeDelegate();
			}
		}
		public bool onselectstart()
		{
			return ( null != m_onselectstartDelegate )?m_onselectstartDelegate():true;
		}
		public void onmouseup()
		{
			if( null != m_onmouseupDelegate )
			{
				m_onmouseupDelegate();
			}
		}
		public void onmousedown()
		{
			if( null != m_onmousedownDelegate )
			{
				m_onmousedownDelegate();
			}
		}
		public void onmousemove()
		{
			if( null != m_onmousemoveDelegate )
			{
				m_onmousemoveDelegate();
			}
		}
		public void onmouseover()
		{
			if( null != m_onmouseoverDelegate )
			{
				m_onmouseoverDelegate();
			}
		}
		public void onmouseout()
		{
			if( null != m_onmouseoutDelegate )
			{
				m_onmouseoutDelegate();
			}
		}
		public void onkeyup()
		{
			if( null != m_onkeyupDelegate )
			{
				m_onkeyupDelegate();
			}
		}
		public void onkeydown()
		{
			if( null != m_onkeydownDelegate )
			{
				m_onkeydownDelegate();
			}
		}
		/// <summary>
		/// Among the key handlers only onkeypress returns a value; onkeyup and onkeydown above are
		/// void.
		/// </summary>
		public bool onkeypress()
		{
			return ( null != m_onkeypressDelegate )?m_onkeypressDelegate():true;
		}
		public bool ondblclick()
		{
			return ( null != m_ondblclickDelegate )?m_ondblclickDelegate():true;
		}
		/// <summary>
		/// onclick and ondblclick return the delegate's bool, while the mouse up, down, move, over
		/// and out handlers are void.
		/// </summary>
		public bool onclick()
		{
			return ( null != m_onclickDelegate )?m_onclickDelegate():true;
		}
		/// <summary>
		/// onhelp follows the bool pattern: true unless an assigned delegate returns false.
		/// </summary>
		public bool onhelp()
		{
			return ( null != m_onhelpDelegate )?m_onhelpDelegate():true;
		}
		
		/// <summary>
		/// Being internal, the constructor can only be called from within the same assembly.
		/// Starting every delegate at null makes each handler fall back to its default until a
		/// delegate is assigned: no action for void handlers, true for bool ones.
		/// </summary>
		internal HTMLMapEvents_SinkHelper()
		{
			// m_dwCookie starts at zero. No handler method reads it; the constructor here only
			// writes it.
			m_dwCookie = 0;
			// Delegates are cleared in the same order the handler methods appear above, which
			// makes a missing entry easy to spot when a handler is added.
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
			m_onhelpDelegate = null;
		}
	}
}
