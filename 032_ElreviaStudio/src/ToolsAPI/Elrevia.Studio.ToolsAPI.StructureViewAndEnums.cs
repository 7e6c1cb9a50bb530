/*
 * Declares the COM-visible contracts through which the structure view and its clients talk. A
 * context supplies root nodes, toolbar buttons, key handling and popup menus; nodes form a tree
 * walked by index and Parent; and the view reports changes and selection through events. The rest
 * are event delegates, value structs and enums shared with other tool services, many with fixed
 * GUIDs and explicit numbers so COM clients see stable identities and values. Dual interfaces can
 * be called through early binding or IDispatch.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.ToolsAPI
{
    /// <summary>
    /// The context owns what the view shows. The view reads RootNodeCount and GetRootStructureNode
    /// for the top level, and calls the Node* methods back as the user edits, focuses, selects or
    /// activates a node.
    /// </summary>
    [ComVisible(true), Guid("67FD6512-C50F-4C83-8C2F-4E60340668D1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOTAStructureContext
    {
        string ContextIdent
        {
            get;
        }

        string StructureType
        {
            get;
        }

        int ViewOptions
        {
            get;
        }

        int RootNodeCount
        {
            get;
        }

        /// <summary>
        /// The index ranges from 0 to RootNodeCount - 1.
        /// </summary>
        IOTAStructureNode GetRootStructureNode(int index);
        void NodeEdited(IOTAStructureNode node);
        void NodeFocused(IOTAStructureNode node);
        void NodeSelected(IOTAStructureNode node);
        void DefaultNodeAction(IOTAStructureNode node);
        bool SameContext(IOTAStructureContext aContext);
        /// <summary>
        /// Receives the node under the menu and the menu item to fill. IOTAStructureNodePopup
        /// declares the same call without a node.
        /// </summary>
        void InitPopupMenu(IOTAStructureNode node, IOTAStructureNodeMenuItem popupMenu);
        /// <summary>
        /// The index gives the position among the root nodes. It is paired with RemoveRootNode,
        /// which takes the node itself rather than an index.
        /// </summary>
        void AddRootNode(IOTAStructureNode ANode, int index);
        void RemoveRootNode(IOTAStructureNode ANode);
    }

    /// <summary>
    /// Actions and edit states are passed as plain ints, not as an enum.
    /// </summary>
    [Guid("EF0F0981-8E1B-468F-B063-4A5956EB4BDA"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOTAStructureContextEditActions
    {
        bool EditAction(int action);
        int GetEditState();
    }

    [Guid("17A71EDB-A2FE-4358-ABD2-362011A8D547"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IOTAStructureContextKeyHandler
    {
        /// <summary>
        /// keyCode is passed by ref so the handler can replace the key the tree receives.
        /// </summary>
        void KeyDown(IOTAStructureNode node, int keyState, ref short keyCode);
        /// <summary>
        /// keyChar is by ref so the handler can change the character before the tree handles it.
        /// </summary>
        void KeyPressed(IOTAStructureNode node, int keyState, ref char keyChar);
    }

    /// <summary>
    /// Each per-button getter and Invoke take the same index, so one index reads a button's
    /// caption, state and menu and also runs it. ButtonCount tells how many buttons there are.
    /// </summary>
    [Guid("55C848EB-2197-4B17-A9D0-696D3331B3CC"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IOTAStructureContextToolbar
    {
        int ButtonCount
        {
            get;
        }

        string GetButtonCaption(int index);
        bool GetButtonEnabled(int index);
        bool GetButtonEnableDropDown(int index);
        bool GetButtonHasDropDown(int index);
        string GetButtonHint(int index);
        int GetButtonImageIndex(int index);
        /// <summary>
        /// A button's drop-down uses the same menu item type as the popup menus.
        /// </summary>
        IOTAStructureNodeMenuItem GetButtonMenu(int index);
        bool GetButtonSeparator(int index);
        bool GetButtonVisible(int index);
        void Invoke(int index);
    }

    /// <summary>
    /// Nodes form a tree: Get_Child and ChildCount go down, and Parent goes up. Expanded, Focused,
    /// Selected and Data are the only members a caller can set.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("8A0802F5-C26C-4902-9D1F-8323F2F48F8C")]
    public interface IOTAStructureNode
    {
        /// <summary>
        /// This returns an int, unlike RemoveChildNode, which takes an index, so the result can be
        /// kept to refer to the node's position later.
        /// </summary>
        int AddChildNode(IOTAStructureNode node, int index);
        string Caption
        {
            get;
        }

        int ChildCount
        {
            get;
        }

        IOTAStructureNode Get_Child(int index);
        bool Expanded
        {
            get;
            set;
        }

        bool Focused
        {
            get;
            set;
        }

        string Hint
        {
            get;
        }

        int ImageIndex
        {
            get;
        }

        string Name
        {
            get;
        }

        IOTAStructureNode Parent
        {
            get;
        }

        bool Selected
        {
            get;
            set;
        }

        int StateIndex
        {
            get;
        }

        /// <summary>
        /// This is an integer slot for the caller's own use, read and written through the
        /// interface.
        /// </summary>
        int Data
        {
            get;
            set;
        }

        void RemoveChildNode(int index);
    }

    /// <summary>
    /// Menu items nest: Count and Get_Item walk the sub-items, InsertItem and DeleteItem change
    /// them by position, and Invoke runs the item. Every descriptive property here is read-only.
    /// </summary>
    [Guid("7BF39892-F3D3-48F7-B5F3-664FDD438581"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IOTAStructureNodeMenuItem
    {
        void DeleteItem(int Index);
        string Caption
        {
            get;
        }

        bool Checked
        {
            get;
        }

        int Count
        {
            get;
        }

        bool Enabled
        {
            get;
        }

        int GroupIndex
        {
            get;
        }

        int ImageIndex
        {
            get;
        }
        IOTAStructureNodeMenuItem Get_Item(int index);
        string Name
        {
            get;
        }

        bool RadioItem
        {
            get;
        }

        int ShortCut
        {
            get;
        }

        bool Visible
        {
            get;
        }
        void InsertItem(int index, IOTAStructureNodeMenuItem item);
        void Invoke();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("FAA6133B-F03F-4A93-9E86-C50EAD7348E6")]
    public interface IOTAStructureNodePopup
    {
        void InitPopupMenu(IOTAStructureNodeMenuItem popupMenu);
    }

    /// <summary>
    /// The mode is one of onpNone, onpIntegrated or onpExternal. PreserveNodeStates takes no node,
    /// while RestoreNodeState takes one node at a time.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("F6189580-87EE-4985-8866-7712D8DB4872")]
    public interface IOTAStructureNodeStatePreserver
    {
        OTANodePreservationMode NodePreservationMode
        {
            get;
        }

        void PreserveNodeStates();
        void RestoreNodeState(IOTAStructureNode node);
    }

    /// <summary>
    /// The view holds the current context, which SetStructureContext replaces. StructureChanged,
    /// ChildNodeUpdated and the selection and focus methods act on the nodes that context supplies.
    /// </summary>
    [ComVisible(true), Guid("9A4B002F-C7D6-4114-BC6D-704E5F323C48"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOTAStructureView
    {
        /// <summary>
        /// This is paired with EndUpdate, so changes made between the two calls can be applied as
        /// one update.
        /// </summary>
        void BeginUpdate();
        /// <summary>
        /// The update kind is ckNodeAdded, ckNodeRemoved or ckChanged, naming what happened to
        /// ChildNode under ParentNode.
        /// </summary>
        void ChildNodeUpdated(IOTAStructureNode ParentNode, IOTAStructureNode ChildNode, OTAChildUpdateKind AUpdateKind);
        void ClearSelection();

        void EndUpdate();

        void FocusNode(IOTAStructureNode Node);

        IOTAStructureNode GetFirstSelected();

        /// <summary>
        /// Iteration starts from GetFirstSelected and passes each returned node back in to get the
        /// next one.
        /// </summary>
        IOTAStructureNode GetNextSelected(IOTAStructureNode Node);

        int GetSelectedCount();

        IOTAStructureContext GetStructureContext();

        string GetStructureType();

        bool RequestEdit(IOTAStructureNode Node, bool ForceEdit);

        void SetStructureContext(IOTAStructureContext AContext);

        void StructureChanged(bool Deferred);

        void SelectNode(IOTAStructureNode Node);

        /// <summary>
        /// Each Add* method returns an int index; ImageIndex and StateIndex on nodes refer to
        /// indexes like these. The overloads that take a StateImage argument choose between the
        /// state images and the normal images.
        /// </summary>
        int AddBitmap(IntPtr BitMap);

        int AddBitmap(IntPtr BitMap, bool StateImage);

        int AddIcon(IntPtr Icon);

        int AddIcon(IntPtr Icon, bool StateImage);

        int AddImageList(IntPtr ImageList);

        int AddImageList(IntPtr ImageList, bool StateImage);

        bool ViewShowing();

        event ContextEventHandler StructureChangedEvent;

        /// <summary>
        /// NodeEdited, NodeFocused, NodeSelected and DefaultNodeAction share their names with the
        /// context's methods, but here they are events raised through NodeEventHandler.
        /// </summary>
        event NodeEventHandler NodeEdited;

        event NodeEventHandler NodeFocused;

        event NodeEventHandler NodeSelected;

        event NodeEventHandler DefaultNodeAction;

        event VisibleEventHandler VisibleChanged;
    }

    /// <summary>
    /// Interfaces without InterfaceType, such as this one, get the default COM interface type,
    /// which is dual.
    /// </summary>
    [ComVisible(true), Guid("D4FD47E3-3DA5-4FA3-A1F4-24EF81B72F4C")]
    public interface IOTASymbolHelp
    {
        string GetHelpSymbolType(int pos);
    }

    /// <summary>
    /// No Guid is given, so COM sees an identifier that the runtime generates for the type.
    /// </summary>
    [ComVisible(true)]
    public interface IOTATabOrderable
    {
        int GetTabCompCount();
        /// <summary>
        /// Order ranges from 0 to GetTabCompCount() - 1, and the information is returned through
        /// the out parameters.
        /// </summary>
        bool GetTabCompInfo(int Order, out string Name, out string ClassName, out object Comp);
        void SetTabCompOrder(object Comp, int Order);
    }

    [ComVisible(true), Guid("CA12BE5C-FC9B-403A-BFB5-786562026ABD")]
    public interface IOTATimerServices
    {
        /// <summary>
        /// Takes only a description and returns nothing, so it needs no timer ID.
        /// </summary>
        void MarkElapsedTime(string description);
        /// <summary>
        /// The returned ID is the value to pass to StopTimer.
        /// </summary>
        int StartTimer(string description, string category);
        void StopTimer(int timerID);
    }

    /// <summary>
    /// Declares .NET events rather than methods, so listeners attach handlers. ToolboxItemAdded has
    /// its own delegate, while removal and use share ToolboxItemEventHandler.
    /// </summary>
    [ComVisible(true), Guid("DBFBBC7E-4AC1-4fb1-88B6-34DF77F48B14")]
    public interface IOTAToolboxServiceEvents
    {
        event ToolboxItemAddedEventHandler ToolboxItemAdded;
        event ToolboxItemEventHandler ToolboxItemRemoved;
        event ToolboxItemEventHandler SelectedItemUsed;
        event EventHandler ToolboxServiceRefresh;
    }

    [ComVisible(true), Guid("779E0FCF-A177-48a5-A242-3AE5CDCA5C5A")]
    public interface IOTAVirtualFile
    {
        /// <summary>
        /// offset sets where the reader starts within the file.
        /// </summary>
        IOTAFileReader GetReader(int offset);
        IOTAFileWriter GetWriter();
        void Close();
    }

    /// <summary>
    /// Offers IOTAVirtualFile's reader and writer by file name, without opening an IOTAVirtualFile
    /// first. It has no Guid.
    /// </summary>
    [ComVisible(true)]
    public interface IOTAVirtualFileService
    {
        IOTAVirtualFile OpenFile(string filename);
        IOTAFileReader GetReader(string filename, int offset);
        IOTAFileWriter GetWriter(string filename);
    }

    /// <summary>
    /// Execute and Destroyed take no arguments and return nothing, so any state they need lives in
    /// the wizard object.
    /// </summary>
    [ComVisible(true), Guid("70E01074-3BD8-45af-818C-9CB4CAD319CA")]
    public interface IOTAWizard
    {
        string IDString
        {
            get;
        }

        string Name
        {
            get;
        }
        void Execute();
        void Destroyed();
    }

    [ComVisible(true), Guid("935F3EA1-EFD6-4901-8138-2415F6AD1C3D")]
    public interface IOTAWizardService
    {
        /// <summary>
        /// The returned int is the index that RemoveWizard expects.
        /// </summary>
        int AddWizard(IOTAWizard wizard);
        void RemoveWizard(int index);
    }

    public delegate void ItemEventHandler(object sender, ItemEventArgs args);

    /// <summary>
    /// This delegate carries a Guid and ComVisible, unlike most of the delegates here.
    /// </summary>
    [ComVisible(true), Guid("434DDF9A-1189-4cbe-8F22-2316F18D4CED")]
    public delegate void MessageGroupHandler(object sender, MessageGroupEventArgs args);

    public delegate void ModuleAddedRemovedEventHandler(object sender, ModuleAddedRemovedEventArgs args);

    public delegate void ModuleRenamedEventHandler(object sender, ModuleRenamedEventArgs args);

    /// <summary>
    /// Icon sizes are numbered 0 to 2 in the same order as OTAComponentImageSize, but the two enum
    /// types do not convert implicitly.
    /// </summary>
    public enum NTAPaintIconSize : int
    {
        pi16x16 = 0,
        pi24x24 = 1,
        pi32x32 = 2
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs args);

    /// <summary>
    /// The values run 0 to 20 with afNothing as 0, so a zeroed field means afNothing.
    /// </summary>
    [ComVisible(true), Guid("878F34C4-8CC9-4289-A3B7-8264A541DB74")]
    public enum OTAAffect
    {
        afNothing = 0,
        afTop = 1,
        afLeft = 2,
        afBottom = 3,
        afRight = 4,
        afHCenter = 5,
        afVCenter = 6,
        afHSpace = 7,
        afVSpace = 8,
        afHWinCenter = 9,
        afVWinCenter = 10,
        afHSpaceInc = 11,
        afHSpaceDec = 12,
        afHSpaceDel = 13,
        afVSpaceInc = 14,
        afVSpaceDec = 15,
        afVSpaceDel = 16,
        afAlignToGrid = 17,
        afSnapToGrid = 18,
        afSendToBack = 19,
        afBringToFront = 20
    }

    /// <summary>
    /// Not marked Flags, though asEnabled is 1 and asChecked is 2; both set together give 3, a
    /// value with no name.
    /// </summary>
    [Guid("340B647A-15CB-41A9-989D-B1CB23B56C28"), ComVisible(true)]
    public enum OTAAlignableState
    {
        asEnabled = 1,
        asChecked = 2
    }

    /// <summary>
    /// Implicit values 0 to 4, with btUnknown last at 4.
    /// </summary>
    [ComVisible(true), Guid("91F1E920-963E-4c6d-84BA-BF405C60F2A3")]
    public enum OTABlockType
    {
        btInclusive,
        btLine,
        btColumn,
        btNonInclusive,
        btUnknown
    }

    [ComVisible(true), Guid("8CED6AD3-40AF-49F2-896A-4E866EBB5E7B")]
    public enum OTAChildUpdateKind
    {
        ckNodeAdded,
        ckNodeRemoved,
        ckChanged
    }

    /// <summary>
    /// As flags, csCodelist | csParamList is 3, and csManual at 0x80 leaves the bits 0x04 to 0x40
    /// unnamed.
    /// </summary>
    [Flags, ComVisible(true), Guid("78F7D6B0-2B2E-43a8-8A1E-1AA8BED71188")]
    public enum OTACodeCompleteStyle
    {
        csCodelist = 0x00000001,
        csParamList = 0x00000002,
        csManual = 0x00000080
    }

    [ComVisible(true), Guid("AA8F5D3C-59E9-49ab-8752-99242D45F0C3")]
    public enum OTACompileMode
    {
        cmOTAMake,
        cmOTABuild,
        cmOTACheck,
        cmOTAMakeUnit
    }

    [Guid("295A207C-9F6B-4803-B98D-2E2E747E6A3D"), ComVisible(true)]
    public enum OTAComponentImageSize
    {
        cis16x16,
        cis24x24,
        cis32x32
    }

    [ComVisible(true), Guid("282693F3-8255-4EF2-9445-50F36CA0FE59")]
    public enum OTADragState
    {
        odsDragEnter,
        odsDragLeave,
        odsDragMove
    }

    /// <summary>
    /// odmNowhere is 0, the value of an unset field; the other three say where the drop falls
    /// relative to a node.
    /// </summary>
    [Guid("FF99D677-BDD5-4C77-A151-EA5C06007C69"), ComVisible(true)]
    public enum OTADropMode
    {
        odmNowhere,
        odmAbove,
        odmOnNode,
        odmBelow
    }

    /// <summary>
    /// The values follow declaration order, 0 to 9, so inserting a member would renumber every
    /// later one.
    /// </summary>
    [Guid("7D04FA83-055C-4903-B266-E12E884E9B45"), ComVisible(true)]
    public enum OTAFileNotification
    {
        ofnFileOpening,
        ofnFileOpened,
        ofnFileClosing,
        ofnDefaultDesktopLoad,
        ofnDefaultDesktopSave,
        ofnProjectDesktopLoad,
        ofnProjectDesktopSave,
        ofnPackageInstalled,
        ofnPackageUninstalled,
        ofnActiveProjectChanged
    }

    /// <summary>
    /// Each member is a single bit: for example, lfCurrentEIP | lfBreakpointEnabled is 0x03, and a
    /// line can carry any mix of the eight.
    /// </summary>
    [Flags, ComVisible(true), Guid("A25A7AE9-F887-4d53-9178-5A213F87E73C")]
    public enum OTALineFlags
    {
        lfCurrentEIP = 0x00000001,
        lfBreakpointEnabled = 0x00000002,
        lfBreakpointDisabled = 0x00000004,
        lfBreakpointInvalid = 0x00000008,
        lfErrorLine = 0x00000010,
        lfBreakpointVerified = 0x00000020,
        lfBackgroundBkpt = 0x00000040,
        lfBackgroupEIP = 0x00000080
    }

    [ComVisible(true), Guid("E674740E-C27D-42f3-8570-33BE8F2CEEE2")]
    public enum OTAMenuItemLocation
    {
        otamlBefore = 0,
        otamlAfter = 1,
        otamlChild = 2
    }

    /// <summary>
    /// Backed by a byte. otamkInfo, at 4, has no short alias.
    /// </summary>
    [Guid("F2F1231F-B225-40e4-8365-0688CF189C17"), ComVisible(true)]
    public enum OTAMessageKind : byte
    {
        otamkHint,
        otamkWarn,
        otamkError,
        otamkFatal,
        otamkInfo,
        /// <summary>
        /// The aliases share values with the otamk names, so Enum.ToString on such a value may
        /// return either name.
        /// </summary>
        Hint = otamkHint, Warning = otamkWarn, Error = otamkError, Fatal = otamkFatal
    }

    [ComVisible(true), Guid("80EF0B90-6382-4ffd-A2DD-814AF59E31EE"), Flags]
    public enum OTAMoveCursorMasks : int
    {
        /// <summary>
        /// Skip classes are numbered 0 to 5, not single bits, so two classes OR-ed together turn
        /// into a third. For example, mmSkipNonWord | mmSkipWhite is 1 | 2 = 3, which equals
        /// mmSkipNonWhite.
        /// </summary>
        mmSkipWord = 0,
        mmSkipNonWord = 1,
        mmSkipWhite = 2,
        mmSkipNonWhite = 3,
        mmSkipSpecial = 4,
        mmSkipNonSpecial = 5,
        /// <summary>
        /// This is equal to mmSkipWord (0), so leftward movement is the default whenever
        /// mmSkipRight is not set.
        /// </summary>
        mmSkipLeft = 0,
        /// <summary>
        /// The direction and stream bits sit at 16 and 32, above the skip classes, which fit in the
        /// low three bits. For example, mmSkipWhite | mmSkipRight | mmSkipStream is 2 + 16 + 32 =
        /// 50, and 50 &amp; 7 gives back 2.
        /// </summary>
        mmSkipRight = 16,
        mmSkipStream = 32
    }

    [ComVisible(true), Guid("7A7F0E38-07C4-4A09-9A5F-F2E55700A727")]
    public enum OTANodePreservationMode
    {
        onpNone,
        onpIntegrated,
        onpExternal
    }

    [ComVisible(true), Guid("7B0CE205-9CF5-48bf-8B99-AA79B56885C2")]
    public enum OTAOperation
    {
        opInsert,
        opRemove
    }

    /// <summary>
    /// Plain value structs of System.Drawing colors, so copying one copies all three colors.
    /// </summary>
    [Guid("C2EB0F47-C17D-4613-A619-57163218F228"), ComVisible(true)]
    public struct OTAPaletteButtonColors
    {
        public Color RegularColor;
        public Color SelectedColor;
        public Color HotColor;
    }

    [Guid("A4BEAB4A-3362-4478-90E0-AD534607EB59"), ComVisible(true)]
    public struct OTAPaletteColorItem
    {
        public Color StartColor;
        public Color EndColor;
        public Color TextColor;
    }

    [Flags, ComVisible(true), Guid("EFDD00F0-A9B0-45fc-B06C-6ADC187022DF")]
    public enum OTARipFlags
    {
        /// <summary>
        /// The direction and inversion bits lie at 0x100 and 0x1000, clear of the character-class
        /// bits 0x1 to 0x8; rfIncludeAlphaChars | rfBackward is 0x103.
        /// </summary>
        rfBackward = 0x00000100,
        rfInvertLegalChars = 0x00001000,
        rfIncludeUpperAlphaChars = 0x00000001,
        rfIncludeLowerAlphaChars = 0x00000002,
        /// <summary>
        /// This is the union of the two cases, 1 | 2 = 3, so testing for it with HasFlag needs both
        /// bits set.
        /// </summary>
        rfIncludeAlphaChars = 0x00000003,
        rfIncludeNumericChars = 0x00000004,
        rfIncludeSpecialChars = 0x00000008
    }

    /// <summary>
    /// sdForward is 0, the value of an unset field.
    /// </summary>
    [Guid("D583EF6C-A6FA-4aff-B01E-98512A6854FB"), ComVisible(true)]
    public enum OTASearchDirection
    {
        sdForward,
        sdBackward
    }

    /// <summary>
    /// A pair of ints with no methods; a default instance is 0, 0.
    /// </summary>
    [Guid("19C71F83-9C5B-42b2-84D0-B76C8A667752"), ComVisible(true)]
    public struct OTASize
    {
        public int X;
        public int Y;
    }

    /// <summary>
    /// Sizing actions numbered 0 to 10, with asNothing as 0. The enum is not Flags, so each value
    /// names one action.
    /// </summary>
    [Guid("C944EBF4-78D9-47FD-9977-2184390A507B"), ComVisible(true)]
    public enum OTASizeAffect
    {
        asNothing = 0,
        asHGrow = 1,
        asHShrink = 2,
        asHAbsolute = 3,
        asVGrow = 4,
        asVShrink = 5,
        asVAbsolute = 6,
        asWidths = 7,
        asHeights = 8,
        asWidthHeight = 9,
        asSizeToGrid = 10
    }

    [ComVisible(true), Guid("7EBEE111-C01F-42cc-8B48-2F758E028D52")]
    public enum OTASyntaxAttributes
    {
        atWhiteSpace,
        atComment,
        atReservedWord,
        atIdentifier,
        atSymbol,
        atString,
        atNumber,
        atFloat,
        atOctal,
        atHex,
        atCharacter,
        atPreproc,
        atIllegal,
        atAssembler,
        SyntaxOff,
        MarkedBlock,
        SearchMatch,
        /// <summary>
        /// An explicit value is needed here; leaving it implicit would still give 17, but members
        /// added above it would shift every later value.
        /// </summary>
        atHotLink = 17,
        /// <summary>
        /// The numbering jumps from 17 to 20, leaving 18 and 19 without a name, then runs on to 23.
        /// </summary>
        atTags = 20,
        atAttrNames = 21,
        atAttrValues = 22,
        atScripts = 23,
        /// <summary>
        /// RightMargin stands alone at 37, after a gap from 24 to 36.
        /// </summary>
        RightMargin = 37
    }

    /// <summary>
    /// Type kinds are numbered 0 to 17 in declaration order, with tkUnknown first.
    /// </summary>
    [Guid("CEC3B1DD-76A6-4d00-AD95-8C26F3B19963"), ComVisible(true)]
    public enum OTATypeKind
    {
        tkUnknown,
        tkInteger,
        tkChar,
        tkEnumeration,
        tkFloat,
        tkString,
        tkSet,
        tkClass,
        tkMethod,
        tkWChar,
        tkLString,
        tkWString,
        tkVariant,
        tkArray,
        tkRecord,
        tkInterface,
        tkInt64,
        tkDynArray,
        /// <summary>
        /// An alias of tkMethod, so both equal 8.
        /// </summary>
        otaAtMethod = tkMethod
    }

    /// <summary>
    /// Has the same three states as OTADragState, but is a separate type with no COM attributes.
    /// </summary>
    public enum PalDragState
    {
        pdsDragEnter,
        pdsDragLeave,
        pdsDragMove
    }

    public delegate void RenameNotificationEventHandler(object sender, RenameNotificationEventArgs args);

    public delegate void SelectedEventHandler(object sender, SelectedEventArgs args);

    /// <summary>
    /// Unlike the other delegates here, it returns bool, so a handler can give the caller an
    /// answer.
    /// </summary>
    public delegate bool TOTAGetChildCallback(object sender, gccEventArgs args);

    [Guid("B00E648A-FB77-4C69-964A-E36DE79C21DC"), ComVisible(true)]
    public enum TOTAHistoryStyle
    {
        hsBuffer,
        hsFile,
        hsLocalFile,
        hsRemoteRevision,
        hsActiveRevision
    }

    /// <summary>
    /// Backed by int and numbered 0 to 4 in declaration order.
    /// </summary>
    public enum TOTAResHeaderValue : int
    {
        hvFlags,
        hvLanguage,
        hvDataVersion,
        hvVersion,
        hvCharacteristics
    }

    /// <summary>
    /// These two delegates carry Guid and ComVisible, as does the toolbox events interface that
    /// uses them.
    /// </summary>
    [Guid("C7F5CE5D-716B-47e7-8B6C-2877298E7E92"), ComVisible(true)]
    public delegate void ToolboxItemAddedEventHandler(object o, ToolboxItemAddedEventArgs args);

    [Guid("9E326AF6-0DD0-472f-B9F2-E9BCF77BA0D1"), ComVisible(true)]
    public delegate void ToolboxItemEventHandler(object o, ToolboxItemEventArgs args);

    public delegate void ViewActivatedEventHandler(object sender, ViewActivatedEventArgs args);

    public delegate void ViewNotificationEventHandler(object sender, ViewNotificationEventArgs args);

    public delegate void VisibleEventHandler(object sender, VisibleEventArgs args);
}
