namespace Elrevia.mshtml
{
using System.Runtime.InteropServices;
using Microsoft.Win32;

	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLStyleElementEvents_SinkHelper
	{

		/// <summary>
		/// Each event method below checks its own handler field and calls the handler only when one
		/// is set. When no handler is set, the event is dropped without error. The class carries
		/// ClassInterfaceType.None, so COM callers get no generated class interface and reach these
		/// methods only through interfaces the type implements. Methods returning void give the
		/// engine no answer from the handler.
		/// </summary>
		public void onerror ()
		{
			// A null field means no handler is set for this event, and the event is then ignored.
			if(m_onerrorDelegate != null)
			{
				m_onerrorDelegate();
			}

			return ;

		} //end of member onerror

		public void onload ()
		{
			if(m_onloadDelegate != null)
			{
				m_onloadDelegate();
			}

			return ;

		} //end of member onload

		public void onfocusout ()
		{
			if(m_onfocusoutDelegate != null)
			{
				m_onfocusoutDelegate();
			}

			return ;

		} //end of member onfocusout

		public void onfocusin ()
		{
			if(m_onfocusinDelegate != null)
			{
				m_onfocusinDelegate();
			}

			return ;

		} //end of member onfocusin

		public void ondeactivate ()
		{
			if(m_ondeactivateDelegate != null)
			{
				m_ondeactivateDelegate();
			}

			return ;

		} //end of member ondeactivate

		public void onactivate ()
		{
			if(m_onactivateDelegate != null)
			{
				m_onactivateDelegate();
			}

			return ;

		} //end of member onactivate

		/// <summary>
		/// Cancelable events return a bool. The handler's answer is passed back unchanged, so
		/// whatever the handler returns is what the engine receives.
		/// </summary>
		public bool onmousewheel ()
		{
			if(m_onmousewheelDelegate != null)
			{
				return(m_onmousewheelDelegate());
			}

			// With no handler set the answer is false. This holds for every cancelable event in
			// this class.
			return(false);

		} //end of member onmousewheel

		public void onmouseleave ()
		{
			if(m_onmouseleaveDelegate != null)
			{
				m_onmouseleaveDelegate();
			}

			return ;

		} //end of member onmouseleave

		public void onmouseenter ()
		{
			if(m_onmouseenterDelegate != null)
			{
				m_onmouseenterDelegate();
			}

			return ;

		} //end of member onmouseenter

		public void onresizeend ()
		{
			if(m_onresizeendDelegate != null)
			{
				m_onresizeendDelegate();
			}

			return ;

		} //end of member onresizeend

		/// <summary>
		/// Of the resize pair only the start returns an answer. onresizeend and onresize are void,
		/// so their handlers cannot report back.
		/// </summary>
		public bool onresizestart ()
		{
			if(m_onresizestartDelegate != null)
			{
				return(m_onresizestartDelegate());
			}

			return(false);

		} //end of member onresizestart

		public void onmoveend ()
		{
			if(m_onmoveendDelegate != null)
			{
				m_onmoveendDelegate();
			}

			return ;

		} //end of member onmoveend

		/// <summary>
		/// onmovestart returns an answer, while onmove and onmoveend are void.
		/// </summary>
		public bool onmovestart ()
		{
			if(m_onmovestartDelegate != null)
			{
				return(m_onmovestartDelegate());
			}

			return(false);

		} //end of member onmovestart

		public bool oncontrolselect ()
		{
			if(m_oncontrolselectDelegate != null)
			{
				return(m_oncontrolselectDelegate());
			}

			return(false);

		} //end of member oncontrolselect

		public void onmove ()
		{
			if(m_onmoveDelegate != null)
			{
				m_onmoveDelegate();
			}

			return ;

		} //end of member onmove

		/// <summary>
		/// onbeforeactivate and onbeforedeactivate return answers, while onactivate and
		/// ondeactivate are void.
		/// </summary>
		public bool onbeforeactivate ()
		{
			if(m_onbeforeactivateDelegate != null)
			{
				return(m_onbeforeactivateDelegate());
			}

			return(false);

		} //end of member onbeforeactivate

		public bool onbeforedeactivate ()
		{
			if(m_onbeforedeactivateDelegate != null)
			{
				return(m_onbeforedeactivateDelegate());
			}

			return(false);

		} //end of member onbeforedeactivate

		public void onpage ()
		{
			if(m_onpageDelegate != null)
			{
				m_onpageDelegate();
			}

			return ;

		} //end of member onpage

		public void onlayoutcomplete ()
		{
			if(m_onlayoutcompleteDelegate != null)
			{
				m_onlayoutcompleteDelegate();
			}

			return ;

		} //end of member onlayoutcomplete

		public void onbeforeeditfocus ()
		{
			if(m_onbeforeeditfocusDelegate != null)
			{
				m_onbeforeeditfocusDelegate();
			}

			return ;

		} //end of member onbeforeeditfocus

		public void onreadystatechange ()
		{
			if(m_onreadystatechangeDelegate != null)
			{
				m_onreadystatechangeDelegate();
			}

			return ;

		} //end of member onreadystatechange

		public void oncellchange ()
		{
			if(m_oncellchangeDelegate != null)
			{
				m_oncellchangeDelegate();
			}

			return ;

		} //end of member oncellchange

		public void onrowsinserted ()
		{
			if(m_onrowsinsertedDelegate != null)
			{
				m_onrowsinsertedDelegate();
			}

			return ;

		} //end of member onrowsinserted

		public void onrowsdelete ()
		{
			if(m_onrowsdeleteDelegate != null)
			{
				m_onrowsdeleteDelegate();
			}

			return ;

		} //end of member onrowsdelete

		public bool oncontextmenu ()
		{
			if(m_oncontextmenuDelegate != null)
			{
				return(m_oncontextmenuDelegate());
			}

			return(false);

		} //end of member oncontextmenu

		public bool onpaste ()
		{
			if(m_onpasteDelegate != null)
			{
				return(m_onpasteDelegate());
			}

			return(false);

		} //end of member onpaste

		/// <summary>
		/// Cut, copy and paste each have a before-event as well as the action event. All six pass
		/// back the handler's answer.
		/// </summary>
		public bool onbeforepaste ()
		{
			if(m_onbeforepasteDelegate != null)
			{
				return(m_onbeforepasteDelegate());
			}

			return(false);

		} //end of member onbeforepaste

		public bool oncopy ()
		{
			if(m_oncopyDelegate != null)
			{
				return(m_oncopyDelegate());
			}

			return(false);

		} //end of member oncopy

		public bool onbeforecopy ()
		{
			if(m_onbeforecopyDelegate != null)
			{
				return(m_onbeforecopyDelegate());
			}

			return(false);

		} //end of member onbeforecopy

		public bool oncut ()
		{
			if(m_oncutDelegate != null)
			{
				return(m_oncutDelegate());
			}

			return(false);

		} //end of member oncut

		public bool onbeforecut ()
		{
			if(m_onbeforecutDelegate != null)
			{
				return(m_onbeforecutDelegate());
			}

			return(false);

		} //end of member onbeforecut

		/// <summary>
		/// Among the drag-and-drop events, ondrop, ondragover, ondragenter, ondrag and ondragstart
		/// return answers. ondragleave and ondragend are void.
		/// </summary>
		public bool ondrop ()
		{
			if(m_ondropDelegate != null)
			{
				return(m_ondropDelegate());
			}

			return(false);

		} //end of member ondrop

		public void ondragleave ()
		{
			if(m_ondragleaveDelegate != null)
			{
				m_ondragleaveDelegate();
			}

			return ;

		} //end of member ondragleave

		public bool ondragover ()
		{
			if(m_ondragoverDelegate != null)
			{
				return(m_ondragoverDelegate());
			}

			return(false);

		} //end of member ondragover

		public bool ondragenter ()
		{
			if(m_ondragenterDelegate != null)
			{
				return(m_ondragenterDelegate());
			}

			return(false);

		} //end of member ondragenter

		public void ondragend ()
		{
			if(m_ondragendDelegate != null)
			{
				m_ondragendDelegate();
			}

			return ;

		} //end of member ondragend

		public bool ondrag ()
		{
			if(m_ondragDelegate != null)
			{
				return(m_ondragDelegate());
			}

			return(false);

		} //end of member ondrag

		public void onresize ()
		{
			if(m_onresizeDelegate != null)
			{
				m_onresizeDelegate();
			}

			return ;

		} //end of member onresize

		public void onblur ()
		{
			if(m_onblurDelegate != null)
			{
				m_onblurDelegate();
			}

			return ;

		} //end of member onblur

		public void onfocus ()
		{
			if(m_onfocusDelegate != null)
			{
				m_onfocusDelegate();
			}

			return ;

		} //end of member onfocus

		public void onscroll ()
		{
			if(m_onscrollDelegate != null)
			{
				m_onscrollDelegate();
			}

			return ;

		} //end of member onscroll

		public void onpropertychange ()
		{
			if(m_onpropertychangeDelegate != null)
			{
				m_onpropertychangeDelegate();
			}

			return ;

		} //end of member onpropertychange

		public void onlosecapture ()
		{
			if(m_onlosecaptureDelegate != null)
			{
				m_onlosecaptureDelegate();
			}

			return ;

		} //end of member onlosecapture

		public void ondatasetcomplete ()
		{
			if(m_ondatasetcompleteDelegate != null)
			{
				m_ondatasetcompleteDelegate();
			}

			return ;

		} //end of member ondatasetcomplete

		public void ondataavailable ()
		{
			if(m_ondataavailableDelegate != null)
			{
				m_ondataavailableDelegate();
			}

			return ;

		} //end of member ondataavailable

		public void ondatasetchanged ()
		{
			if(m_ondatasetchangedDelegate != null)
			{
				m_ondatasetchangedDelegate();
			}

			return ;

		} //end of member ondatasetchanged

		public void onrowenter ()
		{
			if(m_onrowenterDelegate != null)
			{
				m_onrowenterDelegate();
			}

			return ;

		} //end of member onrowenter

		/// <summary>
		/// onrowexit, onerrorupdate and onbeforeupdate return answers, while onrowenter and
		/// onafterupdate are void.
		/// </summary>
		public bool onrowexit ()
		{
			if(m_onrowexitDelegate != null)
			{
				return(m_onrowexitDelegate());
			}

			return(false);

		} //end of member onrowexit

		public bool onerrorupdate ()
		{
			if(m_onerrorupdateDelegate != null)
			{
				return(m_onerrorupdateDelegate());
			}

			return(false);

		} //end of member onerrorupdate

		public void onafterupdate ()
		{
			if(m_onafterupdateDelegate != null)
			{
				m_onafterupdateDelegate();
			}

			return ;

		} //end of member onafterupdate

		public bool onbeforeupdate ()
		{
			if(m_onbeforeupdateDelegate != null)
			{
				return(m_onbeforeupdateDelegate());
			}

			return(false);

		} //end of member onbeforeupdate

		public bool ondragstart ()
		{
			if(m_ondragstartDelegate != null)
			{
				return(m_ondragstartDelegate());
			}

			return(false);

		} //end of member ondragstart

		public void onfilterchange ()
		{
			if(m_onfilterchangeDelegate != null)
			{
				m_onfilterchangeDelegate();
			}

			return ;

		} //end of member onfilterchange

		public bool onselectstart ()
		{
			if(m_onselectstartDelegate != null)
			{
				return(m_onselectstartDelegate());
			}

			return(false);

		} //end of member onselectstart

		public void onmouseup ()
		{
			if(m_onmouseupDelegate != null)
			{
				m_onmouseupDelegate();
			}

			return ;

		} //end of member onmouseup

		public void onmousedown ()
		{
			if(m_onmousedownDelegate != null)
			{
				m_onmousedownDelegate();
			}

			return ;

		} //end of member onmousedown

		public void onmousemove ()
		{
			if(m_onmousemoveDelegate != null)
			{
				m_onmousemoveDelegate();
			}

			return ;

		} //end of member onmousemove

		public void onmouseover ()
		{
			if(m_onmouseoverDelegate != null)
			{
				m_onmouseoverDelegate();
			}

			return ;

		} //end of member onmouseover

		public void onmouseout ()
		{
			if(m_onmouseoutDelegate != null)
			{
				m_onmouseoutDelegate();
			}

			return ;

		} //end of member onmouseout

		public void onkeyup ()
		{
			if(m_onkeyupDelegate != null)
			{
				m_onkeyupDelegate();
			}

			return ;

		} //end of member onkeyup

		public void onkeydown ()
		{
			if(m_onkeydownDelegate != null)
			{
				m_onkeydownDelegate();
			}

			return ;

		} //end of member onkeydown

		/// <summary>
		/// onkeypress returns an answer, while onkeydown and onkeyup are void. The mouse button,
		/// move, over and out events are also void, but onclick, ondblclick and onmousewheel return
		/// answers.
		/// </summary>
		public bool onkeypress ()
		{
			if(m_onkeypressDelegate != null)
			{
				return(m_onkeypressDelegate());
			}

			return(false);

		} //end of member onkeypress

		public bool ondblclick ()
		{
			if(m_ondblclickDelegate != null)
			{
				return(m_ondblclickDelegate());
			}

			return(false);

		} //end of member ondblclick

		public bool onclick ()
		{
			if(m_onclickDelegate != null)
			{
				return(m_onclickDelegate());
			}

			return(false);

		} //end of member onclick

		public bool onhelp ()
		{
			if(m_onhelpDelegate != null)
			{
				return(m_onhelpDelegate());
			}

			return(false);

		} //end of member onhelp

		/// <summary>
		/// The constructor is internal, so only code in this assembly creates the sink. Every
		/// handler starts unset, so until one is assigned each void event does nothing and each
		/// cancelable event returns false.
		/// </summary>
		internal HTMLStyleElementEvents_SinkHelper ()
			{
				// Class fields already default to 0 and null, so these assignments restate the
				// starting state rather than change it.
				m_dwCookie = 0;

				m_onerrorDelegate = null;
				m_onloadDelegate = null;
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
