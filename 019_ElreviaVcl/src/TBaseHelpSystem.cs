/*
 * Routes help requests to a set of registered help viewers and decides which viewer answers each
 * request. RegisterViewer wraps each viewer in an entry with an ID taken from FMinCookie and adds
 * it to FViewerList. The same entry also goes into FExtendedViewerList when the viewer supports
 * IExtendedHelpViewer; Release removes entries by ID, and Dispose shuts down and frees them all.
 * Keyword, table-of-contents, index and search requests look through FViewerList, while context,
 * topic and filter requests use only FExtendedViewerList. When several viewers qualify, an
 * optional IHelpSelector set through AssignHelpSelector makes the choice, and Hook maps WinHelp
 * command numbers onto these same methods.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    internal partial class TBaseHelpSystem : bp, IHelpSystem, IHelpSystem2, IHelpSystem3, IHelpManager, IDisposable
    {
        /// <summary>
        /// These match the Windows WinHelp command values. Hook handles these four commands itself
        /// and passes every other command number to CallSpecialWinHelp.
        /// </summary>
        private const ushort HELP_CONTEXT = 1;
        private const ushort HELP_QUIT = 2;
        private const ushort HELP_CONTENTS = 3;
        private const ushort HELP_CONTEXTPOPUP = 8;

        /// <summary>
        /// Consulted only when more than one candidate remains. While it is null, each request
        /// falls back to a fixed choice: the first row, the last matching viewer, or no viewer at
        /// all.
        /// </summary>
        internal IHelpSelector FHelpSelector;
        /// <summary>
        /// Every registered entry, in registration order. This list owns the entries: Release and
        /// Dispose free them only through this list.
        /// </summary>
        internal TList FViewerList;
        /// <summary>
        /// Holds the same entry objects as FViewerList, limited to viewers that support
        /// IExtendedHelpViewer. Entries are only deleted from this list, never freed here, so each
        /// entry is freed once.
        /// </summary>
        internal TList FExtendedViewerList;
        /// <summary>
        /// Next viewer ID to hand out. It starts at 1, grows by one per registration and is never
        /// reused, so IDs stay unique after Release.
        /// </summary>
        internal int FMinCookie;
        internal int FHandle;
        /// <summary>
        /// Holds the last non-empty help file name passed to any entry point. Null or empty names
        /// leave it unchanged.
        /// </summary>
        internal string FHelpFile;
        /// <summary>
        /// Set at the end of Dispose so that a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Loads a message string by identifier from the resources attached to Units.RTLConsts; the
        /// messages for the help exceptions below come from here.
        /// </summary>
        private static string ResString(string Ident)
        {
            return Elrevia.Delphi.Units.System.LoadResString(typeof(Units.RTLConsts), Ident);
        }

        /// <summary>
        /// Picks one viewer from a name list whose objects are viewer entries. With one row, that
        /// row's viewer is returned without asking anyone. With several rows, the selector chooses
        /// one. With zero rows, or several rows and no selector, the result is null, which callers
        /// turn into an exception.
        /// </summary>
        internal ICustomHelpViewer SelectViewer(TStringList ViewerNames)
        {
            int i;
            ICustomHelpViewer Result = null;
            if ((ViewerNames.Count == 1))
            {
                Result = (ViewerNames.get_Objects(0) as bn).Viewer;
            }
            else
            {
                if (((ViewerNames.Count > 0) && (FHelpSelector != null)))
                {
                    // Objects move with their strings during Sort. For example, rows {"B","A"}
                    // become {"A","B"}, so if TableOfContents returns 1, the viewer labelled "B"
                    // is returned.
                    ViewerNames.Sort();
                    i = FHelpSelector.TableOfContents(ViewerNames);
                    Result = (ViewerNames.get_Objects(i) as bn).Viewer;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Asks every registered viewer to SoftShutDown, in registration order. The entries stay
        /// registered; Hook uses this for HELP_QUIT.
        /// </summary>
        internal void DoSoftShutDown()
        {
            int i;
            int C;
            object I;
            C = (FViewerList.Count - 1);
            for (i = 0; i <= C; i++)
            {
                I = (FViewerList[i] as bn);
                ((ICustomHelpViewer)((bn)I).Viewer).SoftShutDown();
            }
        }
        
        /// <summary>
        /// Hands a raw WinHelp command to the first viewer, in registration order, that supports
        /// ISpecialWinHelpViewer, and returns that viewer's answer. The loop stops after that
        /// viewer. The result stays false when no viewer supports the interface.
        /// </summary>
        internal bool CallSpecialWinHelp(int Handle, [In] string HelpFile, ushort Command, int Data)
        {
            int i;
            int C;
            object DummyViewer;
            bool Result = false;
            if (!(string.IsNullOrEmpty(HelpFile)))
            {
                // This writes the field directly instead of going through HelpFile, but it keeps
                // the same rule: an empty name keeps the previous value.
                FHelpFile = HelpFile;
            }
            C = (FViewerList.Count - 1);
            for (i = 0; i <= C; i++)
            {
                ICustomHelpViewer Viewer = (FViewerList[i] as bn).Viewer;
                // Supports reports whether the viewer implements the interface and fills
                // DummyViewer with it. SpecialViewer is used only when Supported is true.
                bool Supported = Units.SysUtils.Supports((object)Viewer, typeof(ISpecialWinHelpViewer).TypeHandle, out DummyViewer);
                ISpecialWinHelpViewer SpecialViewer = DummyViewer as ISpecialWinHelpViewer;
                if (Supported)
                {
                    Result = SpecialViewer.CallWinHelp(Handle, HelpFile, Command, (NativeUInt)Data);
                    break;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Starts with two empty lists, an empty help file name and 1 as the first viewer ID. No
        /// selector is assigned.
        /// </summary>
        public TBaseHelpSystem()
        {
            FViewerList = new TList();
            FExtendedViewerList = new TList();
            FHelpFile = "";
            FMinCookie = 1;
        }
        
        /// <summary>
        /// Walks FViewerList from the last entry to the first, shutting down each viewer and then
        /// freeing its entry. After that it drops the selector and frees both lists. The entries in
        /// FExtendedViewerList are the same objects, so they are not freed a second time.
        /// </summary>
        [TIdentifierAttribute("Destroy")]
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                int i;
                int C;
                object I;
                I = default(object);
                C = (FViewerList.Count - 1);
                var stopDownto002 = ((int)0);
                for (i = C; i >= stopDownto002; i--)
                {
                    I = FViewerList[i];
                    ((bn)I).Viewer.ShutDown();
                    ((bn)I).Free();
                }
                if (FHelpSelector != null)
                {
                    FHelpSelector = null;
                }
                FExtendedViewerList.Free();
                FViewerList.Free();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Registers a viewer and returns this object as the IHelpManager it reports to. The entry
        /// gets the current FMinCookie as its ID, and NotifyID tells the viewer that ID so it can
        /// later pass it to Release. For example, the first two registrations get IDs 1 and 2, and
        /// FMinCookie then stands at 3.
        /// </summary>
        public IHelpManager RegisterViewer([In] ICustomHelpViewer newViewer)
        {
            IHelpManager Result;
            bn VL;
            object ExtendedViewer;
            VL = new bn(newViewer);
            VL.ViewerID = FMinCookie;
            FViewerList.Add(VL);
            newViewer.NotifyID(FMinCookie);
            // Only viewers that pass this check ever reach the context, topic and filter paths,
            // since those paths read only FExtendedViewerList.
            if (Units.SysUtils.Supports((object)newViewer, typeof(IExtendedHelpViewer).TypeHandle, out ExtendedViewer))
            {
                FExtendedViewerList.Add(VL);
            }
            FMinCookie = (FMinCookie + 1);
            Result = this;
            return Result;
        }
        
        /// <summary>
        /// Shows help for a keyword. Each registered viewer reports how many matches it has, and
        /// viewers with more than zero become candidates. With no candidate an exception is thrown,
        /// and with exactly one candidate that viewer shows the keyword directly. With several
        /// candidates, every topic string they offer is listed, and either the selector or the
        /// first row decides what is shown.
        /// </summary>
        public void ShowHelp([In] string HelpKeyword, [In] string HelpFileName)
        {
            int i;
            int C;
            bn VL;
            int Matches, J;
            TStringList ViewerNames;
            bn TempViewer;
            int l;
            object TempObject;
            string TempKeyword;
            // Holds references to entries owned by FViewerList. Freeing this list in the finally
            // block does not free the entries.
            TList MatchingViewers = new TList();
            try
            {
                if (!(string.IsNullOrEmpty(HelpFileName)))
                {
                    HelpFile = HelpFileName;
                }
                // When no viewer is registered, the method returns silently instead of throwing
                // hNothingFound.
                if ((FViewerList.Count > 0))
                {
                    C = (FViewerList.Count - 1);
                    for (i = 0; i <= C; i++)
                    {
                        VL = (FViewerList[i] as bn);
                        Matches = VL.Viewer.UnderstandsKeyword(HelpKeyword);
                        if ((Matches > 0))
                        {
                            MatchingViewers.Add(VL);
                        }
                    }
                    if ((MatchingViewers.Count == 0))
                    {
                        // The keyword is passed as the format argument, so the message names the
                        // keyword that found no match.
                        throw EHelpSystemException.CreateFmt(EHelpSystemException.mn.apg, ResString("Elrevia.Vcl.RTLConsts:hNothingFound"), new object[] { HelpKeyword });
                    }
                    else
                    {
                        if ((MatchingViewers.Count == 1))
                        {
                            ((bn)MatchingViewers[0]).Viewer.ShowHelp(HelpKeyword);
                        }
                        else
                        {
                            ViewerNames = new TStringList();
                            try
                            {
                                C = (MatchingViewers.Count - 1);
                                for (i = 0; i <= C; i++)
                                {
                                    TempViewer = (MatchingViewers[i] as bn);
                                    // The returned string list is freed here after its rows are
                                    // copied. A viewer that returns null adds no rows.
                                    TStrings CurrentTopics = TempViewer.Viewer.GetHelpStrings(HelpKeyword);
                                    if (!(CurrentTopics == null))
                                    {
                                        try
                                        {
                                            J = (CurrentTopics.Count - 1);
                                            for (l = 0; l <= J; l++)
                                            {
                                                // Each topic string carries its entry as the row
                                                // object, so a chosen row leads back to its viewer.
                                                // For example, if viewer A offers {"x","y"} and
                                                // viewer B offers {"z"}, there are three rows, and
                                                // picking "z" shows "z" through B.
                                                ViewerNames.AddObject(CurrentTopics.get_Strings(l), TempViewer);
                                            }
                                        }
                                        finally
                                        {
                                            CurrentTopics.Free();
                                        }
                                    }
                                }
                                if (FHelpSelector != null)
                                {
                                    // Rows are sorted before the selector sees them. A negative
                                    // index from SelectKeyword shows nothing and raises no
                                    // exception.
                                    ViewerNames.Sort();
                                    int TempKeywordIndex = FHelpSelector.SelectKeyword(ViewerNames);
                                    if ((TempKeywordIndex >= 0))
                                    {
                                        TempObject = ViewerNames.get_Objects(TempKeywordIndex);
                                        TempKeyword = ViewerNames.get_Strings(TempKeywordIndex);
                                        ((bn)TempObject).Viewer.ShowHelp(TempKeyword);
                                    }
                                }
                                else
                                {
                                    // With no selector, the rows are unsorted, so row 0 is the
                                    // first topic of the first matching viewer that returned any
                                    // topics.
                                    TempObject = ViewerNames.get_Objects(0);
                                    TempKeyword = ViewerNames.get_Strings(0);
                                    ((bn)TempObject).Viewer.ShowHelp(TempKeyword);
                                }
                            }
                            finally
                            {
                                ViewerNames.Free();
                            }
                        }
                    }
                }
            }
            finally
            {
                MatchingViewers.Free();
            }
        }
        
        /// <summary>
        /// The interface implementations in this class each forward to the public method of the
        /// same name, so both interfaces behave the same.
        /// </summary>
        void IHelpSystem2.ShowHelp(string HelpKeyword, string HelpFileName)
        {
            this.ShowHelp(HelpKeyword, HelpFileName);
        }
        
        void IHelpSystem.ShowHelp(string HelpKeyword, string HelpFileName)
        {
            this.ShowHelp(HelpKeyword, HelpFileName);
        }
        
        /// <summary>
        /// Shows help for a numeric context ID, using only extended viewers. The first loop counts
        /// the viewers that understand the context and records the index of the last one in Good.
        /// For example, if viewers 0 and 2 of three match, Matches becomes 2 and LastGoodViewer
        /// becomes 2. One match displays through the recorded viewer; with several matches, an
        /// IHelpSelector2 picks one, and every other path falls back to the recorded viewer.
        /// </summary>
        public void ShowContextHelp([In] int ContextID, [In] string HelpFileName)
        {
            bo Good = default(bo);
            int i;
            int C;
            int Matches = 0;
            if (!(string.IsNullOrEmpty(HelpFileName)))
            {
                HelpFile = HelpFileName;
            }
            if ((FExtendedViewerList.Count == 0))
            {
                // An empty extended list gives the same hNoContextFound message, formatted with
                // the context ID, as the case where no viewer understands it.
                throw EHelpSystemException.CreateFmt(EHelpSystemException.mn.apg, ResString("Elrevia.Vcl.RTLConsts:hNoContextFound"), new object[] { ((System.Object)(ContextID)) });
            }
            else
            {
                C = (FExtendedViewerList.Count - 1);
                for (i = 0; i <= C; i++)
                {
                    ICustomHelpViewer ExtHelpViewer = (FExtendedViewerList[i] as bn).Viewer;
                    if (((IExtendedHelpViewer)(ExtHelpViewer)).UnderstandsContext(ContextID, HelpFileName))
                    {
                        Matches = (Matches + 1);
                        Good.LastGoodViewer = i;
                    }
                }
                if ((Matches == 0))
                {
                    throw EHelpSystemException.CreateFmt(EHelpSystemException.mn.apg, ResString("Elrevia.Vcl.RTLConsts:hNoContextFound"), new object[] { ((System.Object)(ContextID)) });
                }
                else
                {
                    if ((Matches == 1))
                    {
                        DisplayWithLastGoodViewer(ref Good, this, ContextID, HelpFileName);
                    }
                    else
                    {
                        if (!(FHelpSelector == null))
                        {
                            // SelectContext exists only on IHelpSelector2. A selector that
                            // implements only IHelpSelector leads to the last matching viewer
                            // instead of a choice.
                            IHelpSelector2 HelpSelector = (FHelpSelector as IHelpSelector2);
                            if (!(HelpSelector == null))
                            {
                                TStringList ViewerNames = new TStringList();
                                try
                                {
                                    int o;
                                    int X;
                                    ICustomHelpViewer Viewer;
                                    bn TempViewer;
                                    int SelectedIndex;
                                    TempViewer = default(bn);
                                    X = (FExtendedViewerList.Count - 1);
                                    // A second pass calls UnderstandsContext again on every
                                    // extended viewer, so each viewer is asked twice.
                                    for (o = 0; o <= X; o++)
                                    {
                                        TempViewer = (FExtendedViewerList[o] as bn);
                                        Viewer = TempViewer.Viewer;
                                        if (((IExtendedHelpViewer)(Viewer)).UnderstandsContext(ContextID, HelpFileName))
                                        {
                                            // Rows are labelled with viewer names and are not
                                            // sorted here, so SelectedIndex counts positions in
                                            // registration order among the matching viewers.
                                            ViewerNames.AddObject(TempViewer.Viewer.GetViewerName(), TempViewer);
                                        }
                                    }
                                    SelectedIndex = HelpSelector.SelectContext(ViewerNames);
                                    if ((SelectedIndex >= 0))
                                    {
                                        object ObjTemp = ViewerNames.get_Objects(SelectedIndex);
                                        ICustomHelpViewer HelpViewer = (ObjTemp as bn).Viewer;
                                        ((IExtendedHelpViewer)(HelpViewer)).DisplayHelpByContext(ContextID, HelpFileName);
                                    }
                                    else
                                    {
                                        // Unlike ShowHelp, a negative selection still displays the
                                        // help, using the last matching viewer from the first
                                        // loop.
                                        DisplayWithLastGoodViewer(ref Good, this, ContextID, HelpFileName);
                                    }
                                }
                                finally
                                {
                                    ViewerNames.Free();
                                }
                            }
                            else
                            {
                                DisplayWithLastGoodViewer(ref Good, this, ContextID, HelpFileName);
                            }
                        }
                        else
                        {
                            DisplayWithLastGoodViewer(ref Good, this, ContextID, HelpFileName);
                        }
                    }
                }
            }
        }
        
        void IHelpSystem2.ShowContextHelp(int ContextID, string HelpFileName)
        {
            this.ShowContextHelp(ContextID, HelpFileName);
        }
        
        void IHelpSystem.ShowContextHelp(int ContextID, string HelpFileName)
        {
            this.ShowContextHelp(ContextID, HelpFileName);
        }
        
        /// <summary>
        /// Lists the viewers whose CanShowTableOfContents returns true, labelled by viewer name,
        /// and lets SelectViewer choose one. A null choice, meaning no capable viewer or several
        /// viewers and no selector, raises hNoTableOfContents. HelpFile is not changed here.
        /// </summary>
        public void ShowTableOfContents()
        {
            int i;
            int C;
            bn VL;
            ICustomHelpViewer SelectedViewer;
            TStringList ViewerNames = new TStringList();
            try
            {
                C = (FViewerList.Count - 1);
                for (i = 0; i <= C; i++)
                {
                    VL = (FViewerList[i] as bn);
                    if (VL.Viewer.CanShowTableOfContents())
                    {
                        ViewerNames.AddObject(VL.Viewer.GetViewerName(), VL);
                    }
                }
                // SelectViewer returns the viewer interface itself rather than a row of
                // ViewerNames, so the result stays usable after the list is freed below.
                SelectedViewer = SelectViewer(ViewerNames);
            }
            finally
            {
                ViewerNames.Free();
            }
            if (!(SelectedViewer == null))
            {
                SelectedViewer.ShowTableOfContents();
            }
            else
            {
                throw new EHelpSystemException(ResString("Elrevia.Vcl.RTLConsts:hNoTableOfContents"));
            }
        }
        
        void IHelpSystem2.ShowTableOfContents()
        {
            this.ShowTableOfContents();
        }
        
        void IHelpSystem.ShowTableOfContents()
        {
            this.ShowTableOfContents();
        }
        
        /// <summary>
        /// Asks extended viewers in registration order and displays the topic with the first one
        /// that understands it. The loop stops at that viewer. An exception is raised only when
        /// there are no extended viewers; if none understands the topic, the method returns without
        /// showing anything.
        /// </summary>
        public void ShowTopicHelp([In] string Topic, [In] string HelpFileName)
        {
            int i;
            int C;
            ICustomHelpViewer ExtHelpViewer;
            if (!(string.IsNullOrEmpty(HelpFileName)))
            {
                HelpFile = HelpFileName;
            }
            if ((FExtendedViewerList.Count == 0))
            {
                throw new EHelpSystemException(ResString("Elrevia.Vcl.RTLConsts:hNoTopics"));
            }
            else
            {
                C = (FExtendedViewerList.Count - 1);
                for (i = 0; i <= C; i++)
                {
                    ExtHelpViewer = (FExtendedViewerList[i] as bn).Viewer;
                    if (((IExtendedHelpViewer)(ExtHelpViewer)).UnderstandsTopic(Topic))
                    {
                        ((IExtendedHelpViewer)(ExtHelpViewer)).DisplayTopic(Topic);
                        break;
                    }
                }
            }
        }
        
        void IHelpSystem2.ShowTopicHelp(string Topic, string HelpFileName)
        {
            this.ShowTopicHelp(Topic, HelpFileName);
        }
        
        void IHelpSystem.ShowTopicHelp(string Topic, string HelpFileName)
        {
            this.ShowTopicHelp(Topic, HelpFileName);
        }
        
        /// <summary>
        /// Replaces any earlier selector. Passing null returns every request to its no-selector
        /// fallback.
        /// </summary>
        public void AssignHelpSelector([In] IHelpSelector Selector)
        {
            FHelpSelector = Selector;
        }
        
        void IHelpSystem2.AssignHelpSelector(IHelpSelector Selector)
        {
            this.AssignHelpSelector(Selector);
        }
        
        void IHelpSystem.AssignHelpSelector(IHelpSelector Selector)
        {
            this.AssignHelpSelector(Selector);
        }
        
        /// <summary>
        /// Translates a WinHelp call. HELP_CONTEXT and HELP_CONTEXTPOPUP both show context help
        /// with Data as the context ID, HELP_QUIT soft-shuts every viewer, HELP_CONTENTS shows the
        /// table of contents, and any other command goes to CallSpecialWinHelp. The result is true
        /// whenever no exception escapes from the called method.
        /// </summary>
        public bool Hook(int Handle, [In] string HelpFile, ushort Command, int Data)
        {
            bool Result;
            if (!(string.IsNullOrEmpty(HelpFile)))
            {
                this.HelpFile = HelpFile;
            }
            switch (Command)
            {
                case HELP_CONTEXT:
                    {
                        ShowContextHelp(Data, HelpFile);
                        break;
                    }
                case HELP_CONTEXTPOPUP:
                    {
                        ShowContextHelp(Data, HelpFile);
                        break;
                    }
                case HELP_QUIT:
                    {
                        DoSoftShutDown();
                        break;
                    }
                case HELP_CONTENTS:
                    {
                        ShowTableOfContents();
                        break;
                    }
                default:
                    {
                        // The boolean from CallSpecialWinHelp is not used, so a command that no
                        // special viewer took still returns true.
                        CallSpecialWinHelp(Handle, HelpFile, Command, Data);
                        break;
                    }
            }
            Result = true;
            return Result;
        }
        
        bool IHelpSystem2.Hook(int Handle, string HelpFile, ushort Command, int Data)
        {
            return this.Hook(Handle, HelpFile, Command, Data);
        }
        
        bool IHelpSystem.Hook(int Handle, string HelpFile, ushort Command, int Data)
        {
            return this.Hook(Handle, HelpFile, Command, Data);
        }
        
        /// <summary>
        /// Returns true as soon as a viewer reports one or more matches for the keyword. Viewers
        /// are checked in registration order, and no help is shown. For each viewer that supports
        /// IHelpSystemFlags, the use-default-topic flag is turned off during the query. The finally
        /// block restores the earlier value, even when the loop breaks or the query throws.
        /// </summary>
        public bool UnderstandsKeyword([In] string HelpKeyword, [In] string HelpFileName)
        {
            bool Result;
            int i;
            int C;
            bool PreviousDefaultTopicValue;
            ICustomHelpViewer Viewer;
            IHelpSystemFlags SystemFlags = default(IHelpSystemFlags);
            Result = false;
            PreviousDefaultTopicValue = false;
            if (!(string.IsNullOrEmpty(HelpFileName)))
            {
                HelpFile = HelpFileName;
            }
            C = (FViewerList.Count - 1);
            for (i = 0; i <= C; i++)
            {
                Viewer = (FViewerList[i] as bn).Viewer;
                try
                {
                    object FlagsObject;
                    bool Supported = Units.SysUtils.Supports((object)Viewer, typeof(IHelpSystemFlags).TypeHandle, out FlagsObject);
                    SystemFlags = FlagsObject as IHelpSystemFlags;
                    if (Supported)
                    {
                        PreviousDefaultTopicValue = SystemFlags.GetUseDefaultTopic();
                        SystemFlags.SetUseDefaultTopic(false);
                    }
                    // A viewer that reports zero matches, or a negative count, leaves Result false
                    // and moves the loop on to the next viewer.
                    if ((Viewer.UnderstandsKeyword(HelpKeyword) > 0))
                    {
                        Result = true;
                        break;
                    }
                }
                finally
                {
                    if (!(SystemFlags == null))
                        SystemFlags.SetUseDefaultTopic(PreviousDefaultTopicValue);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Shows the index through a viewer chosen by SelectViewer. Candidates are all registered
        /// viewers that support IExtendedHelpViewer2, not just the extended list, and each is
        /// labelled by its viewer name. A null choice raises hNoIndex.
        /// </summary>
        public void ShowIndex([In] string Topic, [In] string HelpFileName)
        {
            int i;
            int C;
            bn VL;
            ICustomHelpViewer SelectedViewer = default(ICustomHelpViewer);
            if (!(string.IsNullOrEmpty(HelpFileName)))
            {
                HelpFile = HelpFileName;
            }
            TStringList ViewerNames = new TStringList();
            try
            {
                object DummyViewer;
                C = (FViewerList.Count - 1);
                for (i = 0; i <= C; i++)
                {
                    VL = (FViewerList[i] as bn);
                    ICustomHelpViewer DummyV = (((ICustomHelpViewer)(VL.FViewer)));
                    if (Units.SysUtils.Supports((object)DummyV, typeof(IExtendedHelpViewer2).TypeHandle, out DummyViewer))
                    {
                        ViewerNames.AddObject(VL.Viewer.GetViewerName(), VL);
                    }
                }
                // As in ShowTableOfContents, the chosen viewer is held as an interface, so it
                // outlives the freed list of names.
                SelectedViewer = SelectViewer(ViewerNames);
            }
            finally
            {
                ViewerNames.Free();
            }
            if (!(SelectedViewer == null))
            {
                ((IExtendedHelpViewer2)(SelectedViewer)).DisplayIndex(Topic);
            }
            else
            {
                throw new EHelpSystemException(ResString("Elrevia.Vcl.RTLConsts:hNoIndex"));
            }
        }
        
        /// <summary>
        /// Works like ShowIndex but calls DisplaySearch. A null choice raises hNoSearch.
        /// </summary>
        public void ShowSearch([In] string Topic, [In] string HelpFileName)
        {
            int i;
            int C;
            bn VL;
            ICustomHelpViewer SelectedViewer = default(ICustomHelpViewer);
            if (!(string.IsNullOrEmpty(HelpFileName)))
            {
                HelpFile = HelpFileName;
            }
            TStringList ViewerNames = new TStringList();
            try
            {
                object DummyViewer;
                C = (FViewerList.Count - 1);
                for (i = 0; i <= C; i++)
                {
                    VL = (FViewerList[i] as bn);
                    ICustomHelpViewer DummyV = (((ICustomHelpViewer)(VL.FViewer)));
                    if (Units.SysUtils.Supports((object)DummyV, typeof(IExtendedHelpViewer2).TypeHandle, out DummyViewer))
                    {
                        ViewerNames.AddObject(VL.Viewer.GetViewerName(), VL);
                    }
                }
                SelectedViewer = SelectViewer(ViewerNames);
            }
            finally
            {
                ViewerNames.Free();
            }
            if (!(SelectedViewer == null))
            {
                ((IExtendedHelpViewer2)(SelectedViewer)).DisplaySearch(Topic);
            }
            else
            {
                throw new EHelpSystemException(ResString("Elrevia.Vcl.RTLConsts:hNoSearch"));
            }
        }
        
        /// <summary>
        /// Shows a topic at an anchor, but it considers only the first entry of
        /// FExtendedViewerList. That viewer must support IExtendedHelpViewer2 and understand the
        /// topic; otherwise hNoTopics is raised, as it is when the extended list is empty.
        /// </summary>
        public void ShowTopicHelp([In] string Topic, [In] string Anchor, [In] string HelpFileName)
        {
            int C;
            object DummyViewer;
            if (!(string.IsNullOrEmpty(HelpFileName)))
            {
                HelpFile = HelpFileName;
            }
            if ((FExtendedViewerList.Count == 0))
            {
                throw new EHelpSystemException(ResString("Elrevia.Vcl.RTLConsts:hNoTopics"));
            }
            else
            {
                C = (FExtendedViewerList.Count - 1);
                if ((C >= 0))
                {
                    ICustomHelpViewer ExtHelpViewer2 = (FExtendedViewerList[0] as bn).Viewer;
                    bool Supported = Units.SysUtils.Supports((object)ExtHelpViewer2, typeof(IExtendedHelpViewer2).TypeHandle, out DummyViewer);
                    IExtendedHelpViewer2 TopicViewer = DummyViewer as IExtendedHelpViewer2;
                    // Supported is tested first, so TopicViewer is only used when the cast
                    // produced an interface.
                    if (Supported && TopicViewer.UnderstandsTopic(Topic))
                    {
                        TopicViewer.DisplayTopic(Topic, Anchor);
                    }
                    else
                    {
                        throw new EHelpSystemException(ResString("Elrevia.Vcl.RTLConsts:hNoTopics"));
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the filter of the first extended viewer, provided it supports
        /// IFilteredHelpViewer. Any other extended viewer is not consulted. An empty extended list,
        /// or a first viewer without that interface, raises hNoFilterViewer.
        /// </summary>
        public string GetFilter()
        {
            string Result;
            int C;
            object DummyViewer;
            ICustomHelpViewer FilteredViewer;
            IFilteredHelpViewer FilterViewer = default(IFilteredHelpViewer);
            Result = "";
            if ((FExtendedViewerList.Count == 0))
            {
                throw new EHelpSystemException(ResString("Elrevia.Vcl.RTLConsts:hNoFilterViewer"));
            }
            else
            {
                C = (FExtendedViewerList.Count - 1);
                if ((C >= 0))
                {
                    FilteredViewer = (FExtendedViewerList[0] as bn).Viewer;
                    bool Supported = Units.SysUtils.Supports((object)FilteredViewer, typeof(IFilteredHelpViewer).TypeHandle, out DummyViewer);
                    FilterViewer = DummyViewer as IFilteredHelpViewer;
                    if (Supported)
                    {
                        Result = FilterViewer.GetFilter();
                    }
                    else
                    {
                        throw new EHelpSystemException(ResString("Elrevia.Vcl.RTLConsts:hNoFilterViewer"));
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Mirrors GetFilter: only the first extended viewer receives the filter, and it must
        /// support IFilteredHelpViewer or hNoFilterViewer is raised.
        /// </summary>
        public void SetFilter([In] string Filter)
        {
            int C;
            object DummyViewer;
            ICustomHelpViewer FilteredViewer;
            IFilteredHelpViewer FilterViewer = default(IFilteredHelpViewer);
            if ((FExtendedViewerList.Count == 0))
            {
                throw new EHelpSystemException(ResString("Elrevia.Vcl.RTLConsts:hNoFilterViewer"));
            }
            else
            {
                C = (FExtendedViewerList.Count - 1);
                if ((C >= 0))
                {
                    FilteredViewer = (FExtendedViewerList[0] as bn).Viewer;
                    bool Supported = Units.SysUtils.Supports((object)FilteredViewer, typeof(IFilteredHelpViewer).TypeHandle, out DummyViewer);
                    FilterViewer = DummyViewer as IFilteredHelpViewer;
                    if (Supported)
                    {
                        FilterViewer.SetFilter(Filter);
                    }
                    else
                    {
                        throw new EHelpSystemException(ResString("Elrevia.Vcl.RTLConsts:hNoFilterViewer"));
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the value last stored through Handle. Hook's Handle argument is not stored here.
        /// </summary>
        public int GetHandle()
        {
            int Result;
            Result = Handle;
            return Result;
        }
        
        /// <summary>
        /// Returns the last non-empty help file name stored by any entry point, or the empty string
        /// set by the constructor.
        /// </summary>
        public string GetHelpFile()
        {
            string Result;
            Result = HelpFile;
            return Result;
        }
        
        /// <summary>
        /// Unregisters the viewer with the given ID. The extended list is scanned first and the
        /// entry only deleted there, while the entry has not yet been freed. The entry is then
        /// deleted from FViewerList and freed. Each scan stops at its first match, an unknown ID
        /// changes nothing, and the viewer itself is not sent ShutDown.
        /// </summary>
        public void Release([In] int ViewerID)
        {
            int i;
            for (i = (FExtendedViewerList.Count - 1); i >= 0; i--)
            {
                if ((((bn)FExtendedViewerList[i]).ViewerID == ViewerID))
                {
                    FExtendedViewerList.Delete(i);
                    break;
                }
            }
            for (i = (FViewerList.Count - 1); i >= 0; i--)
            {
                bn VL = (FViewerList[i] as bn);
                if ((VL.ViewerID == ViewerID))
                {
                    FViewerList.Delete(i);
                    VL.Free();
                    break;
                }
            }
        }
        
        /// <summary>
        /// Plain storage for a handle value. BrowsableAttribute(false) hides it from property
        /// browsers.
        /// </summary>
        [BrowsableAttribute(false)]
        public int Handle
        {
            get
            {
                int Result;
                Result = FHandle;
                return Result;
            }
            set
            {
                FHandle = value;
            }
        }
        
        /// <summary>
        /// Backing property for FHelpFile; every entry point that receives a non-empty file name
        /// writes it here.
        /// </summary>
        [BrowsableAttribute(false)]
        public string HelpFile
        {
            get
            {
                string Result;
                Result = FHelpFile;
                return Result;
            }
            set
            {
                FHelpFile = value;
            }
        }
        
        /// <summary>
        /// Defers to TObjectHelper.Free with this object.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            Elrevia.Delphi.ClassReference Result;
            Result = TObjectHelper.ClassType(this);
            return Result;
        }
        
        /// <summary>
        /// The class-level helpers below each cast the Self class reference to ClassReference and
        /// forward to the TObjectHelper method of the same name.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(TBaseHelpSystem.mo Self)
        {
            string Result;
            Result = TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
            return Result;
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TBaseHelpSystem.mo Self, [In] string Name)
        {
            bool Result;
            Result = TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
            return Result;
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TBaseHelpSystem.mo Self)
        {
            Elrevia.Delphi.ClassReference Result;
            Result = TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
            return Result;
        }
        
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(TBaseHelpSystem.mo Self)
        {
            System.Type Result;
            Result = TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
            return Result;
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TBaseHelpSystem.mo Self, Elrevia.Delphi.ClassReference AClass)
        {
            bool Result;
            Result = TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
            return Result;
        }
        
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TBaseHelpSystem.mo Self, [In] string AName)
        {
            System.Reflection.MemberInfo Result;
            Result = TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
            return Result;
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(TBaseHelpSystem.mo Self, System.Reflection.MemberInfo ACode)
        {
            string Result;
            Result = TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
            return Result;
        }
        
        /// <summary>
        /// FieldAddress and Dispatch are instance-level and forward this object to TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            object Result;
            Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the static constructor of Units.HelpIntfs before this class is first used, so that
        /// unit's static state is set up first.
        /// </summary>
        static TBaseHelpSystem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.HelpIntfs).TypeHandle);
        }

        /// <summary>
        /// Displays the context through the extended viewer at Good.LastGoodViewer, which is the
        /// highest-indexed viewer that understood the context in ShowContextHelp's first loop. Good
        /// is passed by reference but only read.
        /// </summary>
        private static void DisplayWithLastGoodViewer([In] ref bo Good, [In] TBaseHelpSystem Self, [In] int ContextId, [In] string HelpFileName)
        {
            ICustomHelpViewer SelectedViewer = (Self.FExtendedViewerList[Good.LastGoodViewer] as bn).Viewer;
            ((IExtendedHelpViewer)(SelectedViewer)).DisplayHelpByContext(ContextId, HelpFileName);
        }
    }
}
