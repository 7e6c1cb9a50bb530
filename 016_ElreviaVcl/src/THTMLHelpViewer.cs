/*
 * Implements a help viewer that answers a help manager's requests by forwarding them to the
 * Windows HtmlHelp API. GetHelpFile resolves every file name from the caller's name, the manager's
 * file or the tester's default, then prefixes the tester's help path. Shared state lives on static
 * members of the HTMLHelpViewer unit: the viewer interface, the HtmlHelpTester consulted for
 * capability questions, and the initialization cookie. Display methods call ValidateHelpViewer
 * before using the manager's handle as the owner window. ShutDown closes all help windows,
 * uninitializes when FInitialized is set, and drops the manager and tester.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	internal partial class THTMLHelpViewer : ICustomHelpViewer, IExtendedHelpViewer, IExtendedHelpViewer2, ISpecialWinHelpViewer, IDisposable
	{
		/// <summary>
		/// HtmlHelp command codes passed as its uCommand argument.
		/// </summary>
		private const uint HH_DISPLAY_TOPIC = 0u;

		private const uint HH_DISPLAY_TOC = 1u;

		private const uint HH_DISPLAY_INDEX = 2u;

		private const uint HH_DISPLAY_SEARCH = 3u;

		private const uint HH_KEYWORD_LOOKUP = 13u;

		private const uint HH_DISPLAY_TEXT_POPUP = 14u;

		private const uint HH_HELP_CONTEXT = 15u;

		private const uint HH_CLOSE_ALL = 18u;

		private const uint HH_ALINK_LOOKUP = 19u;

		private const uint HH_UNINITIALIZE = 29u;

		/// <summary>
		/// Set by NotifyID and handed back to the manager in InternalShutDown.
		/// </summary>
		internal int FViewerID;

		/// <summary>
		/// Popup layout fields from here through FPopupText are stored by SetupPopupWindow and
		/// SetupPopupSource.
		/// </summary>
		internal TPoint FTopCenter;

		internal uint FForeground;

		internal uint FBackground;

		internal TRect FMargins;

		internal string FFontDesc;

		internal int FPopupResourceHandle;

		internal int FPopupResourceID;

		internal string FPopupText;

		/// <summary>
		/// ShutDown sends HH_UNINITIALIZE only when this is true; the constructor starts it false.
		/// </summary>
		internal bool FInitialized;

		internal IHelpManager FHelpManager;

		protected internal bool Disposed_;

		/// <summary>
		/// Registers this instance as the unit's viewer interface and resets the shared cookie
		/// before any help call.
		/// </summary>
		public THTMLHelpViewer()
		{
			Elrevia.Vcl.Units.HTMLHelpViewer.HelpViewerIntf = this;
			FInitialized = false;
			Elrevia.Vcl.Units.HTMLHelpViewer.FInitializedCookie = IntPtr.Zero;
			ClearSetup();
		}

		/// <summary>
		/// Clears the unit's HelpViewer reference only once; later calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Elrevia.Vcl.Units.HTMLHelpViewer.HelpViewer = null;
				Disposed_ = true;
			}
		}

		/// <summary>
		/// A non-empty Name wins over the manager's file, and the tester's default is used only
		/// when both are empty. The tester's path is prefixed even to a given name: manager file
		/// "app.chm" with tester path "C:\Help" gives "C:\Help\app.chm". Without a tester, the name
		/// comes back unchanged.
		/// </summary>
		public string GetHelpFile([In] string Name)
		{
			string fileName;
			if (string.IsNullOrEmpty(Name) && FHelpManager != null)
			{
				fileName = HelpManager.GetHelpFile();
			}
			else
			{
				fileName = Name;
			}
			if (string.IsNullOrEmpty(fileName) && Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester != null)
			{
				fileName = Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester.GetDefaultHelpFile();
			}
			if (Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester != null)
			{
				fileName = Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester.GetHelpPath() + Elrevia.Vcl.Units.SysUtils.PathDelim.ToString() + fileName;
			}
			return fileName;
		}

		/// <summary>
		/// Closes windows and releases this viewer's ID before dropping the manager; unlike
		/// ShutDown it leaves the cookie and tester alone.
		/// </summary>
		public void InternalShutDown()
		{
			SoftShutDown();
			if (FHelpManager != null)
			{
				HelpManager.Release(ViewerID);
				HelpManager = null;
			}
		}

		/// <summary>
		/// Sends HH_DISPLAY_TOPIC with no data, used before other commands to show the file's
		/// current topic.
		/// </summary>
		public void SynchTopic(int Handle, [In] string HelpFileName)
		{
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)Handle, HelpFileName, HH_DISPLAY_TOPIC, IntPtr.Zero);
		}

		/// <summary>
		/// The struct overloads pass the record by reference; the uint overloads pass the value
		/// itself as the data pointer.
		/// </summary>
		public void LookupALink(int Handle, [In] string HelpFileName, tagHH_AKLINK LinkPtr)
		{
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)Handle, HelpFileName, HH_ALINK_LOOKUP, ref LinkPtr);
		}

		public void LookupALink(int Handle, [In] string HelpFileName, uint LinkPtr)
		{
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)Handle, HelpFileName, HH_ALINK_LOOKUP, (IntPtr)(long)LinkPtr);
		}

		public void LookupKeyword(int Handle, [In] string HelpFileName, tagHH_AKLINK LinkPtr)
		{
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)Handle, HelpFileName, HH_KEYWORD_LOOKUP, ref LinkPtr);
		}

		public void LookupKeyword(int Handle, [In] string HelpFileName, uint LinkPtr)
		{
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)Handle, HelpFileName, HH_KEYWORD_LOOKUP, (IntPtr)(long)LinkPtr);
		}

		/// <summary>
		/// The file name is null because the popup's content is carried in the data argument.
		/// </summary>
		public void DisplayTextPopup(int Handle, tagHH_POPUP Data)
		{
			string noFile = null;
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)Handle, noFile, HH_DISPLAY_TEXT_POPUP, ref Data);
		}

		public void DisplayTextPopup(int Handle, uint Data)
		{
			string noFile = null;
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)Handle, noFile, HH_DISPLAY_TEXT_POPUP, (IntPtr)(long)Data);
		}

		public string GetViewerName()
		{
			string viewerName = Elrevia.Vcl.Units.HTMLHelpViewer.ViewerName;
			return viewerName;
		}

		/// <summary>
		/// Returns a count of matches: 1 by default, 0 only when a tester reports it cannot show
		/// the link.
		/// </summary>
		public int UnderstandsKeyword([In] string HelpString)
		{
			string helpFile = GetHelpFile("");
			int result = 1;
			if (Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester != null)
			{
				bool canShow = Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester.CanShowALink(HelpString, helpFile);
				if (!canShow)
				{
					result = 0;
				}
			}
			return result;
		}

		/// <summary>
		/// Without a tester, the list holds one entry of the form "viewer name: HelpString".
		/// </summary>
		public TStringList GetHelpStrings([In] string HelpString)
		{
			TStringList result;
			if (Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester != null)
			{
				result = Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester.GetHelpStrings(HelpString);
			}
			else
			{
				result = new TStringList();
				result.Add(GetViewerName() + ": " + HelpString);
			}
			return result;
		}

		public bool CanShowTableOfContents()
		{
			return true;
		}

		public void ShowTableOfContents()
		{
			ValidateHelpViewer();
			string helpFile = GetHelpFile("");
			int handle = HelpManager.GetHandle();
			// The topic is synchronized first and then the contents command is sent, so the
			// contents view opens on the current file.
			SynchTopic(handle, helpFile);
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)handle, helpFile, HH_DISPLAY_TOC, IntPtr.Zero);
		}

		/// <summary>
		/// fIndexOnFail is set true so the index is shown when the keyword lookup finds nothing;
		/// cbStruct must hold the record size for HtmlHelp to accept it.
		/// </summary>
		public void ShowHelp([In] string HelpString)
		{
			ValidateHelpViewer();
			string helpFile = GetHelpFile("");
			tagHH_AKLINK link = new tagHH_AKLINK();
			link.cbStruct = Marshal.SizeOf(typeof(tagHH_AKLINK));
			link.pszKeywords = HelpString;
			link.fReserved = (LongBool)0;
			link.pszUrl = null;
			link.pszMsgText = null;
			link.pszMsgTitle = null;
			link.pszWindow = null;
			link.fIndexOnFail = unchecked((LongBool)(-1));
			LookupKeyword(HelpManager.GetHandle(), helpFile, link);
		}

		public void NotifyID([In] int ViewerID)
		{
			FViewerID = ViewerID;
		}

		/// <summary>
		/// HH_CLOSE_ALL with a null window and file closes every help window without uninitializing
		/// the library.
		/// </summary>
		public void SoftShutDown()
		{
			Elrevia.Vcl.Units.Windows.HtmlHelp(IntPtr.Zero, IntPtr.Zero, HH_CLOSE_ALL, IntPtr.Zero);
		}

		/// <summary>
		/// Windows are closed before uninitializing, and the cookie is cleared after, so a second
		/// call skips HH_UNINITIALIZE.
		/// </summary>
		public void ShutDown()
		{
			SoftShutDown();
			if (FInitialized)
			{
				// The cookie is passed by reference with the uninitialize command.
				Elrevia.Vcl.Units.Windows.HtmlHelp(IntPtr.Zero, IntPtr.Zero, HH_UNINITIALIZE, ref Elrevia.Vcl.Units.HTMLHelpViewer.FInitializedCookie);
				FInitialized = false;
				Elrevia.Vcl.Units.HTMLHelpViewer.FInitializedCookie = IntPtr.Zero;
			}
			if (FHelpManager != null)
			{
				HelpManager = null;
			}
			if (Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester != null)
			{
				Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester = null;
			}
		}

		/// <summary>
		/// Without a tester every topic is accepted.
		/// </summary>
		public bool UnderstandsTopic([In] string Topic)
		{
			bool result;
			string helpFile = GetHelpFile("");
			if (Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester != null)
			{
				result = Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester.CanShowTopic(Topic, helpFile);
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Builds a path inside the compiled file: "app.chm" with topic "intro" gives
		/// "app.chm::/intro.htm".
		/// </summary>
		public void DisplayTopic([In] string Topic)
		{
			ValidateHelpViewer();
			string helpFile = GetHelpFile("");
			string topicPath = helpFile + "::/" + Topic + ".htm";
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)HelpManager.GetHandle(), topicPath, HH_DISPLAY_TOPIC, IntPtr.Zero);
		}

		/// <summary>
		/// Unlike the other checks, this resolves the caller's file name through GetHelpFile rather
		/// than the default.
		/// </summary>
		public bool UnderstandsContext([In] int ContextID, [In] string HelpFileName)
		{
			bool result = true;
			if (Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester != null)
			{
				result = Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester.CanShowContext(ContextID, GetHelpFile(HelpFileName));
			}
			return result;
		}

		/// <summary>
		/// Synchronizes the topic first, then passes the context ID as the HH_HELP_CONTEXT data.
		/// </summary>
		public void DisplayHelpByContext([In] int ContextId, [In] string HelpFileName)
		{
			ValidateHelpViewer();
			string helpFile = GetHelpFile(HelpFileName);
			int handle = HelpManager.GetHandle();
			SynchTopic(handle, helpFile);
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)handle, helpFile, HH_HELP_CONTEXT, (IntPtr)ContextId);
		}

		/// <summary>
		/// Dispatches on the command code: popups, ALink lookups and close-all use the helpers,
		/// while context and unlisted commands synchronize the topic first. The result is 0 except
		/// in the default branch, which returns HtmlHelp's own result truncated to int.
		/// </summary>
		public int CallHtmlHelp(int Handle, string HelpFileName, int Command, uint Data)
		{
			ValidateHelpViewer();
			int result = 0;
			switch ((uint)Command)
			{
				case HH_DISPLAY_TEXT_POPUP:
					DisplayTextPopup(Handle, Data);
					break;
				case HH_HELP_CONTEXT:
					SynchTopic(Handle, HelpFileName);
					Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)Handle, HelpFileName, HH_HELP_CONTEXT, (IntPtr)(int)Data);
					break;
				case HH_CLOSE_ALL:
					SoftShutDown();
					break;
				case HH_ALINK_LOOKUP:
					LookupALink(Handle, HelpFileName, Data);
					break;
				default:
					SynchTopic(Handle, HelpFileName);
					result = (int)Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)Handle, HelpFileName, (uint)Command, (IntPtr)(long)Data).ToInt64();
					break;
			}
			return result;
		}

		/// <summary>
		/// fExecute true starts the search at once; fUniCodeStrings marks the query as Unicode;
		/// stemming and title-only matching are off.
		/// </summary>
		public void DisplaySearch([In] string Topic)
		{
			ValidateHelpViewer();
			string helpFile = GetHelpFile("");
			tagHH_FTS_QUERY query = new tagHH_FTS_QUERY();
			query.cbStruct = Marshal.SizeOf(typeof(tagHH_FTS_QUERY));
			query.pszSearchQuery = Topic;
			query.fUniCodeStrings = unchecked((LongBool)(-1));
			query.iProximity = -1;
			query.fStemmedSearch = (LongBool)0;
			query.fTitleOnly = (LongBool)0;
			query.fExecute = unchecked((LongBool)(-1));
			query.pszWindow = null;
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)HelpManager.GetHandle(), helpFile, HH_DISPLAY_SEARCH, query);
		}

		/// <summary>
		/// The topic is passed as the data argument, naming the keyword for the index view.
		/// </summary>
		public void DisplayIndex([In] string Topic)
		{
			ValidateHelpViewer();
			string helpFile = GetHelpFile("");
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)HelpManager.GetHandle(), helpFile, HH_DISPLAY_INDEX, Topic);
		}

		/// <summary>
		/// Same path as the one-argument overload with "#Anchor" appended, e.g.
		/// "app.chm::/intro.htm#usage".
		/// </summary>
		public void DisplayTopic([In] string Topic, [In] string Anchor)
		{
			ValidateHelpViewer();
			string helpFile = GetHelpFile("");
			string topicPath = helpFile + "::/" + Topic + ".htm#" + Anchor;
			Elrevia.Vcl.Units.Windows.HtmlHelp((IntPtr)HelpManager.GetHandle(), topicPath, HH_DISPLAY_TOPIC, IntPtr.Zero);
		}

		public void SetupPopupWindow(TPoint TopCenter, uint Foreground, uint Background, TRect Margins, [In] string FontDesc)
		{
			this.TopCenter = TopCenter;
			this.Foreground = Foreground;
			this.Background = Background;
			this.Margins = Margins;
			this.FontDesc = FontDesc;
		}

		public void SetupPopupSource(int Handle, int ID, [In] string Text)
		{
			PopupResourceHandle = Handle;
			PopupResourceId = ID;
			PopupText = Text;
		}

		public void Popup(bool KeepWindowSetup, bool KeepSourceSetup)
		{
		}

		public void ClearSetup()
		{
		}

		/// <summary>
		/// Returns false for an empty resolved file or when no tester converts the WinHelp command;
		/// after a conversion it returns true whatever CallHtmlHelp reports.
		/// </summary>
		public bool CallWinHelp(int Handle, [In] string HelpFileName, ushort Command, int Data)
		{
			ValidateHelpViewer();
			bool result = false;
			bool converted;
			string helpFile = GetHelpFile(HelpFileName);
			if (!string.IsNullOrEmpty(helpFile))
			{
				if (Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester != null)
				{
					converted = Elrevia.Vcl.Units.HTMLHelpViewer.HtmlHelpTester.ConvertWinHelp(ref Command, ref Data);
				}
				else
				{
					converted = false;
				}
				if (converted)
				{
					CallHtmlHelp(Handle, helpFile, Command, (uint)Data);
					result = true;
				}
			}
			return result;
		}

		[Browsable(false)]
		public int ViewerID
		{
			get
			{
				int viewerID = FViewerID;
				return viewerID;
			}
		}

		[Browsable(false)]
		public IHelpManager HelpManager
		{
			get
			{
				IHelpManager helpManager = FHelpManager;
				return helpManager;
			}
			set
			{
				FHelpManager = value;
			}
		}

		[Browsable(false)]
		public TPoint TopCenter
		{
			get
			{
				TPoint topCenter = FTopCenter;
				return topCenter;
			}
			set
			{
				FTopCenter = value;
			}
		}

		[Browsable(false)]
		public uint Foreground
		{
			get
			{
				uint foreground = FForeground;
				return foreground;
			}
			set
			{
				FForeground = value;
			}
		}

		[Browsable(false)]
		public uint Background
		{
			get
			{
				uint background = FBackground;
				return background;
			}
			set
			{
				FBackground = value;
			}
		}

		[Browsable(false)]
		public TRect Margins
		{
			get
			{
				TRect margins = FMargins;
				return margins;
			}
			set
			{
				FMargins = value;
			}
		}

		[Browsable(false)]
		public string FontDesc
		{
			get
			{
				string fontDesc = FFontDesc;
				return fontDesc;
			}
			set
			{
				FFontDesc = value;
			}
		}

		[Browsable(false)]
		public int PopupResourceHandle
		{
			get
			{
				int popupResourceHandle = FPopupResourceHandle;
				return popupResourceHandle;
			}
			set
			{
				FPopupResourceHandle = value;
			}
		}

		[Browsable(false)]
		public int PopupResourceId
		{
			get
			{
				int popupResourceId = FPopupResourceID;
				return popupResourceId;
			}
			set
			{
				FPopupResourceID = value;
			}
		}

		[Browsable(false)]
		public string PopupText
		{
			get
			{
				string popupText = FPopupText;
				return popupText;
			}
			set
			{
				FPopupText = value;
			}
		}

		/// <summary>
		/// Runs the unit's static constructor first so its shared state is set before the viewer is
		/// used.
		/// </summary>
		static THTMLHelpViewer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTMLHelpViewer).TypeHandle);
		}
	}
}
