// Part of the HTML engine's COM interop that no registry serves: the event-source interfaces that
// the sink helpers here implement, and the other half of each partial sink helper (its connection
// cookie and the delegate field each event is raised through). Written from the sink helpers
// beside this file; the engine's type library GUIDs and DISPIDs are not known here, so these are
// plain dispatch interfaces.
namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLLabelEvents2
    {
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLLabelEvents2_SinkHelper : HTMLLabelEvents2
    {
        public int m_dwCookie;
        public HTMLLabelEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLLabelEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLLabelEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLLabelEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLLabelEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLLabelEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLLabelEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLLabelEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLLabelEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLLabelEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLLabelEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLLabelEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLLabelEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLLabelEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLLabelEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLLabelEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLLabelEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLLabelEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLLabelEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLLabelEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLLabelEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLLabelEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLLabelEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLLabelEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLLabelEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLLabelEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLLabelEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLLabelEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLLabelEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLLabelEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLLabelEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLLabelEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLLabelEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLLabelEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLLabelEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLLabelEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLLabelEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLLabelEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLLabelEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLLabelEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLLabelEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLLabelEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLLabelEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLLabelEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLLabelEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLLabelEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLLabelEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLLabelEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLLabelEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLLabelEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLLabelEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLLabelEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLLabelEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLLabelEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLLabelEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLLabelEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLLabelEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLLabelEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLLabelEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLLabelEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLLabelEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLLabelEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLabelEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLAreaEvents2
    {
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLAreaEvents2_SinkHelper : HTMLAreaEvents2
    {
        public int m_dwCookie;
        public HTMLAreaEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLAreaEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLAreaEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLAreaEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLAreaEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLAreaEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLAreaEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLAreaEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLAreaEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLAreaEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLAreaEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLAreaEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLAreaEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLAreaEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLAreaEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLAreaEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLAreaEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLAreaEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLAreaEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLAreaEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLAreaEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLAreaEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLAreaEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLAreaEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLAreaEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLAreaEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLAreaEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLAreaEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLAreaEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLAreaEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLAreaEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLAreaEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLAreaEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLAreaEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLAreaEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLAreaEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLAreaEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLAreaEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLAreaEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLAreaEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLAreaEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLAreaEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLAreaEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLAreaEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLAreaEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLAreaEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLAreaEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLAreaEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLAreaEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLAreaEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLAreaEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLAreaEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLAreaEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLAreaEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLAreaEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLAreaEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLAreaEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLAreaEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLAreaEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLAreaEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLAreaEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLAreaEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAreaEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLDocumentEvents
    {
        bool onbeforedeactivate();
        bool onbeforeactivate();
        void ondeactivate();
        void onactivate();
        void onfocusout();
        void onfocusin();
        bool onmousewheel();
        bool oncontrolselect();
        void onselectionchange();
        void onbeforeeditfocus();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onpropertychange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool onstop();
        bool oncontextmenu();
        bool onerrorupdate();
        bool onselectstart();
        bool ondragstart();
        void onrowenter();
        bool onrowexit();
        void onafterupdate();
        bool onbeforeupdate();
        void onreadystatechange();
        void onmouseover();
        void onmouseout();
        void onmouseup();
        void onmousemove();
        void onmousedown();
        bool onkeypress();
        void onkeyup();
        void onkeydown();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLDocumentEvents_SinkHelper : HTMLDocumentEvents
    {
        public int m_dwCookie;
        public HTMLDocumentEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLDocumentEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLDocumentEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLDocumentEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLDocumentEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLDocumentEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLDocumentEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLDocumentEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLDocumentEvents_onselectionchangeEventHandler m_onselectionchangeDelegate;
        public HTMLDocumentEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLDocumentEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLDocumentEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLDocumentEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLDocumentEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLDocumentEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLDocumentEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLDocumentEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLDocumentEvents_onstopEventHandler m_onstopDelegate;
        public HTMLDocumentEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLDocumentEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLDocumentEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLDocumentEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLDocumentEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLDocumentEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLDocumentEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLDocumentEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLDocumentEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLDocumentEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLDocumentEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLDocumentEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLDocumentEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLDocumentEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLDocumentEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLDocumentEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLDocumentEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLDocumentEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLDocumentEvents_onclickEventHandler m_onclickDelegate;
        public HTMLDocumentEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onselectionchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_oncellchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_onstopEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_onselectstartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onafterupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onmouseupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents_onhelpEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLMapEvents
    {
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLMapEvents_SinkHelper : HTMLMapEvents
    {
        public int m_dwCookie;
        public HTMLMapEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLMapEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLMapEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLMapEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLMapEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLMapEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLMapEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLMapEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLMapEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLMapEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLMapEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLMapEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLMapEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLMapEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLMapEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLMapEvents_onpageEventHandler m_onpageDelegate;
        public HTMLMapEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLMapEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLMapEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLMapEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLMapEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLMapEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLMapEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLMapEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLMapEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLMapEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLMapEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLMapEvents_oncutEventHandler m_oncutDelegate;
        public HTMLMapEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLMapEvents_ondropEventHandler m_ondropDelegate;
        public HTMLMapEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLMapEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLMapEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLMapEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLMapEvents_ondragEventHandler m_ondragDelegate;
        public HTMLMapEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLMapEvents_onblurEventHandler m_onblurDelegate;
        public HTMLMapEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLMapEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLMapEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLMapEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLMapEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLMapEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLMapEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLMapEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLMapEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLMapEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLMapEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLMapEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLMapEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLMapEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLMapEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLMapEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLMapEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLMapEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLMapEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLMapEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLMapEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLMapEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLMapEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLMapEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLMapEvents_onclickEventHandler m_onclickDelegate;
        public HTMLMapEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onmouseleaveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onmouseenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onresizeendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onresizestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onmovestartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onmoveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onlayoutcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_oncellchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onpasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onbeforepasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_oncopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_oncutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_ondropEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_ondragleaveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_ondragoverEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_ondragenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_ondragendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_ondragEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onscrollEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onafterupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onfilterchangeEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onselectstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onmouseupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLMapEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLMapEvents_onhelpEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLAnchorEvents2
    {
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLAnchorEvents2_SinkHelper : HTMLAnchorEvents2
    {
        public int m_dwCookie;
        public HTMLAnchorEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLAnchorEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLAnchorEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLAnchorEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLAnchorEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLAnchorEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLAnchorEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLAnchorEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLAnchorEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLAnchorEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLAnchorEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLAnchorEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLAnchorEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLAnchorEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLAnchorEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLAnchorEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLAnchorEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLAnchorEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLAnchorEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLAnchorEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLAnchorEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLAnchorEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLAnchorEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLAnchorEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLAnchorEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLAnchorEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLAnchorEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLAnchorEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLAnchorEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLAnchorEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLAnchorEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLAnchorEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLAnchorEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLAnchorEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLAnchorEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLAnchorEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLAnchorEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLAnchorEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLAnchorEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLAnchorEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLAnchorEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLAnchorEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLAnchorEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLAnchorEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLAnchorEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLAnchorEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLAnchorEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLAnchorEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLAnchorEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLAnchorEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLAnchorEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLAnchorEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLAnchorEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLAnchorEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLAnchorEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLAnchorEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLAnchorEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLAnchorEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLAnchorEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLAnchorEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLAnchorEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLAnchorEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLAnchorEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLAnchorEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLAreaEvents
    {
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLAreaEvents_SinkHelper : HTMLAreaEvents
    {
        public int m_dwCookie;
        public HTMLAreaEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLAreaEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLAreaEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLAreaEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLAreaEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLAreaEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLAreaEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLAreaEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLAreaEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLAreaEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLAreaEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLAreaEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLAreaEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLAreaEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLAreaEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLAreaEvents_onpageEventHandler m_onpageDelegate;
        public HTMLAreaEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLAreaEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLAreaEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLAreaEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLAreaEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLAreaEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLAreaEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLAreaEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLAreaEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLAreaEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLAreaEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLAreaEvents_oncutEventHandler m_oncutDelegate;
        public HTMLAreaEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLAreaEvents_ondropEventHandler m_ondropDelegate;
        public HTMLAreaEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLAreaEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLAreaEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLAreaEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLAreaEvents_ondragEventHandler m_ondragDelegate;
        public HTMLAreaEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLAreaEvents_onblurEventHandler m_onblurDelegate;
        public HTMLAreaEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLAreaEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLAreaEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLAreaEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLAreaEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLAreaEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLAreaEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLAreaEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLAreaEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLAreaEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLAreaEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLAreaEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLAreaEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLAreaEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLAreaEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLAreaEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLAreaEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLAreaEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLAreaEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLAreaEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLAreaEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLAreaEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLAreaEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLAreaEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLAreaEvents_onclickEventHandler m_onclickDelegate;
        public HTMLAreaEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onmouseleaveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onmouseenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onresizeendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onresizestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onmovestartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onmoveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onlayoutcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_oncellchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onpasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onbeforepasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_oncopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_oncutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_ondropEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_ondragleaveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_ondragoverEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_ondragenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_ondragendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_ondragEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onscrollEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onafterupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onfilterchangeEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onselectstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onmouseupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLAreaEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLAreaEvents_onhelpEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLButtonElementEvents2
    {
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLButtonElementEvents2_SinkHelper : HTMLButtonElementEvents2
    {
        public int m_dwCookie;
        public HTMLButtonElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLButtonElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLButtonElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLButtonElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLButtonElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLButtonElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLButtonElementEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLButtonElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLButtonElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLButtonElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLButtonElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLButtonElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLButtonElementEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLButtonElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLButtonElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLButtonElementEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLButtonElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLButtonElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLButtonElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLButtonElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLButtonElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLButtonElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLButtonElementEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLButtonElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLButtonElementEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLButtonElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLButtonElementEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLButtonElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLButtonElementEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLButtonElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLButtonElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLButtonElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLButtonElementEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLButtonElementEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLButtonElementEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLButtonElementEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLButtonElementEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLButtonElementEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLButtonElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLButtonElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLButtonElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLButtonElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLButtonElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLButtonElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLButtonElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLButtonElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLButtonElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLButtonElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLButtonElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLButtonElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLButtonElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLButtonElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLButtonElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLButtonElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLButtonElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLButtonElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLButtonElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLButtonElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLButtonElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLButtonElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLButtonElementEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLButtonElementEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLButtonElementEvents
    {
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLButtonElementEvents_SinkHelper : HTMLButtonElementEvents
    {
        public int m_dwCookie;
        public HTMLButtonElementEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLButtonElementEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLButtonElementEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLButtonElementEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLButtonElementEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLButtonElementEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLButtonElementEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLButtonElementEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLButtonElementEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLButtonElementEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLButtonElementEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLButtonElementEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLButtonElementEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLButtonElementEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLButtonElementEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLButtonElementEvents_onpageEventHandler m_onpageDelegate;
        public HTMLButtonElementEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLButtonElementEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLButtonElementEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLButtonElementEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLButtonElementEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLButtonElementEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLButtonElementEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLButtonElementEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLButtonElementEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLButtonElementEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLButtonElementEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLButtonElementEvents_oncutEventHandler m_oncutDelegate;
        public HTMLButtonElementEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLButtonElementEvents_ondropEventHandler m_ondropDelegate;
        public HTMLButtonElementEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLButtonElementEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLButtonElementEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLButtonElementEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLButtonElementEvents_ondragEventHandler m_ondragDelegate;
        public HTMLButtonElementEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLButtonElementEvents_onblurEventHandler m_onblurDelegate;
        public HTMLButtonElementEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLButtonElementEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLButtonElementEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLButtonElementEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLButtonElementEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLButtonElementEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLButtonElementEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLButtonElementEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLButtonElementEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLButtonElementEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLButtonElementEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLButtonElementEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLButtonElementEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLButtonElementEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLButtonElementEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLButtonElementEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLButtonElementEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLButtonElementEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLButtonElementEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLButtonElementEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLButtonElementEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLButtonElementEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLButtonElementEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLButtonElementEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLButtonElementEvents_onclickEventHandler m_onclickDelegate;
        public HTMLButtonElementEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onmouseleaveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onmouseenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onresizeendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onresizestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onmovestartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onmoveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onlayoutcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_oncellchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onpasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onbeforepasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_oncopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_oncutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_ondropEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_ondragleaveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_ondragoverEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_ondragenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_ondragendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_ondragEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onscrollEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onafterupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onfilterchangeEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onselectstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onmouseupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLButtonElementEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLButtonElementEvents_onhelpEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLControlElementEvents2
    {
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLControlElementEvents2_SinkHelper : HTMLControlElementEvents2
    {
        public int m_dwCookie;
        public HTMLControlElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLControlElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLControlElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLControlElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLControlElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLControlElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLControlElementEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLControlElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLControlElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLControlElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLControlElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLControlElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLControlElementEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLControlElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLControlElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLControlElementEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLControlElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLControlElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLControlElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLControlElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLControlElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLControlElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLControlElementEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLControlElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLControlElementEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLControlElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLControlElementEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLControlElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLControlElementEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLControlElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLControlElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLControlElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLControlElementEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLControlElementEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLControlElementEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLControlElementEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLControlElementEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLControlElementEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLControlElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLControlElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLControlElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLControlElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLControlElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLControlElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLControlElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLControlElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLControlElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLControlElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLControlElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLControlElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLControlElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLControlElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLControlElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLControlElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLControlElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLControlElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLControlElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLControlElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLControlElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLControlElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLControlElementEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLControlElementEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLControlElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLControlElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLDocumentEvents2
    {
        bool onbeforedeactivate(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onmousewheel(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onselectionchange(IHTMLEventObj a);
        void onbeforeeditfocus(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool onstop(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLDocumentEvents2_SinkHelper : HTMLDocumentEvents2
    {
        public int m_dwCookie;
        public HTMLDocumentEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLDocumentEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLDocumentEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLDocumentEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLDocumentEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLDocumentEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLDocumentEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLDocumentEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLDocumentEvents2_onselectionchangeEventHandler m_onselectionchangeDelegate;
        public HTMLDocumentEvents2_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLDocumentEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLDocumentEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLDocumentEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLDocumentEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLDocumentEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLDocumentEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLDocumentEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLDocumentEvents2_onstopEventHandler m_onstopDelegate;
        public HTMLDocumentEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLDocumentEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLDocumentEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLDocumentEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLDocumentEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLDocumentEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLDocumentEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLDocumentEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLDocumentEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLDocumentEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLDocumentEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLDocumentEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLDocumentEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLDocumentEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLDocumentEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLDocumentEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLDocumentEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLDocumentEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLDocumentEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLDocumentEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onselectionchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onbeforeeditfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_onstopEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLDocumentEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLDocumentEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLElementEvents2
    {
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLElementEvents2_SinkHelper : HTMLElementEvents2
    {
        public int m_dwCookie;
        public HTMLElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLElementEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLElementEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLElementEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLElementEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLElementEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLElementEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLElementEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLElementEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLElementEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLElementEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLElementEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLElementEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLElementEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLElementEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLElementEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLElementEvents
    {
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLElementEvents_SinkHelper : HTMLElementEvents
    {
        public int m_dwCookie;
        public HTMLElementEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLElementEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLElementEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLElementEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLElementEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLElementEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLElementEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLElementEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLElementEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLElementEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLElementEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLElementEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLElementEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLElementEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLElementEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLElementEvents_onpageEventHandler m_onpageDelegate;
        public HTMLElementEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLElementEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLElementEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLElementEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLElementEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLElementEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLElementEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLElementEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLElementEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLElementEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLElementEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLElementEvents_oncutEventHandler m_oncutDelegate;
        public HTMLElementEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLElementEvents_ondropEventHandler m_ondropDelegate;
        public HTMLElementEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLElementEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLElementEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLElementEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLElementEvents_ondragEventHandler m_ondragDelegate;
        public HTMLElementEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLElementEvents_onblurEventHandler m_onblurDelegate;
        public HTMLElementEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLElementEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLElementEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLElementEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLElementEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLElementEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLElementEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLElementEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLElementEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLElementEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLElementEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLElementEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLElementEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLElementEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLElementEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLElementEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLElementEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLElementEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLElementEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLElementEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLElementEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLElementEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLElementEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLElementEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLElementEvents_onclickEventHandler m_onclickDelegate;
        public HTMLElementEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLElementEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLElementEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLElementEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLElementEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLElementEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLElementEvents_onafterupdateEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLFormElementEvents
    {
        bool onreset();
        bool onsubmit();
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLFormElementEvents_SinkHelper : HTMLFormElementEvents
    {
        public int m_dwCookie;
        public HTMLFormElementEvents_onresetEventHandler m_onresetDelegate;
        public HTMLFormElementEvents_onsubmitEventHandler m_onsubmitDelegate;
        public HTMLFormElementEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLFormElementEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLFormElementEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLFormElementEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLFormElementEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLFormElementEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLFormElementEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLFormElementEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLFormElementEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLFormElementEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLFormElementEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLFormElementEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLFormElementEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLFormElementEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLFormElementEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLFormElementEvents_onpageEventHandler m_onpageDelegate;
        public HTMLFormElementEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLFormElementEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLFormElementEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLFormElementEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLFormElementEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLFormElementEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLFormElementEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLFormElementEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLFormElementEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLFormElementEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLFormElementEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLFormElementEvents_oncutEventHandler m_oncutDelegate;
        public HTMLFormElementEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLFormElementEvents_ondropEventHandler m_ondropDelegate;
        public HTMLFormElementEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLFormElementEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLFormElementEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLFormElementEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLFormElementEvents_ondragEventHandler m_ondragDelegate;
        public HTMLFormElementEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLFormElementEvents_onblurEventHandler m_onblurDelegate;
        public HTMLFormElementEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLFormElementEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLFormElementEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLFormElementEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLFormElementEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLFormElementEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLFormElementEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLFormElementEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLFormElementEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLFormElementEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLFormElementEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLFormElementEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLFormElementEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLFormElementEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLFormElementEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLFormElementEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLFormElementEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLFormElementEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLFormElementEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLFormElementEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLFormElementEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLFormElementEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLFormElementEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLFormElementEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLFormElementEvents_onclickEventHandler m_onclickDelegate;
        public HTMLFormElementEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onresetEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onsubmitEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmouseleaveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmouseenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onresizeendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onresizestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onmovestartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmoveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onlayoutcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_oncellchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onpasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onbeforepasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_oncopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_oncutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_ondropEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_ondragleaveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_ondragoverEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_ondragenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_ondragendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_ondragEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onscrollEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onafterupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onfilterchangeEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onselectstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmouseupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onhelpEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLFrameSiteEvents2
    {
        void onload(IHTMLEventObj a);
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLFrameSiteEvents2_SinkHelper : HTMLFrameSiteEvents2
    {
        public int m_dwCookie;
        public HTMLFrameSiteEvents2_onloadEventHandler m_onloadDelegate;
        public HTMLFrameSiteEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLFrameSiteEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLFrameSiteEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLFrameSiteEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLFrameSiteEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLFrameSiteEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLFrameSiteEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLFrameSiteEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLFrameSiteEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLFrameSiteEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLFrameSiteEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLFrameSiteEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLFrameSiteEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLFrameSiteEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLFrameSiteEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLFrameSiteEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLFrameSiteEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLFrameSiteEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLFrameSiteEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLFrameSiteEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLFrameSiteEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLFrameSiteEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLFrameSiteEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLFrameSiteEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLFrameSiteEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLFrameSiteEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLFrameSiteEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLFrameSiteEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLFrameSiteEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLFrameSiteEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLFrameSiteEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLFrameSiteEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLFrameSiteEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLFrameSiteEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLFrameSiteEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLFrameSiteEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLFrameSiteEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLFrameSiteEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLFrameSiteEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLFrameSiteEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLFrameSiteEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLFrameSiteEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLFrameSiteEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLFrameSiteEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLFrameSiteEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLFrameSiteEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLFrameSiteEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLFrameSiteEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLFrameSiteEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLFrameSiteEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLFrameSiteEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLFrameSiteEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLFrameSiteEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLFrameSiteEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLFrameSiteEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLFrameSiteEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLFrameSiteEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLFrameSiteEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLFrameSiteEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLFrameSiteEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLFrameSiteEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLFrameSiteEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onloadEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLFrameSiteEvents
    {
        void onload();
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLFrameSiteEvents_SinkHelper : HTMLFrameSiteEvents
    {
        public int m_dwCookie;
        public HTMLFrameSiteEvents_onloadEventHandler m_onloadDelegate;
        public HTMLFrameSiteEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLFrameSiteEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLFrameSiteEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLFrameSiteEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLFrameSiteEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLFrameSiteEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLFrameSiteEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLFrameSiteEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLFrameSiteEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLFrameSiteEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLFrameSiteEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLFrameSiteEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLFrameSiteEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLFrameSiteEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLFrameSiteEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLFrameSiteEvents_onpageEventHandler m_onpageDelegate;
        public HTMLFrameSiteEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLFrameSiteEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLFrameSiteEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLFrameSiteEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLFrameSiteEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLFrameSiteEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLFrameSiteEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLFrameSiteEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLFrameSiteEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLFrameSiteEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLFrameSiteEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLFrameSiteEvents_oncutEventHandler m_oncutDelegate;
        public HTMLFrameSiteEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLFrameSiteEvents_ondropEventHandler m_ondropDelegate;
        public HTMLFrameSiteEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLFrameSiteEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLFrameSiteEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLFrameSiteEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLFrameSiteEvents_ondragEventHandler m_ondragDelegate;
        public HTMLFrameSiteEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLFrameSiteEvents_onblurEventHandler m_onblurDelegate;
        public HTMLFrameSiteEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLFrameSiteEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLFrameSiteEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLFrameSiteEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLFrameSiteEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLFrameSiteEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLFrameSiteEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLFrameSiteEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLFrameSiteEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLFrameSiteEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLFrameSiteEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLFrameSiteEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLFrameSiteEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLFrameSiteEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLFrameSiteEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLFrameSiteEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLFrameSiteEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLFrameSiteEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLFrameSiteEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLFrameSiteEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLFrameSiteEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLFrameSiteEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLFrameSiteEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLFrameSiteEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLFrameSiteEvents_onclickEventHandler m_onclickDelegate;
        public HTMLFrameSiteEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onloadEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onmouseleaveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onmouseenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onresizeendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onresizestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onmovestartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onmoveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onlayoutcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_oncellchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onpasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onbeforepasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_oncopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_oncutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_ondropEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_ondragleaveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_ondragoverEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_ondragenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_ondragendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_ondragEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onscrollEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onafterupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onfilterchangeEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onselectstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onmouseupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLFrameSiteEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLFrameSiteEvents_onhelpEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLImgEvents2
    {
        void onabort(IHTMLEventObj a);
        void onerror(IHTMLEventObj a);
        void onload(IHTMLEventObj a);
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLImgEvents2_SinkHelper : HTMLImgEvents2
    {
        public int m_dwCookie;
        public HTMLImgEvents2_onabortEventHandler m_onabortDelegate;
        public HTMLImgEvents2_onerrorEventHandler m_onerrorDelegate;
        public HTMLImgEvents2_onloadEventHandler m_onloadDelegate;
        public HTMLImgEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLImgEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLImgEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLImgEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLImgEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLImgEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLImgEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLImgEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLImgEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLImgEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLImgEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLImgEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLImgEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLImgEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLImgEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLImgEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLImgEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLImgEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLImgEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLImgEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLImgEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLImgEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLImgEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLImgEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLImgEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLImgEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLImgEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLImgEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLImgEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLImgEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLImgEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLImgEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLImgEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLImgEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLImgEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLImgEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLImgEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLImgEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLImgEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLImgEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLImgEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLImgEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLImgEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLImgEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLImgEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLImgEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLImgEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLImgEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLImgEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLImgEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLImgEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLImgEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLImgEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLImgEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLImgEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLImgEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLImgEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLImgEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLImgEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLImgEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLImgEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLImgEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onabortEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onerrorEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onloadEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLImgEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLImgEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLInputImageEvents
    {
        void onabort();
        void onerror();
        void onload();
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLInputImageEvents_SinkHelper : HTMLInputImageEvents
    {
        public int m_dwCookie;
        public HTMLInputImageEvents_onabortEventHandler m_onabortDelegate;
        public HTMLInputImageEvents_onerrorEventHandler m_onerrorDelegate;
        public HTMLInputImageEvents_onloadEventHandler m_onloadDelegate;
        public HTMLInputImageEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLInputImageEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLInputImageEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLInputImageEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLInputImageEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLInputImageEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLInputImageEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLInputImageEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLInputImageEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLInputImageEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLInputImageEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLInputImageEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLInputImageEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLInputImageEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLInputImageEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLInputImageEvents_onpageEventHandler m_onpageDelegate;
        public HTMLInputImageEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLInputImageEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLInputImageEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLInputImageEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLInputImageEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLInputImageEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLInputImageEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLInputImageEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLInputImageEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLInputImageEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLInputImageEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLInputImageEvents_oncutEventHandler m_oncutDelegate;
        public HTMLInputImageEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLInputImageEvents_ondropEventHandler m_ondropDelegate;
        public HTMLInputImageEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLInputImageEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLInputImageEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLInputImageEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLInputImageEvents_ondragEventHandler m_ondragDelegate;
        public HTMLInputImageEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLInputImageEvents_onblurEventHandler m_onblurDelegate;
        public HTMLInputImageEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLInputImageEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLInputImageEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLInputImageEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLInputImageEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLInputImageEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLInputImageEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLInputImageEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLInputImageEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLInputImageEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLInputImageEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLInputImageEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLInputImageEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLInputImageEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLInputImageEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLInputImageEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLInputImageEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLInputImageEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLInputImageEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLInputImageEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLInputImageEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLInputImageEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLInputImageEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLInputImageEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLInputImageEvents_onclickEventHandler m_onclickDelegate;
        public HTMLInputImageEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onabortEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onerrorEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onloadEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onmouseleaveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onmouseenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onresizeendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onresizestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onmovestartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onmoveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onlayoutcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_oncellchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onpasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onbeforepasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_oncopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_oncutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_ondropEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_ondragleaveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_ondragoverEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_ondragenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_ondragendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_ondragEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onscrollEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onafterupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onfilterchangeEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onselectstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onmouseupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLInputImageEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLInputImageEvents_onhelpEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLInputTextElementEvents2
    {
        void onabort(IHTMLEventObj a);
        void onerror(IHTMLEventObj a);
        void onload(IHTMLEventObj a);
        void onselect(IHTMLEventObj a);
        bool onchange(IHTMLEventObj a);
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLInputTextElementEvents2_SinkHelper : HTMLInputTextElementEvents2
    {
        public int m_dwCookie;
        public HTMLInputTextElementEvents2_onabortEventHandler m_onabortDelegate;
        public HTMLInputTextElementEvents2_onerrorEventHandler m_onerrorDelegate;
        public HTMLInputTextElementEvents2_onloadEventHandler m_onloadDelegate;
        public HTMLInputTextElementEvents2_onselectEventHandler m_onselectDelegate;
        public HTMLInputTextElementEvents2_onchangeEventHandler m_onchangeDelegate;
        public HTMLInputTextElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLInputTextElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLInputTextElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLInputTextElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLInputTextElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLInputTextElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLInputTextElementEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLInputTextElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLInputTextElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLInputTextElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLInputTextElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLInputTextElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLInputTextElementEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLInputTextElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLInputTextElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLInputTextElementEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLInputTextElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLInputTextElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLInputTextElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLInputTextElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLInputTextElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLInputTextElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLInputTextElementEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLInputTextElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLInputTextElementEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLInputTextElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLInputTextElementEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLInputTextElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLInputTextElementEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLInputTextElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLInputTextElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLInputTextElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLInputTextElementEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLInputTextElementEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLInputTextElementEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLInputTextElementEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLInputTextElementEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLInputTextElementEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLInputTextElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLInputTextElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLInputTextElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLInputTextElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLInputTextElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLInputTextElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLInputTextElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLInputTextElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLInputTextElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLInputTextElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLInputTextElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLInputTextElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLInputTextElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLInputTextElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLInputTextElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLInputTextElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLInputTextElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLInputTextElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLInputTextElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLInputTextElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLInputTextElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLInputTextElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLInputTextElementEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLInputTextElementEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLInputTextElementEvents2_onselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLInputTextElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLInputTextElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLInputTextElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLInputTextElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLInputTextElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLLabelEvents
    {
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLLabelEvents_SinkHelper : HTMLLabelEvents
    {
        public HTMLLabelEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLLabelEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLLabelEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLLabelEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLLabelEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLLabelEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLLabelEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLLabelEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLLabelEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLLabelEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLLabelEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLLabelEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLLabelEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLLabelEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLLabelEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLLabelEvents_onpageEventHandler m_onpageDelegate;
        public HTMLLabelEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLLabelEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLLabelEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLLabelEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLLabelEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLLabelEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLLabelEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLLabelEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLLabelEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLLabelEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLLabelEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLLabelEvents_oncutEventHandler m_oncutDelegate;
        public HTMLLabelEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLLabelEvents_ondropEventHandler m_ondropDelegate;
        public HTMLLabelEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLLabelEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLLabelEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLLabelEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLLabelEvents_ondragEventHandler m_ondragDelegate;
        public HTMLLabelEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLLabelEvents_onblurEventHandler m_onblurDelegate;
        public HTMLLabelEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLLabelEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLLabelEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLLabelEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLLabelEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLLabelEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLLabelEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLLabelEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLLabelEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLLabelEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLLabelEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLLabelEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLLabelEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLLabelEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLLabelEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLLabelEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLLabelEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLLabelEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLLabelEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLLabelEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLLabelEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLLabelEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLLabelEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLLabelEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLLabelEvents_onclickEventHandler m_onclickDelegate;
        public HTMLLabelEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onmouseleaveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onmouseenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onresizeendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onresizestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onmovestartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onmoveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onlayoutcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_oncellchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onpasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onbeforepasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_oncopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_oncutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_ondropEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_ondragleaveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_ondragoverEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_ondragenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_ondragendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_ondragEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onscrollEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onafterupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onfilterchangeEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onselectstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onmouseupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onhelpEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLLinkElementEvents2
    {
        void onerror(IHTMLEventObj a);
        void onload(IHTMLEventObj a);
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLLinkElementEvents2_SinkHelper : HTMLLinkElementEvents2
    {
        public int m_dwCookie;
        public HTMLLinkElementEvents2_onerrorEventHandler m_onerrorDelegate;
        public HTMLLinkElementEvents2_onloadEventHandler m_onloadDelegate;
        public HTMLLinkElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLLinkElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLLinkElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLLinkElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLLinkElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLLinkElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLLinkElementEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLLinkElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLLinkElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLLinkElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLLinkElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLLinkElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLLinkElementEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLLinkElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLLinkElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLLinkElementEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLLinkElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLLinkElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLLinkElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLLinkElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLLinkElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLLinkElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLLinkElementEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLLinkElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLLinkElementEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLLinkElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLLinkElementEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLLinkElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLLinkElementEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLLinkElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLLinkElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLLinkElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLLinkElementEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLLinkElementEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLLinkElementEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLLinkElementEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLLinkElementEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLLinkElementEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLLinkElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLLinkElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLLinkElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLLinkElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLLinkElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLLinkElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLLinkElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLLinkElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLLinkElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLLinkElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLLinkElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLLinkElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLLinkElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLLinkElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLLinkElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLLinkElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLLinkElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLLinkElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLLinkElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLLinkElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLLinkElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLLinkElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLLinkElementEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLLinkElementEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onerrorEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onloadEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLLinkElementEvents
    {
        void onerror();
        void onload();
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLLinkElementEvents_SinkHelper : HTMLLinkElementEvents
    {
        public int m_dwCookie;
        public HTMLLinkElementEvents_onerrorEventHandler m_onerrorDelegate;
        public HTMLLinkElementEvents_onloadEventHandler m_onloadDelegate;
        public HTMLLinkElementEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLLinkElementEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLLinkElementEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLLinkElementEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLLinkElementEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLLinkElementEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLLinkElementEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLLinkElementEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLLinkElementEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLLinkElementEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLLinkElementEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLLinkElementEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLLinkElementEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLLinkElementEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLLinkElementEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLLinkElementEvents_onpageEventHandler m_onpageDelegate;
        public HTMLLinkElementEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLLinkElementEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLLinkElementEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLLinkElementEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLLinkElementEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLLinkElementEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLLinkElementEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLLinkElementEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLLinkElementEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLLinkElementEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLLinkElementEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLLinkElementEvents_oncutEventHandler m_oncutDelegate;
        public HTMLLinkElementEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLLinkElementEvents_ondropEventHandler m_ondropDelegate;
        public HTMLLinkElementEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLLinkElementEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLLinkElementEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLLinkElementEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLLinkElementEvents_ondragEventHandler m_ondragDelegate;
        public HTMLLinkElementEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLLinkElementEvents_onblurEventHandler m_onblurDelegate;
        public HTMLLinkElementEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLLinkElementEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLLinkElementEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLLinkElementEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLLinkElementEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLLinkElementEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLLinkElementEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLLinkElementEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLLinkElementEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLLinkElementEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLLinkElementEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLLinkElementEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLLinkElementEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLLinkElementEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLLinkElementEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLLinkElementEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLLinkElementEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLLinkElementEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLLinkElementEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLLinkElementEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLLinkElementEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLLinkElementEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLLinkElementEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLLinkElementEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLLinkElementEvents_onclickEventHandler m_onclickDelegate;
        public HTMLLinkElementEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onerrorEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onloadEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onmouseleaveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onmouseenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onresizeendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onresizestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onmovestartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onmoveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onlayoutcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_oncellchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onpasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onbeforepasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_oncopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_oncutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_ondropEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_ondragleaveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_ondragoverEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_ondragenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_ondragendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_ondragEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onscrollEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onafterupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onfilterchangeEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onselectstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onmouseupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLLinkElementEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLLinkElementEvents_onhelpEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLMapEvents2
    {
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLMapEvents2_SinkHelper : HTMLMapEvents2
    {
        public int m_dwCookie;
        public HTMLMapEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLMapEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLMapEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLMapEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLMapEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLMapEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLMapEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLMapEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLMapEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLMapEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLMapEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLMapEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLMapEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLMapEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLMapEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLMapEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLMapEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLMapEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLMapEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLMapEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLMapEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLMapEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLMapEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLMapEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLMapEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLMapEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLMapEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLMapEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLMapEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLMapEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLMapEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLMapEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLMapEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLMapEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLMapEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLMapEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLMapEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLMapEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLMapEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLMapEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLMapEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLMapEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLMapEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLMapEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLMapEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLMapEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLMapEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLMapEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLMapEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLMapEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLMapEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLMapEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLMapEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLMapEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLMapEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLMapEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLMapEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLMapEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLMapEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLMapEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLMapEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLMapEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMapEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMapEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLMarqueeElementEvents2
    {
        void onstart(IHTMLEventObj a);
        void onfinish(IHTMLEventObj a);
        void onbounce(IHTMLEventObj a);
        void onselect(IHTMLEventObj a);
        void onchange(IHTMLEventObj a);
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLMarqueeElementEvents2_SinkHelper : HTMLMarqueeElementEvents2
    {
        public int m_dwCookie;
        public HTMLMarqueeElementEvents2_onstartEventHandler m_onstartDelegate;
        public HTMLMarqueeElementEvents2_onfinishEventHandler m_onfinishDelegate;
        public HTMLMarqueeElementEvents2_onbounceEventHandler m_onbounceDelegate;
        public HTMLMarqueeElementEvents2_onselectEventHandler m_onselectDelegate;
        public HTMLMarqueeElementEvents2_onchangeEventHandler m_onchangeDelegate;
        public HTMLMarqueeElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLMarqueeElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLMarqueeElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLMarqueeElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLMarqueeElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLMarqueeElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLMarqueeElementEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLMarqueeElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLMarqueeElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLMarqueeElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLMarqueeElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLMarqueeElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLMarqueeElementEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLMarqueeElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLMarqueeElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLMarqueeElementEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLMarqueeElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLMarqueeElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLMarqueeElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLMarqueeElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLMarqueeElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLMarqueeElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLMarqueeElementEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLMarqueeElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLMarqueeElementEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLMarqueeElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLMarqueeElementEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLMarqueeElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLMarqueeElementEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLMarqueeElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLMarqueeElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLMarqueeElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLMarqueeElementEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLMarqueeElementEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLMarqueeElementEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLMarqueeElementEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLMarqueeElementEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLMarqueeElementEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLMarqueeElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLMarqueeElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLMarqueeElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLMarqueeElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLMarqueeElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLMarqueeElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLMarqueeElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLMarqueeElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLMarqueeElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLMarqueeElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLMarqueeElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLMarqueeElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLMarqueeElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLMarqueeElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLMarqueeElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLMarqueeElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLMarqueeElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLMarqueeElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLMarqueeElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLMarqueeElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLMarqueeElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLMarqueeElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLMarqueeElementEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLMarqueeElementEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onfinishEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onbounceEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLMarqueeElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLMarqueeElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLNamespaceEvents
    {
        void onreadystatechange(IHTMLEventObj a);
    }

    public sealed partial class HTMLNamespaceEvents_SinkHelper : HTMLNamespaceEvents
    {
        public int m_dwCookie;
        public HTMLNamespaceEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLNamespaceEvents_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLObjectElementEvents2
    {
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool onerror(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
    }

    public sealed partial class HTMLObjectElementEvents2_SinkHelper : HTMLObjectElementEvents2
    {
        public int m_dwCookie;
        public HTMLObjectElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLObjectElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLObjectElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLObjectElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLObjectElementEvents2_onerrorEventHandler m_onerrorDelegate;
        public HTMLObjectElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLObjectElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLObjectElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLObjectElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLObjectElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLObjectElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLObjectElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLObjectElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLObjectElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLObjectElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLObjectElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLObjectElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLObjectElementEvents2_onerrorEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLObjectElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLObjectElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLObjectElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLObjectElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLObjectElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLObjectElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLObjectElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLObjectElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLScriptEvents2
    {
        void onerror(IHTMLEventObj a);
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLScriptEvents2_SinkHelper : HTMLScriptEvents2
    {
        public HTMLScriptEvents2_onerrorEventHandler m_onerrorDelegate;
        public HTMLScriptEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLScriptEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLScriptEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLScriptEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLScriptEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLScriptEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLScriptEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLScriptEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLScriptEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLScriptEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLScriptEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLScriptEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLScriptEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLScriptEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLScriptEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLScriptEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLScriptEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLScriptEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLScriptEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLScriptEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLScriptEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLScriptEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLScriptEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLScriptEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLScriptEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLScriptEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLScriptEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLScriptEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLScriptEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLScriptEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLScriptEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLScriptEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLScriptEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLScriptEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLScriptEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLScriptEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLScriptEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLScriptEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLScriptEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLScriptEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLScriptEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLScriptEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLScriptEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLScriptEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLScriptEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLScriptEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLScriptEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLScriptEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLScriptEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLScriptEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLScriptEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLScriptEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLScriptEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLScriptEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLScriptEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLScriptEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLScriptEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLScriptEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLScriptEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLScriptEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLScriptEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLScriptEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onerrorEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLScriptEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLScriptEvents
    {
        void onerror();
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLScriptEvents_SinkHelper : HTMLScriptEvents
    {
        public int m_dwCookie;
        public HTMLScriptEvents_onerrorEventHandler m_onerrorDelegate;
        public HTMLScriptEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLScriptEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLScriptEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLScriptEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLScriptEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLScriptEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLScriptEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLScriptEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLScriptEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLScriptEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLScriptEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLScriptEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLScriptEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLScriptEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLScriptEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLScriptEvents_onpageEventHandler m_onpageDelegate;
        public HTMLScriptEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLScriptEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLScriptEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLScriptEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLScriptEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLScriptEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLScriptEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLScriptEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLScriptEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLScriptEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLScriptEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLScriptEvents_oncutEventHandler m_oncutDelegate;
        public HTMLScriptEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLScriptEvents_ondropEventHandler m_ondropDelegate;
        public HTMLScriptEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLScriptEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLScriptEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLScriptEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLScriptEvents_ondragEventHandler m_ondragDelegate;
        public HTMLScriptEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLScriptEvents_onblurEventHandler m_onblurDelegate;
        public HTMLScriptEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLScriptEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLScriptEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLScriptEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLScriptEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLScriptEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLScriptEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLScriptEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLScriptEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLScriptEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLScriptEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLScriptEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLScriptEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLScriptEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLScriptEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLScriptEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLScriptEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLScriptEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLScriptEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLScriptEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLScriptEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLScriptEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLScriptEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLScriptEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLScriptEvents_onclickEventHandler m_onclickDelegate;
        public HTMLScriptEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onerrorEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onmouseleaveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onmouseenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onresizeendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onresizestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onmovestartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onmoveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onlayoutcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_oncellchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onpasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onbeforepasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_oncopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_oncutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_ondropEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_ondragleaveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_ondragoverEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_ondragenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_ondragendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_ondragEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onscrollEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onafterupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onfilterchangeEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onselectstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onmouseupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLScriptEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLScriptEvents_onhelpEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLSelectElementEvents
    {
        void onchange();
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLStyleElementEvents2
    {
        void onerror(IHTMLEventObj a);
        void onload(IHTMLEventObj a);
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLStyleElementEvents2_SinkHelper : HTMLStyleElementEvents2
    {
        public int m_dwCookie;
        public HTMLStyleElementEvents2_onerrorEventHandler m_onerrorDelegate;
        public HTMLStyleElementEvents2_onloadEventHandler m_onloadDelegate;
        public HTMLStyleElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLStyleElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLStyleElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLStyleElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLStyleElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLStyleElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLStyleElementEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLStyleElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLStyleElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLStyleElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLStyleElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLStyleElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLStyleElementEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLStyleElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLStyleElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLStyleElementEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLStyleElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLStyleElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLStyleElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLStyleElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLStyleElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLStyleElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLStyleElementEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLStyleElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLStyleElementEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLStyleElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLStyleElementEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLStyleElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLStyleElementEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLStyleElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLStyleElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLStyleElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLStyleElementEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLStyleElementEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLStyleElementEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLStyleElementEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLStyleElementEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLStyleElementEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLStyleElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLStyleElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLStyleElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLStyleElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLStyleElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLStyleElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLStyleElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLStyleElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLStyleElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLStyleElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLStyleElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLStyleElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLStyleElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLStyleElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLStyleElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLStyleElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLStyleElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLStyleElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLStyleElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLStyleElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLStyleElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLStyleElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLStyleElementEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLStyleElementEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onerrorEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onloadEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLStyleElementEvents
    {
        void onerror();
        void onload();
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLStyleElementEvents_SinkHelper : HTMLStyleElementEvents
    {
        public int m_dwCookie;
        public HTMLStyleElementEvents_onerrorEventHandler m_onerrorDelegate;
        public HTMLStyleElementEvents_onloadEventHandler m_onloadDelegate;
        public HTMLStyleElementEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLStyleElementEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLStyleElementEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLStyleElementEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLStyleElementEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLStyleElementEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLStyleElementEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLStyleElementEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLStyleElementEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLStyleElementEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLStyleElementEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLStyleElementEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLStyleElementEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLStyleElementEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLStyleElementEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLStyleElementEvents_onpageEventHandler m_onpageDelegate;
        public HTMLStyleElementEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLStyleElementEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLStyleElementEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLStyleElementEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLStyleElementEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLStyleElementEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLStyleElementEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLStyleElementEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLStyleElementEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLStyleElementEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLStyleElementEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLStyleElementEvents_oncutEventHandler m_oncutDelegate;
        public HTMLStyleElementEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLStyleElementEvents_ondropEventHandler m_ondropDelegate;
        public HTMLStyleElementEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLStyleElementEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLStyleElementEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLStyleElementEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLStyleElementEvents_ondragEventHandler m_ondragDelegate;
        public HTMLStyleElementEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLStyleElementEvents_onblurEventHandler m_onblurDelegate;
        public HTMLStyleElementEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLStyleElementEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLStyleElementEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLStyleElementEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLStyleElementEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLStyleElementEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLStyleElementEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLStyleElementEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLStyleElementEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLStyleElementEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLStyleElementEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLStyleElementEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLStyleElementEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLStyleElementEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLStyleElementEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLStyleElementEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLStyleElementEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLStyleElementEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLStyleElementEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLStyleElementEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLStyleElementEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLStyleElementEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLStyleElementEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLStyleElementEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLStyleElementEvents_onclickEventHandler m_onclickDelegate;
        public HTMLStyleElementEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onerrorEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onloadEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onmouseleaveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onmouseenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onresizeendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onresizestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onmovestartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onmoveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onlayoutcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_oncellchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onpasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onbeforepasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_oncopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_oncutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_ondropEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_ondragleaveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_ondragoverEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_ondragenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_ondragendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_ondragEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onscrollEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onafterupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onfilterchangeEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onselectstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onmouseupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLStyleElementEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLStyleElementEvents_onhelpEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLTableEvents2
    {
        bool onmousewheel(IHTMLEventObj pevtObj);
        void onresizeend(IHTMLEventObj pevtObj);
        bool onresizestart(IHTMLEventObj pevtObj);
        void onmoveend(IHTMLEventObj pevtObj);
        bool onmovestart(IHTMLEventObj pevtObj);
        bool oncontrolselect(IHTMLEventObj pevtObj);
        void onmove(IHTMLEventObj pevtObj);
        void onfocusout(IHTMLEventObj pevtObj);
        void onfocusin(IHTMLEventObj pevtObj);
        bool onbeforeactivate(IHTMLEventObj pevtObj);
        bool onbeforedeactivate(IHTMLEventObj pevtObj);
        void ondeactivate(IHTMLEventObj pevtObj);
        void onactivate(IHTMLEventObj pevtObj);
        void onmouseleave(IHTMLEventObj pevtObj);
        void onmouseenter(IHTMLEventObj pevtObj);
        void onpage(IHTMLEventObj pevtObj);
        void onlayoutcomplete(IHTMLEventObj pevtObj);
        void onreadystatechange(IHTMLEventObj pevtObj);
        void oncellchange(IHTMLEventObj pevtObj);
        void onrowsinserted(IHTMLEventObj pevtObj);
        void onrowsdelete(IHTMLEventObj pevtObj);
        bool oncontextmenu(IHTMLEventObj pevtObj);
        bool onpaste(IHTMLEventObj pevtObj);
        bool onbeforepaste(IHTMLEventObj pevtObj);
        bool oncopy(IHTMLEventObj pevtObj);
        bool onbeforecopy(IHTMLEventObj pevtObj);
        bool oncut(IHTMLEventObj pevtObj);
        bool onbeforecut(IHTMLEventObj pevtObj);
        bool ondrop(IHTMLEventObj pevtObj);
        void ondragleave(IHTMLEventObj pevtObj);
        bool ondragover(IHTMLEventObj pevtObj);
        bool ondragenter(IHTMLEventObj pevtObj);
        void ondragend(IHTMLEventObj pevtObj);
        bool ondrag(IHTMLEventObj pevtObj);
        void onresize(IHTMLEventObj pevtObj);
        void onblur(IHTMLEventObj pevtObj);
        void onfocus(IHTMLEventObj pevtObj);
        void onscroll(IHTMLEventObj pevtObj);
        void onpropertychange(IHTMLEventObj pevtObj);
        void onlosecapture(IHTMLEventObj pevtObj);
        void ondatasetcomplete(IHTMLEventObj pevtObj);
        void ondataavailable(IHTMLEventObj pevtObj);
        void ondatasetchanged(IHTMLEventObj pevtObj);
        void onrowenter(IHTMLEventObj pevtObj);
        bool onrowexit(IHTMLEventObj pevtObj);
        bool onerrorupdate(IHTMLEventObj pevtObj);
        void onafterupdate(IHTMLEventObj pevtObj);
        bool onbeforeupdate(IHTMLEventObj pevtObj);
        bool ondragstart(IHTMLEventObj pevtObj);
        void onfilterchange(IHTMLEventObj pevtObj);
        bool onselectstart(IHTMLEventObj pevtObj);
        void onmouseup(IHTMLEventObj pevtObj);
        void onmousedown(IHTMLEventObj pevtObj);
        void onmousemove(IHTMLEventObj pevtObj);
        void onmouseover(IHTMLEventObj pevtObj);
        void onmouseout(IHTMLEventObj pevtObj);
        void onkeyup(IHTMLEventObj pevtObj);
        void onkeydown(IHTMLEventObj pevtObj);
        bool onkeypress(IHTMLEventObj pevtObj);
        bool ondblclick(IHTMLEventObj pevtObj);
        bool onclick(IHTMLEventObj pevtObj);
        bool onhelp(IHTMLEventObj pevtObj);
    }

    public sealed partial class HTMLTableEvents2_SinkHelper : HTMLTableEvents2
    {
        public int m_dwCookie;
        public HTMLTableEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLTableEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLTableEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLTableEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLTableEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLTableEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLTableEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLTableEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLTableEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLTableEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLTableEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLTableEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLTableEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLTableEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLTableEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLTableEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLTableEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLTableEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLTableEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLTableEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLTableEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLTableEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLTableEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLTableEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLTableEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLTableEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLTableEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLTableEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLTableEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLTableEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLTableEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLTableEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLTableEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLTableEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLTableEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLTableEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLTableEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLTableEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLTableEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLTableEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLTableEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLTableEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLTableEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLTableEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLTableEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLTableEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLTableEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLTableEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLTableEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLTableEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLTableEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLTableEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLTableEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLTableEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLTableEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLTableEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLTableEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLTableEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLTableEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLTableEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLTableEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLTableEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTableEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTableEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLTableEvents
    {
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLTableEvents_SinkHelper : HTMLTableEvents
    {
        public int m_dwCookie;
        public HTMLTableEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLTableEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLTableEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLTableEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLTableEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLTableEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLTableEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLTableEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLTableEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLTableEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLTableEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLTableEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLTableEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLTableEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLTableEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLTableEvents_onpageEventHandler m_onpageDelegate;
        public HTMLTableEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLTableEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLTableEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLTableEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLTableEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLTableEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLTableEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLTableEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLTableEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLTableEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLTableEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLTableEvents_oncutEventHandler m_oncutDelegate;
        public HTMLTableEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLTableEvents_ondropEventHandler m_ondropDelegate;
        public HTMLTableEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLTableEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLTableEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLTableEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLTableEvents_ondragEventHandler m_ondragDelegate;
        public HTMLTableEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLTableEvents_onblurEventHandler m_onblurDelegate;
        public HTMLTableEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLTableEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLTableEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLTableEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLTableEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLTableEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLTableEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLTableEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLTableEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLTableEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLTableEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLTableEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLTableEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLTableEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLTableEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLTableEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLTableEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLTableEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLTableEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLTableEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLTableEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLTableEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLTableEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLTableEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLTableEvents_onclickEventHandler m_onclickDelegate;
        public HTMLTableEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onfocusoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onfocusinEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_ondeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onmousewheelEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onmouseleaveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onmouseenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onresizeendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onresizestartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onmoveendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onmovestartEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_oncontrolselectEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onmoveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onbeforeactivateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onbeforedeactivateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onpageEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onlayoutcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onbeforeeditfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onreadystatechangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_oncellchangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onrowsinsertedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onrowsdeleteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_oncontextmenuEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onpasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onbeforepasteEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_oncopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onbeforecopyEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_oncutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onbeforecutEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_ondropEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_ondragleaveEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_ondragoverEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_ondragenterEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_ondragendEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_ondragEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onscrollEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onpropertychangeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onlosecaptureEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_ondatasetcompleteEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_ondataavailableEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_ondatasetchangedEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onrowenterEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onrowexitEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onerrorupdateEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onafterupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onbeforeupdateEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_ondragstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onfilterchangeEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onselectstartEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onmouseupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onmousedownEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onmousemoveEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onmouseoverEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onmouseoutEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onkeyupEventHandler();

    [ComVisible(false)]
    public delegate void HTMLTableEvents_onkeydownEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onkeypressEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_ondblclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onclickEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLTableEvents_onhelpEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLTextContainerEvents2
    {
        void onselect(IHTMLEventObj a);
        void onchange(IHTMLEventObj a);
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLTextContainerEvents2_SinkHelper : HTMLTextContainerEvents2
    {
        public int m_dwCookie;
        public HTMLTextContainerEvents2_onselectEventHandler m_onselectDelegate;
        public HTMLTextContainerEvents2_onchangeEventHandler m_onchangeDelegate;
        public HTMLTextContainerEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLTextContainerEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLTextContainerEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLTextContainerEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLTextContainerEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLTextContainerEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLTextContainerEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLTextContainerEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLTextContainerEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLTextContainerEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLTextContainerEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLTextContainerEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLTextContainerEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLTextContainerEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLTextContainerEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLTextContainerEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLTextContainerEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLTextContainerEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLTextContainerEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLTextContainerEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLTextContainerEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLTextContainerEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLTextContainerEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLTextContainerEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLTextContainerEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLTextContainerEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLTextContainerEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLTextContainerEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLTextContainerEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLTextContainerEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLTextContainerEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLTextContainerEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLTextContainerEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLTextContainerEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLTextContainerEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLTextContainerEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLTextContainerEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLTextContainerEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLTextContainerEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLTextContainerEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLTextContainerEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLTextContainerEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLTextContainerEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLTextContainerEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLTextContainerEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLTextContainerEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLTextContainerEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLTextContainerEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLTextContainerEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLTextContainerEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLTextContainerEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLTextContainerEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLTextContainerEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLTextContainerEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLTextContainerEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLTextContainerEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLTextContainerEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLTextContainerEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLTextContainerEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLTextContainerEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLTextContainerEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLTextContainerEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLTextContainerEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLTextContainerEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLTextContainerEvents
    {
        void onselect();
        void onchange();
        void onfocusout();
        void onfocusin();
        void ondeactivate();
        void onactivate();
        bool onmousewheel();
        void onmouseleave();
        void onmouseenter();
        void onresizeend();
        bool onresizestart();
        void onmoveend();
        bool onmovestart();
        bool oncontrolselect();
        void onmove();
        bool onbeforeactivate();
        bool onbeforedeactivate();
        void onpage();
        void onlayoutcomplete();
        void onbeforeeditfocus();
        void onreadystatechange();
        void oncellchange();
        void onrowsinserted();
        void onrowsdelete();
        bool oncontextmenu();
        bool onpaste();
        bool onbeforepaste();
        bool oncopy();
        bool onbeforecopy();
        bool oncut();
        bool onbeforecut();
        bool ondrop();
        void ondragleave();
        bool ondragover();
        bool ondragenter();
        void ondragend();
        bool ondrag();
        void onresize();
        void onblur();
        void onfocus();
        void onscroll();
        void onpropertychange();
        void onlosecapture();
        void ondatasetcomplete();
        void ondataavailable();
        void ondatasetchanged();
        void onrowenter();
        bool onrowexit();
        bool onerrorupdate();
        void onafterupdate();
        bool onbeforeupdate();
        bool ondragstart();
        void onfilterchange();
        bool onselectstart();
        void onmouseup();
        void onmousedown();
        void onmousemove();
        void onmouseover();
        void onmouseout();
        void onkeyup();
        void onkeydown();
        bool onkeypress();
        bool ondblclick();
        bool onclick();
        bool onhelp();
    }

    public sealed partial class HTMLTextContainerEvents_SinkHelper : HTMLTextContainerEvents
    {
        public int m_dwCookie;
        public HTMLTextContainerEvents_onselectEventHandler m_onselectDelegate;
        public HTMLTextContainerEvents_onchangeEventHandler m_onchangeDelegate;
        public HTMLTextContainerEvents_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLTextContainerEvents_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLTextContainerEvents_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLTextContainerEvents_onactivateEventHandler m_onactivateDelegate;
        public HTMLTextContainerEvents_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLTextContainerEvents_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLTextContainerEvents_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLTextContainerEvents_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLTextContainerEvents_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLTextContainerEvents_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLTextContainerEvents_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLTextContainerEvents_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLTextContainerEvents_onmoveEventHandler m_onmoveDelegate;
        public HTMLTextContainerEvents_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLTextContainerEvents_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLTextContainerEvents_onpageEventHandler m_onpageDelegate;
        public HTMLTextContainerEvents_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLTextContainerEvents_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
        public HTMLTextContainerEvents_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLTextContainerEvents_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLTextContainerEvents_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLTextContainerEvents_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLTextContainerEvents_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLTextContainerEvents_onpasteEventHandler m_onpasteDelegate;
        public HTMLTextContainerEvents_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLTextContainerEvents_oncopyEventHandler m_oncopyDelegate;
        public HTMLTextContainerEvents_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLTextContainerEvents_oncutEventHandler m_oncutDelegate;
        public HTMLTextContainerEvents_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLTextContainerEvents_ondropEventHandler m_ondropDelegate;
        public HTMLTextContainerEvents_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLTextContainerEvents_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLTextContainerEvents_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLTextContainerEvents_ondragendEventHandler m_ondragendDelegate;
        public HTMLTextContainerEvents_ondragEventHandler m_ondragDelegate;
        public HTMLTextContainerEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLTextContainerEvents_onblurEventHandler m_onblurDelegate;
        public HTMLTextContainerEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLTextContainerEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLTextContainerEvents_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLTextContainerEvents_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLTextContainerEvents_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLTextContainerEvents_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLTextContainerEvents_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLTextContainerEvents_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLTextContainerEvents_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLTextContainerEvents_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLTextContainerEvents_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLTextContainerEvents_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLTextContainerEvents_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLTextContainerEvents_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLTextContainerEvents_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLTextContainerEvents_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLTextContainerEvents_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLTextContainerEvents_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLTextContainerEvents_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLTextContainerEvents_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLTextContainerEvents_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLTextContainerEvents_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLTextContainerEvents_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLTextContainerEvents_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLTextContainerEvents_onclickEventHandler m_onclickDelegate;
        public HTMLTextContainerEvents_onhelpEventHandler m_onhelpDelegate;
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLWindowEvents
    {
        void onafterprint();
        void onbeforeprint();
        void onbeforeunload();
        void onscroll();
        void onresize();
        void onerror(string @lineNumber, string @message, int @character);
        void onblur();
        void onfocus();
        bool onhelp();
        void onunload();
        void onload();
    }

    public sealed partial class HTMLWindowEvents_SinkHelper : HTMLWindowEvents
    {
        public int m_dwCookie;
        public HTMLWindowEvents_onafterprintEventHandler m_onafterprintDelegate;
        public HTMLWindowEvents_onbeforeprintEventHandler m_onbeforeprintDelegate;
        public HTMLWindowEvents_onbeforeunloadEventHandler m_onbeforeunloadDelegate;
        public HTMLWindowEvents_onscrollEventHandler m_onscrollDelegate;
        public HTMLWindowEvents_onresizeEventHandler m_onresizeDelegate;
        public HTMLWindowEvents_onerrorEventHandler m_onerrorDelegate;
        public HTMLWindowEvents_onblurEventHandler m_onblurDelegate;
        public HTMLWindowEvents_onfocusEventHandler m_onfocusDelegate;
        public HTMLWindowEvents_onhelpEventHandler m_onhelpDelegate;
        public HTMLWindowEvents_onunloadEventHandler m_onunloadDelegate;
        public HTMLWindowEvents_onloadEventHandler m_onloadDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLWindowEvents_onafterprintEventHandler();

    [ComVisible(false)]
    public delegate void HTMLWindowEvents_onbeforeprintEventHandler();

    [ComVisible(false)]
    public delegate void HTMLWindowEvents_onbeforeunloadEventHandler();

    [ComVisible(false)]
    public delegate void HTMLWindowEvents_onscrollEventHandler();

    [ComVisible(false)]
    public delegate void HTMLWindowEvents_onresizeEventHandler();

    [ComVisible(false)]
    public delegate void HTMLWindowEvents_onerrorEventHandler(string @lineNumber, string @message, int @character);

    [ComVisible(false)]
    public delegate void HTMLWindowEvents_onblurEventHandler();

    [ComVisible(false)]
    public delegate void HTMLWindowEvents_onfocusEventHandler();

    [ComVisible(false)]
    public delegate bool HTMLWindowEvents_onhelpEventHandler();

    [ComVisible(false)]
    public delegate void HTMLWindowEvents_onunloadEventHandler();

    [ComVisible(false)]
    public delegate void HTMLWindowEvents_onloadEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLSelectElementEvents2
    {
        void onchange(IHTMLEventObj a);
        bool onmousewheel(IHTMLEventObj a);
        void onresizeend(IHTMLEventObj a);
        bool onresizestart(IHTMLEventObj a);
        void onmoveend(IHTMLEventObj a);
        bool onmovestart(IHTMLEventObj a);
        bool oncontrolselect(IHTMLEventObj a);
        void onmove(IHTMLEventObj a);
        void onfocusout(IHTMLEventObj a);
        void onfocusin(IHTMLEventObj a);
        bool onbeforeactivate(IHTMLEventObj a);
        bool onbeforedeactivate(IHTMLEventObj a);
        void ondeactivate(IHTMLEventObj a);
        void onactivate(IHTMLEventObj a);
        void onmouseleave(IHTMLEventObj a);
        void onmouseenter(IHTMLEventObj a);
        void onpage(IHTMLEventObj a);
        void onlayoutcomplete(IHTMLEventObj a);
        void onreadystatechange(IHTMLEventObj a);
        void oncellchange(IHTMLEventObj a);
        void onrowsinserted(IHTMLEventObj a);
        void onrowsdelete(IHTMLEventObj a);
        bool oncontextmenu(IHTMLEventObj a);
        bool onpaste(IHTMLEventObj a);
        bool onbeforepaste(IHTMLEventObj a);
        bool oncopy(IHTMLEventObj a);
        bool onbeforecopy(IHTMLEventObj a);
        bool oncut(IHTMLEventObj a);
        bool onbeforecut(IHTMLEventObj a);
        bool ondrop(IHTMLEventObj a);
        void ondragleave(IHTMLEventObj a);
        bool ondragover(IHTMLEventObj a);
        bool ondragenter(IHTMLEventObj a);
        void ondragend(IHTMLEventObj a);
        bool ondrag(IHTMLEventObj a);
        void onresize(IHTMLEventObj a);
        void onblur(IHTMLEventObj a);
        void onfocus(IHTMLEventObj a);
        void onscroll(IHTMLEventObj a);
        void onpropertychange(IHTMLEventObj a);
        void onlosecapture(IHTMLEventObj a);
        void ondatasetcomplete(IHTMLEventObj a);
        void ondataavailable(IHTMLEventObj a);
        void ondatasetchanged(IHTMLEventObj a);
        void onrowenter(IHTMLEventObj a);
        bool onrowexit(IHTMLEventObj a);
        bool onerrorupdate(IHTMLEventObj a);
        void onafterupdate(IHTMLEventObj a);
        bool onbeforeupdate(IHTMLEventObj a);
        bool ondragstart(IHTMLEventObj a);
        void onfilterchange(IHTMLEventObj a);
        bool onselectstart(IHTMLEventObj a);
        void onmouseup(IHTMLEventObj a);
        void onmousedown(IHTMLEventObj a);
        void onmousemove(IHTMLEventObj a);
        void onmouseover(IHTMLEventObj a);
        void onmouseout(IHTMLEventObj a);
        void onkeyup(IHTMLEventObj a);
        void onkeydown(IHTMLEventObj a);
        bool onkeypress(IHTMLEventObj a);
        bool ondblclick(IHTMLEventObj a);
        bool onclick(IHTMLEventObj a);
        bool onhelp(IHTMLEventObj a);
    }

    public sealed partial class HTMLSelectElementEvents2_SinkHelper : HTMLSelectElementEvents2
    {
        public int m_dwCookie;
        public HTMLSelectElementEvents2_onchangeEventHandler m_onchangeDelegate;
        public HTMLSelectElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
        public HTMLSelectElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
        public HTMLSelectElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
        public HTMLSelectElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
        public HTMLSelectElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
        public HTMLSelectElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
        public HTMLSelectElementEvents2_onmoveEventHandler m_onmoveDelegate;
        public HTMLSelectElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
        public HTMLSelectElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
        public HTMLSelectElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
        public HTMLSelectElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
        public HTMLSelectElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
        public HTMLSelectElementEvents2_onactivateEventHandler m_onactivateDelegate;
        public HTMLSelectElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
        public HTMLSelectElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
        public HTMLSelectElementEvents2_onpageEventHandler m_onpageDelegate;
        public HTMLSelectElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
        public HTMLSelectElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
        public HTMLSelectElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
        public HTMLSelectElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
        public HTMLSelectElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
        public HTMLSelectElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
        public HTMLSelectElementEvents2_onpasteEventHandler m_onpasteDelegate;
        public HTMLSelectElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
        public HTMLSelectElementEvents2_oncopyEventHandler m_oncopyDelegate;
        public HTMLSelectElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
        public HTMLSelectElementEvents2_oncutEventHandler m_oncutDelegate;
        public HTMLSelectElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
        public HTMLSelectElementEvents2_ondropEventHandler m_ondropDelegate;
        public HTMLSelectElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
        public HTMLSelectElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
        public HTMLSelectElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
        public HTMLSelectElementEvents2_ondragendEventHandler m_ondragendDelegate;
        public HTMLSelectElementEvents2_ondragEventHandler m_ondragDelegate;
        public HTMLSelectElementEvents2_onresizeEventHandler m_onresizeDelegate;
        public HTMLSelectElementEvents2_onblurEventHandler m_onblurDelegate;
        public HTMLSelectElementEvents2_onfocusEventHandler m_onfocusDelegate;
        public HTMLSelectElementEvents2_onscrollEventHandler m_onscrollDelegate;
        public HTMLSelectElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
        public HTMLSelectElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
        public HTMLSelectElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
        public HTMLSelectElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
        public HTMLSelectElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
        public HTMLSelectElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
        public HTMLSelectElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
        public HTMLSelectElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
        public HTMLSelectElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
        public HTMLSelectElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
        public HTMLSelectElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
        public HTMLSelectElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
        public HTMLSelectElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
        public HTMLSelectElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
        public HTMLSelectElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
        public HTMLSelectElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
        public HTMLSelectElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
        public HTMLSelectElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
        public HTMLSelectElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
        public HTMLSelectElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
        public HTMLSelectElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
        public HTMLSelectElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
        public HTMLSelectElementEvents2_onclickEventHandler m_onclickDelegate;
        public HTMLSelectElementEvents2_onhelpEventHandler m_onhelpDelegate;
    }

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate void HTMLSelectElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    [ComVisible(false)]
    public delegate bool HTMLSelectElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);

}
