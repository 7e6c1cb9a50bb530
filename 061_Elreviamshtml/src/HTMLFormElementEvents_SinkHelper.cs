/*
 * Forwards each call on the HTMLFormElementEvents interface to an optional delegate held in a
 * matching field, so callers attach plain delegates instead of implementing the interface. Every
 * method follows one of two shapes. Bool methods return the delegate's result, or false when none
 * is attached. Void methods call the delegate, or do nothing when none is attached. The internal
 * constructor starts every delegate field at null and m_dwCookie at zero, so each call is a no-op
 * until a delegate is assigned, and assigning a field changes the outcome from the next call on.
 */
using System.Runtime.InteropServices;

namespace Elrevia.mshtml
{
	/// <summary>
	/// Sink helpers provide an implementation for all the methods in the Dispinterface interfaces.
	/// However instead of managed implementations, they call delegates so that these dispinterface
	/// events can be implemented in a purely functional approach.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLFormElementEvents_SinkHelper : HTMLFormElementEvents
	{
		/// <summary>
		/// Passes the delegate's return value back unchanged; when m_onresetDelegate is null the
		/// method returns false rather than throwing.
		/// </summary>
		public bool onreset()
		{
			if(m_onresetDelegate != null) 
				return m_onresetDelegate();
			else
				return false;
		}

		/// <summary>
		/// For example, if m_onsubmitDelegate is set to a delegate that returns true, onsubmit
		/// returns true; if the field is set back to null, the next call returns false.
		/// </summary>
		public bool	onsubmit()
		{
			if(m_onsubmitDelegate != null) 
				return m_onsubmitDelegate();
			else
				return false;
		}

		/// <summary>
		/// Void form of the pattern: with a delegate attached it is invoked once, and with the
		/// field null the call returns at once with no effect.
		/// </summary>
		public void onfocusout()
		{
			if( m_onfocusoutDelegate != null ) 
			{ 
				// Any exception the delegate throws is not caught here, so it reaches whatever
				// made the call.
				m_onfocusoutDelegate();
			}
		}

		public void onfocusin()
		{
			if( m_onfocusinDelegate != null ) 
			{ 
				m_onfocusinDelegate();
			}
		}

		public void ondeactivate()
		{
			if( m_ondeactivateDelegate != null ) 
			{ 
				m_ondeactivateDelegate();
			}
		}

		public void onactivate()
		{
			if( m_onactivateDelegate != null ) 
			{ 
				m_onactivateDelegate();
			}
		}

		/// <summary>
		/// Same bool pattern as onreset; the blank line before the closing brace has no effect on
		/// the result.
		/// </summary>
		public bool onmousewheel()
		{
			if(m_onmousewheelDelegate != null) 
				return m_onmousewheelDelegate();
			else
				return false;

		}

		public void onmouseleave()
		{
			if( m_onmouseleaveDelegate != null ) 
			{ 
				m_onmouseleaveDelegate();
			}
		}

		public void onmouseenter()
		{
			if( m_onmouseenterDelegate != null ) 
			{ 
				m_onmouseenterDelegate();
			}
		}

		public void onresizeend()
		{
			if( m_onresizeendDelegate != null ) 
			{ 
				m_onresizeendDelegate();
			}
		}

		/// <summary>
		/// The paired onresizeend below is a void method, so only this start call lets a delegate
		/// return a value.
		/// </summary>
		public bool onresizestart()
		{
			if(m_onresizestartDelegate != null) 
				return m_onresizestartDelegate();
			else
				return false;
		}

		public void onmoveend()
		{
			if( m_onmoveendDelegate != null ) 
			{ 
				m_onmoveendDelegate();
			}
		}

		/// <summary>
		/// As with resizing, the start call returns a bool and onmoveend does not; with no delegate
		/// attached the result is false.
		/// </summary>
		public bool	onmovestart()
		{
			if(m_onmovestartDelegate != null) 
				return m_onmovestartDelegate();
			else
				return false;

		}

		public bool	oncontrolselect()
		{
			if(m_oncontrolselectDelegate != null) 
				return m_oncontrolselectDelegate();
			else
				return false;
		}

		public void onmove()
		{
			if( m_onmoveDelegate != null ) 
			{ 
				m_onmoveDelegate();
			}
		}

		/// <summary>
		/// Both before-activation methods return the delegate's result, while onactivate and
		/// ondeactivate above are void and can only run the delegate.
		/// </summary>
		public bool onbeforeactivate()
		{
			if(m_onbeforeactivateDelegate != null) 
				return m_onbeforeactivateDelegate();
			else
				return false;
		}

		public bool onbeforedeactivate()
		{
			if(m_onbeforedeactivateDelegate != null) 
				return m_onbeforedeactivateDelegate();
			else
				return false;
		}

		public void onpage()
		{
			if( m_onpageDelegate != null ) 
			{ 
				m_onpageDelegate();
			}
		}

		public void onlayoutcomplete()
		{
			if( m_onlayoutcompleteDelegate != null ) 
			{ 
				m_onlayoutcompleteDelegate();
			}
		}

		public void onbeforeeditfocus()
		{
			if( m_onbeforeeditfocusDelegate != null ) 
			{ 
				m_onbeforeeditfocusDelegate();
			}
		}

		/// <summary>
		/// None of these methods take parameters, so a delegate learns only that the event fired
		/// and gets no event details from this class.
		/// </summary>
		public void	onreadystatechange()
		{
			if( m_onreadystatechangeDelegate != null ) 
			{ 
				m_onreadystatechangeDelegate();
			}
		}

		public void	oncellchange()
		{
			if( m_oncellchangeDelegate != null ) 
			{ 
				m_oncellchangeDelegate();
			}
		}

		public void	onrowsinserted()
		{
			if( m_onrowsinsertedDelegate != null ) 
			{ 
				m_onrowsinsertedDelegate();
			}
		}

		public void	onrowsdelete()
		{
			if( m_onrowsdeleteDelegate != null ) 
			{ 
				m_onrowsdeleteDelegate();
			}
		}

		/// <summary>
		/// A delegate that returns true makes oncontextmenu return true; with
		/// m_oncontextmenuDelegate null the result is false.
		/// </summary>
		public bool oncontextmenu()
		{
			if(m_oncontextmenuDelegate != null) 
				return m_oncontextmenuDelegate();
			else
				return false;
		}

		public bool onpaste()
		{
			if(m_onpasteDelegate != null) 
				return m_onpasteDelegate();
			else
				return false;
		}

		/// <summary>
		/// Each before-clipboard method (paste, copy, cut) has its own field, so attaching one
		/// delegate leaves the others returning false.
		/// </summary>
		public bool onbeforepaste()
		{
			if(m_onbeforepasteDelegate != null) 
				return m_onbeforepasteDelegate();
			else
				return false;
		}

		public bool	oncopy()
		{
			if(m_oncopyDelegate != null) 
				return m_oncopyDelegate();
			else
				return false;
		}

		public bool	onbeforecopy()
		{
			if(m_onbeforecopyDelegate != null) 
				return m_onbeforecopyDelegate();
			else
				return false;
		}

		public bool	oncut()
		{
			if(m_oncutDelegate != null) 
				return m_oncutDelegate();
			else
				return false;
		}

		public bool	onbeforecut()
		{
			if(m_onbeforecutDelegate != null) 
				return m_onbeforecutDelegate();
			else
				return false;
		}

		/// <summary>
		/// Of the drag methods, ondrop, ondragover, ondragenter and ondrag return the delegate's
		/// value, while ondragleave and ondragend are void.
		/// </summary>
		public bool ondrop()
		{
			if(m_ondropDelegate != null) 
				return m_ondropDelegate();
			else
				return false;
		}

		public void ondragleave()
		{
			if( m_ondragleaveDelegate != null ) 
			{ 
				m_ondragleaveDelegate();
			}
		}

		public bool ondragover()
		{
			if(m_ondragoverDelegate != null) 
				return m_ondragoverDelegate();
			else
				return false;
		}

		public bool ondragenter()
		{
			if(m_ondragenterDelegate != null) 
				return m_ondragenterDelegate();
			else
				return false;
		}

		public void ondragend()
		{
			if( m_ondragendDelegate != null ) 
			{ 
				m_ondragendDelegate();
			}
		}

		public bool ondrag()
		{
			if(m_ondragDelegate != null) 
				return m_ondragDelegate();
			else
				return false;
		}

		/// <summary>
		/// Void handler: nothing is returned whether or not m_onresizeDelegate is attached.
		/// </summary>
		public void onresize()
		{
			if( m_onresizeDelegate != null ) 
			{ 
				m_onresizeDelegate();
			}
		}

		public void onblur()
		{
			if( m_onblurDelegate != null ) 
			{ 
				m_onblurDelegate();
			}
		}

		public void onfocus()
		{
			if( m_onfocusDelegate != null ) 
			{ 
				m_onfocusDelegate();
			}
		}

		public void onscroll()
		{
			if( m_onscrollDelegate != null ) 
			{ 
				m_onscrollDelegate();
			}
		}

		/// <summary>
		/// Invokes the delegate with no arguments; the delegate gets no information about which
		/// property changed.
		/// </summary>
		public void	onpropertychange()
		{
			if( m_onpropertychangeDelegate != null ) 
			{ 
				m_onpropertychangeDelegate();
			}
		}

		public void onlosecapture()
		{
			if( m_onlosecaptureDelegate != null ) 
			{ 
				m_onlosecaptureDelegate();
			}
		}

		public void	ondatasetcomplete()
		{
			if( m_ondatasetcompleteDelegate != null ) 
			{ 
				m_ondatasetcompleteDelegate();
			}
		}

		public void	ondataavailable()
		{
			if( m_ondataavailableDelegate != null ) 
			{ 
				m_ondataavailableDelegate();
			}
		}

		public void	ondatasetchanged()
		{
			if( m_ondatasetchangedDelegate != null ) 
			{ 
				m_ondatasetchangedDelegate();
			}
		}

		public void onrowenter()
		{
			if( m_onrowenterDelegate != null ) 
			{ 
				m_onrowenterDelegate();
			}
		}

		/// <summary>
		/// Returns the delegate's value; with m_onrowexitDelegate unset the result is false, the
		/// same default as every other bool method.
		/// </summary>
		public bool	onrowexit()
		{
			if(m_onrowexitDelegate != null) 
				return m_onrowexitDelegate();
			else
				return false;
		}

		public bool	onerrorupdate()
		{
			if(m_onerrorupdateDelegate != null) 
				return m_onerrorupdateDelegate();
			else
				return false;
		}

		public void onafterupdate()
		{
			if( m_onafterupdateDelegate != null ) 
			{ 
				m_onafterupdateDelegate();
			}
		}

		/// <summary>
		/// The before-update call returns a bool, whereas onafterupdate above is void, so only the
		/// earlier step can hand a value back.
		/// </summary>
		public bool	onbeforeupdate()
		{
			if(m_onbeforeupdateDelegate != null) 
				return m_onbeforeupdateDelegate();
			else
				return false;
		}

		/// <summary>
		/// Same bool pattern: the delegate's value is returned as is, and false is returned when
		/// m_ondragstartDelegate is null.
		/// </summary>
		public bool ondragstart()
		{
			if(m_ondragstartDelegate != null) 
				return m_ondragstartDelegate();
			else
				return false;
		}

		public void	onfilterchange()
		{
			if( m_onfilterchangeDelegate != null ) 
			{ 
				m_onfilterchangeDelegate();
			}
		}

		public bool	onselectstart()
		{
			if(m_onselectstartDelegate != null) 
				return m_onselectstartDelegate();
			else
				return false;
		}

		/// <summary>
		/// The mouse up, down, move, over and out methods are all void, so a delegate attached to
		/// them has no value to return.
		/// </summary>
		public void	onmouseup()
		{
			if( m_onmouseupDelegate != null ) 
			{ 
				m_onmouseupDelegate();
			}
		}

		public void	onmousedown()
		{
			if( m_onmousedownDelegate != null ) 
			{ 
				m_onmousedownDelegate();
			}
		}

		public void onmousemove()
		{
			if( m_onmousemoveDelegate != null ) 
			{ 
				m_onmousemoveDelegate();
			}
		}

		public void	onmouseover()
		{
			if( m_onmouseoverDelegate != null ) 
			{ 
				m_onmouseoverDelegate();
			}
		}

		public void	onmouseout()
		{
			if( m_onmouseoutDelegate != null ) 
			{ 
				m_onmouseoutDelegate();
			}
		}

		public void	onkeyup()
		{
			if( m_onkeyupDelegate != null ) 
			{ 
				m_onkeyupDelegate();
			}
		}

		public void	onkeydown()
		{
			if( m_onkeydownDelegate != null ) 
			{ 
				m_onkeydownDelegate();
			}
		}

		/// <summary>
		/// Unlike onkeyup and onkeydown, this key method returns the delegate's result, or false
		/// without one.
		/// </summary>
		public bool onkeypress()
		{
			if(m_onkeypressDelegate != null) 
				return m_onkeypressDelegate();
			else
				return false;
		}

		public bool ondblclick()
		{
			if(m_ondblclickDelegate != null) 
				return m_ondblclickDelegate();
			else
				return false;
		}

		/// <summary>
		/// For example, a delegate returning false and no delegate at all give the same result
		/// here, so a caller cannot tell the two cases apart from the return value.
		/// </summary>
		public bool	onclick()
		{
			if(m_onclickDelegate != null) 
				return m_onclickDelegate();
			else
				return false;
		}

		/// <summary>
		/// Last of the bool methods; it follows the same null check and false default as onreset.
		/// </summary>
		public bool	onhelp()
		{
			if(m_onhelpDelegate != null) 
				return m_onhelpDelegate();
			else
				return false;
		}

		/// <summary>
		/// Internal, so only code in the same assembly can create an instance; callers outside it
		/// have to obtain one that way.
		/// </summary>
		internal HTMLFormElementEvents_SinkHelper()
		{
			// m_dwCookie starts at zero; none of the event methods here read or change it.
			m_dwCookie = 0;
			// Each delegate field is set to null explicitly, so every event method above takes its
			// no-delegate path until a delegate is assigned.
			m_onresetDelegate = null;
			m_onsubmitDelegate = null;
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
