namespace Elrevia.Studio.ToolsAPI
{

    using Elrevia.Globalization;
    using System;
    using System.CodeDom;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// The Guid is this interface's COM identity, so changing it cuts off every COM client built
    /// against it. COM callers also bind by the position of each member in declaration order, so
    /// members must not be reordered, inserted or removed once clients exist.
    /// </summary>
    [ComVisible(true), Guid("D724AD3A-A9A3-47cb-A160-B29BB427B34F")]
    public interface IOTABufferOptions
    {
        /// <summary>
        /// Each bool property surfaces to COM as a get/set method pair, and each pair takes its
        /// slots in declaration order like any other member.
        /// </summary>
        bool AutoIndent { get; set; }
        bool BackspaceUnindents { get; set; }
        bool CreateBackupFile { get; set; }
        bool CursorThroughTabs { get; set; }
        bool InsertMode { get; set; }
        bool GroupUndo { get; set; }
        bool KeepTrailingBlanks { get; set; }
        int LeftGutterWidth { get; set; }
        int RightMargin { get; set; }
        bool OverwriteBlocks { get; set; }
        bool PersistentBlocks { get; set; }
        bool PreserveLineEnds { get; set; }
        bool SmartTab { get; set; }
        bool SyntaxHighlight { get; set; }
        /// <summary>
        /// TabStops is exchanged as a single string rather than a list, so any structure inside it
        /// is up to the two sides to agree on.
        /// </summary>
        string TabStops { get; set; }
        bool UndoAfterSave { get; set; }
        int UndoLimit { get; set; }
        bool UseTabCharacter { get; set; }
        bool ShowSpace { get; set; }
        bool ShowTab { get; set; }
    }

    /// <summary>
    /// The Guid fixes COM identity, and the member order fixes COM slot order; both must stay
    /// stable for existing clients.
    /// </summary>
    [ComVisible(true), Guid("6C5B5235-01D0-48FD-B410-EF50F064687F")]
    public interface IOTABuildConfiguration
    {
        string Name { get; set; }
        string Key { get; }
        IOTABuildConfiguration Parent { get; }
        int Count { get; }
        /// <summary>
        /// Count and GetChild, like PropertyCount and GetPropertyName, expose children and property
        /// names by integer index, because COM interfaces here pass no managed collections.
        /// </summary>
        IOTABuildConfiguration GetChild(int Index);
        int PropertyCount { get; }
        string GetPropertyName(int Index);
        bool IsEmpty { get; }
        bool IsModified { get; }
        void Remove(string PropName);
        void Clear();
        bool PropertyExists(string PropName);
        string GetValue(string PropName);
        /// <summary>
        /// This overload differs from the one above only by IncludeInheritedValues. Because
        /// configurations form a chain through Parent, this flag decides whether a value missing
        /// here may come from an ancestor.
        /// </summary>
        string GetValue(string PropName, bool IncludeInheritedValues);
        void SetValue(string PropName, string Value);
        bool GetBoolean(string PropName);
        /// <summary>
        /// The typed getters and setters mirror the string ones, so a property can be read as
        /// string, bool or int through the same name.
        /// </summary>
        bool GetBoolean(string PropName, bool IncludeInheritedValues);
        void SetBoolean(string PropName, bool Value);
        int GetInteger(string PropName);
        int GetInteger(string PropName, bool IncludeInheritedValues);
        void SetInteger(string PropName, int Value);
        string InheritedValue(string PropName);
        /// <summary>
        /// GetMerged and SetMerged take a property name like the value accessors, but carry only a
        /// bool flag per property.
        /// </summary>
        bool GetMerged(string PropName);
        void SetMerged(string PropName, bool Value);
    }

    /// <summary>
    /// Declared dual explicitly, so both vtable binding and IDispatch late binding reach these
    /// members. Renaming a member changes the name late-bound callers look up.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("929C8812-4DB1-4338-B3B8-C1BE7969E2BF")]
    public interface IOTACodeBrowsePreview
    {
        /// <summary>
        /// Results return through out parameters so the method can report success as a bool and
        /// still hand back file name, offset and length in one COM call.
        /// </summary>
        bool GetCodePreviewInfo(int sourceLine, int sourceCol, out string filename, out int offset, out int length);
    }

    [ComVisible(true), Guid("487E1E2B-8CF5-4bd4-929A-4D82E862FAB0")]
    public interface IOTACodeDomFile
    {
        CodeObject GetDom();
        void WriteDom(CodeCompileUnit codeDom, IOTACodeDomGeneratorOptions generatorOptions);
    }

    [ComVisible(true), Guid("93B43D3C-D524-440D-9569-4C4D79D26C9E")]
    public interface IOTACodeDomGeneratorOptions
    {
        bool BlankLinesBetweenMembers { get; }
        string BracingStyle { get; }
        bool ElseOnClosing { get; }
        string IndentString { get; }
        bool CaseSensitive { get; }
    }

    [ComVisible(true), Guid("35501657-34C3-47a5-BE03-3E8AF77FD860")]
    public interface IOTACodeDomProvider
    {
        IOTACodeDomFile CodeDomFile { get; }
    }

    /// <summary>
    /// Extends IOTAPaletteDragAcceptor, so inherited members come first in the COM layout and keep
    /// their slots ahead of EditorControl.
    /// </summary>
    [ComVisible(true), Guid("3BF605F3-4634-4CA7-9C72-8AC9AF350B05")]
    public interface IOTACodeEditorDragAcceptor : IOTAPaletteDragAcceptor
    {
        /// <summary>
        /// The editor control is passed as a raw IntPtr handle, with no managed wrapper, across the
        /// COM boundary.
        /// </summary>
        IntPtr EditorControl { get; }
    }

    [ComVisible(true), Guid("7F55A081-3BFF-413B-88BF-7E4165F9D136")]
    public interface IOTAComponent
    {
        string GetComponentType();
        TOTAHandle GetComponentHandle();
        IOTAComponent GetParent();
        bool IsTControl();
        int GetPropCount();
        string GetPropName(int Index);
        OTATypeKind GetPropType(int Index);
        OTATypeKind GetPropTypeByName(string Name);
        /// <summary>
        /// Property values cross as object through out parameters, and the bool result reports
        /// whether the read worked, so a failed read need not throw across COM.
        /// </summary>
        bool GetPropValue(int Index, out object Value);
        bool GetPropValueByName(string Name, out object Value);
        /// <summary>
        /// SetProp and SetPropByName report success as bool for the same reason, and each has an
        /// index form and a name form.
        /// </summary>
        bool SetProp(int Index, object Value);
        bool SetPropByName(string Name, object Value);
        /// <summary>Call back for each child component. Callback method must have the following signature: void ChildCallback(int Param, IOTAComponent component, ref bool result)</summary>
        bool GetChildren(object Param, TOTAGetChildCallback CallBack);
        /// <summary>Call back for each child component. Callback method must implement IOTAGetChildCallback</summary>
        bool GetChildren(object Param, IOTAGetChildCallback CallBack);
        int GetControlCount();
        IOTAComponent GetControl(int Index);
        int GetComponentCount();
        IOTAComponent GetComponent(int Index);
        bool Select(bool AddToSelection);
        bool Focus(bool AddToSelection);
        bool Delete();
    }

    [ComVisible(true), Guid("B36018B6-AA77-4bb7-82AC-7B2D2C3B04E4")]
    public interface IOTAComponentInstallService
    {
        /// <summary>
        /// Items are added one at a time with a category, but can be removed singly or as an array.
        /// The array overload of Remove sits first, so the COM slot order must keep it there.
        /// </summary>
        void Add(ToolboxItem item, string category);
        void Remove(ToolboxItem[] items);
        void Remove(ToolboxItem item);
        IOTAInstalledToolboxItem ItemFromToolboxItem(ToolboxItem item);
        void Clear();
        ToolboxItem[] InstalledItems { get; }
        IOTAInstalledToolboxItem[] InstalledComponents { get; }
        DialogResult ShowInstallComponentsForm();
        void SaveState();
        void LoadState();
        void ResetTypesToDefault();

        /// <summary>
        /// BeginUpdate and EndUpdate are exposed as events, and OnBeginUpdate and OnEndUpdate are
        /// public members, so any holder of the interface can raise them. Callers that raise one
        /// should raise the other to keep them paired.
        /// </summary>
        event EventHandler BeginUpdate;
        event EventHandler EndUpdate;
        void OnBeginUpdate();
        void OnEndUpdate();
    }

    [ComVisible(true), Guid("1F82ECAB-F49E-48D4-BD9E-97A01B14206B")]
    public interface IOTAComponentList
    {
        string ComponentList { get; }
        string GetPackageFromComponent(string ComponentName);
        string GetUnitFromComponent(string ComponentName);
        /// <summary>
        /// UseNameSpace changes how UnitName is resolved to a package. It is the only one of these
        /// lookups that takes a flag.
        /// </summary>
        string GetPackageFromUnitName(string UnitName, bool UseNameSpace);
        void AddReferencesToProject(IOTAProject Project, string ComponentName);
    }

    [ComVisible(true), Guid("7B7807E5-9C1A-4140-86DB-BF47B3B52FE3")]
    public interface IOTAComponentPaletteItem : IOTABasePaletteItem
    {
        string PackageName { get; set; }
        string ClassName { get; set; }
        string UnitName { get; set; }
    }

    [ComVisible(true), Guid("C92C0E94-A709-4708-8673-D26C35D0C749")]
    public interface IOTACreateOrderable
    {
        int GetCompCount();
        string GetCompName(int Index);
        string GetCompType(int Index);
        /// <summary>
        /// Components cross as plain object here. SetNVComp pairs one of them with an integer
        /// Order.
        /// </summary>
        object GetNVComp(int Index);
        void SetNVComp(object Comp, int Order);
    }

    [ComVisible(true), Guid("C9812ADF-42F5-434b-9999-86C366C6536E")]
    public interface IOTACreator
    {
        string CreatorType { get; }
        bool Existing { get; }
        string FileSystem { get; }
        IOTAModule Owner { get; }
        bool Unnamed { get; }
    }

    [ComVisible(true), Guid("1DA51503-24DB-4db5-A151-B57E2569D8AA")]
    public interface IOTACultureInfo
    {
        string[] GetCultureCodes();
    }

    [ComVisible(true), Guid("E5133BA9-9859-49ce-A295-D337E7BC3C48")]
    public interface IOTACustomMessage
    {
        void ShowHelp();
        string FileName { get; }
        int LineNumber { get; }
        int ColumnNumber { get; }
        string LineText { get; }
        int ChildCount { get; }
        IOTACustomMessage GetChild(int index);
    }

    /// <summary>
    /// Line numbers here are one-based while columns are zero-based, as the summaries below state.
    /// Passing a column as one-based shifts the cursor one place right.
    /// </summary>
    [ComVisible(true), Guid("DD4C2119-66FA-4166-A62A-22E3C9236291")]
    public interface IOTADotNetModule
    {
        /// <summary>
        /// Bring up code editor. 
        /// </summary>
        /// <returns>false = error</returns>
        bool ShowCode();
        /// <summary>
        /// Bring up code editor and position to lineNumber. 
        /// Line numbering is one-based.
        /// </summary>
        /// <returns>false = error</returns>
        bool ShowCode(int lineNumber);
        /// <summary>
        /// Bring up code editor and position to lineNumber/colNumber. 
        /// Line numbering is one-based. Column numbering is zero-based.
        /// </summary>
        /// <returns>false = error</returns>
        bool ShowCode(int lineNumber, int colNumber);
        /// <summary>
        /// Bring up code editor and position to lineNumber/colNumber.
        /// Line numbering is one-based. Column numbering is zero-based.
        /// </summary>
        /// <param name="topLineNumber">set TOP line to this</param>
        /// <param name="lineNumber">set CURSOR to this line</param>
        /// <param name="colNumber">set CURSOR to this column</param>
        /// <returns>false = error</returns>
        bool ShowCode(int topLineNumber, int lineNumber, int colNumber);
        /// <summary>
        /// Bring up code editor and position to specified file offset
        /// </summary>
        /// <returns>false = error</returns>
        bool ShowCodeOffset(int offset);
        /// <summary>
        /// Bring up form designer.
        /// </summary>
        /// <returns>false = error</returns>
        bool ShowDesigner();
        /// <summary>
        /// Provides code generator options, specifying formatting behaviors.
        /// </summary>
        IOTACodeDomGeneratorOptions CodeGeneratorOptions { get; }
        /// <summary>
        /// Convenience method for the root component class name.  
        /// Everywhere we needed this <em><c>Project.CodeDomFile.GetDom().RootType.Name</c></em> was being used.
        /// </summary>
        string RootComponentClassName { get; set; }
        /// <summary>
        /// Answers with whether this module has a designable area.  Previously this was only
        /// determined by whether the root component is null.
        /// </summary>
        bool HasDesignableType { get; }
        /// <summary>
        /// Indicates whether we are currently presenting the designer with the working copy
        /// of the module.  This value would be true if the designer were created but the
        /// "ReadOnly" value was false.
        /// </summary>
        bool DesignerActive { get; }
        /// <summary>
        /// If we are presenting the designer with the Working Copy, this method will
        /// refresh the designer with the file contents.
        /// </summary>
        void FlushDesigner();
        /// <summary>
        /// If the designer is active, this method will refresh it with the specified DOM
        /// or with the current module's ICodeDOMFile if passed null.
        /// 
        /// This method tests the Flushing property and exits if it is false.
        /// </summary>
        void ReloadDesigner(bool synchronous);
        /// <summary>
        /// During design, calls to Site.GetService(typeof(IDesignerHost)) will return
        /// this object.
        /// </summary>
        IDesignerHost DesignerHost { get; }
        /// <summary>
        /// Returns the filename of the main source file associated with this module.
        /// </summary>
        string MainSourceFileName { get; }
    }

    [ComVisible(true), Guid("5EB65058-01B0-46E2-858F-065C5C5F4A29")]
    public interface IOTADotNetObjectInspectorService
    {
        /// <summary>
        /// Selection is set and read as object arrays, so any component type can be passed without
        /// a shared interface.
        /// </summary>
        void SelectObjects(object[] objects);
        object[] SelectedObjects { get; }
    }

    [ComVisible(true), Guid("7E063121-7FCB-406D-AF70-E07D618D88C8")]
    public interface IOTADotNetProject
    {
        IOTAReferences References { get; }
        IOTAProjectLicenseProvider LicenseProvider { get;}
        IOTAProjectConfigurationProvider ConfigurationProvider { get; }
    }

    /// <summary>
    /// An OTA representation of a StructureNode in a drag drop operation.  This allows
    /// IOTAStructureNode.DragAllowed() to determine if the node will allow a drag operation
    /// to occur, such as moving nodes to a new collection or position.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("03DC0E9A-DED1-4E2A-BECE-328CB27D19B9")]
    public interface IOTADragStructureContext
    {
        /// <summary>
        /// Inquires whether the specified node will allow a drag drop operation to start.  The
        /// node is called.
        /// </summary>
        bool DragAllowed(IOTAStructureNode Node);
        /// <summary>
        /// OTA callback that completes the drag-drop on a node accepting the drop.
        /// </summary>
        void DragDrop(IOTAStructureNode node, Object dataObject, string formatArray, int X, int Y, int keyState, OTADropMode mode, ref int effect);
        /// <summary>
        /// OTA callback which inquires about whether the node will accept the drag-drop.
        /// </summary>
        bool DragOver(IOTAStructureNode Node, Object DataObject, OTADragState state, int X, int Y, int keyState, OTADropMode mode, ref int effect);
        /// <summary>
        /// This method returns an OTADataObj wrapping the .NET data object, to allow
        /// Delphi messages to be sent to the IDE during drag-drop operations in .NET.
        /// </summary>
        Object GetDataObject();
    }

    /// <summary>
    /// Implemented on a structure node, this interface allows the node to participate in drag drop
    /// operations
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("679BCA19-150F-4CC5-9023-CE24F5580F5B")]
    public interface IOTADragStructureNode
    {
        /// <summary>
        /// Indicates whether the node wants to do a drag drop operation with the node.  If false,
        /// the user's attempt to drag-and-drop is not allowed to happen.
        /// </summary>
        bool DragAllowed();
        /// <summary>
        /// If this node was dragged, the OTA will handle the Drop target by calling this method.
        /// Overidden methods should call the base method so that the Node may call its Children's
        /// DragDrop methods.  Children are called back first, to allow them the ability to filter the
        /// dropping of things from their siblings.
        /// </summary>
        void DragDrop(Object dataObject, string formatArray, int X, int Y, int keyState, OTADropMode mode, ref int effect);
        /// <summary>
        /// If this Node is a target of a drag drop operation, the OTA will call this method to determine
        /// if the node is willing to accept a drop at the current mouse location.  Overidden methods should
        /// call the base method so that its children may be asked if they will accept the drop first.
        /// </summary>
        bool DragOver(Object dataObject, OTADragState state, int X, int Y, int keyState, OTADropMode mode, ref int effect);
    }

    [ComVisible(true), Guid("27484E12-3BEB-4690-8258-E90EA1DC7436")]
    public interface IOTAEditActions
    {
        void AddWatch();
        void AddWatchAtCursor();
        void BrowseSymbolAtCursor();
        void ClassComplete();
        /// <summary>
        /// MarshalAs U1 sends this Byte as one unsigned byte. Changing the type or attribute
        /// changes the native signature that COM callers expect.
        /// </summary>
        void ClassNavigate([MarshalAs(UnmanagedType.U1)] Byte reserved);
        void ClosePage();
        void CodeTemplate();
        /// <summary>
        /// The enum here has no MarshalAs, unlike the direction and mask parameters in
        /// IOTAEditPosition, so it uses the default enum marshaling.
        /// </summary>
        void CodeCompletion(OTACodeCompleteStyle style);
        void EvaluateModify();
        void HelpKeyword();
        void IncrementalSearch();
        void InsertCompilerOptions();
        void InsertNewGUID();
        void InspectAtCursor();
        void CompileProject();
        void NextError();
        void NextPage();
        void OpenFile();
        void OpenFileAtCursor();
        void PriorError();
        void PriorPage();
        void ProgramReset();
        void RunProgram();
        void RunToCursor();
        void SaveAll();
        void Save();
        void SaveAs();
        void StepOver();
        void SwapSourceFormView();
        void SwapCPPHeader();
        void ToggleFormUnit();
        void TraceInto();
        void TraceToSource();
        void ViewExplorer();
        void ViewForms();
        void ViewObjectInspector();
        void ViewUnits();
        void WindowList();
        void ZoomWindow();
        void NextBufferView();
        void PreviousBufferView();
    }

    [ComVisible(true), Guid("F668E20A-7DCF-4d9d-82B1-EB5A6D32FD18")]
    public interface IOTAEditBlock
    {
        void BeginBlock();
        void Copy(bool append);
        void Cut(bool append);
        bool Delete();
        void EndBlock();
        bool Extend(int newRow, int newCol);
        bool ExtendPageUp();
        bool ExtendPageDown();
        bool ExtendReal(int newRow, int newCol);
        bool ExtendRelative(int deltaRow, int deltaCol);
        int EndingColumn { get; }
        int EndingRow { get; }
        bool IsValid { get; }
        int Size { get; }
        int StartingColumn { get; }
        int StartingRow { get; }
        OTABlockType Style { get; set; }
        string Text { get; }
        bool Visible { get; set; }
        void Indent(int magnitude);
        void LowerCase();
        bool Print();
        void Reset();
        void Restore();
        void Save();
        bool SaveToFile(string fileName);
        void ToggleCase();
        void UpperCase();
    }

    [ComVisible(true), Guid("7F71A0BA-1A6D-411c-B763-73434ACD7DF5")]
    public interface IOTAEditBuffer
    {
        void ClearUndo();
        IOTABufferOptions BufferOptions { get; }
        DateTime CurrentDate { get; }
        IOTAEditBlock EditBlock { get; }
        IOTAEditPosition EditPosition { get; }
        DateTime InitialDate { get; }
        bool IsModified { get; }
        bool IsReadOnly { get; set; }
        IOTAEditView TopView { get; }
        bool Print();
        bool Redo();
        bool Undo();
        IOTAEditOptions EditOptions { get; }
    }

    [ComVisible(true), Guid("CD847E36-EBE2-4448-9106-4D67835D4995")]
    public interface IOTAEditOptions
    {
        void BeginUpdate();
        void EndUpdate();
        int BlockIndent { get; set; }
        IOTABufferOptions BufferOptions { get; }
        string FontName { get; set; }
        int FontSize { get; set; }
        bool ForceCutCopyEnabled { get; set; }
        bool UseBriefCursorShapes { get; set; }
        bool UseBriefRegularExpressions { get; set; }
        string Extensions { get; set; }
        string OptionsName { get; set; }
        string OptionsIDString { get; }
        int OptionsIndex { get; }
    }

    [ComVisible(true), Guid("64962216-E0E1-458f-B984-38561573DE94")]
    public interface IOTAEditPosition
    {
        void Align(int magnitude);
        bool BackspaceDelete(int howMany);
        bool Delete(int howMany);
        /// <summary>
        /// The enum is marshaled as a 4-byte unsigned integer. Changing the attribute changes the
        /// native parameter size.
        /// </summary>
        int DistanceToTab([MarshalAs(UnmanagedType.U4)] OTASearchDirection direction);
        char Character { get; }
        int Column { get; }
        bool IsSpecialCharacter { get; }
        bool IsWhitespace { get; }
        bool IsWordCharacter { get; }
        int LastRow { get; }
        IOTAReplaceOptions ReplaceOptions { get; }
        int Row { get; }
        string GetSearchErrorString(int errorCode);
        IOTASearchOptions SearchOptions { get; }
        bool GotoLine(int lineNumber);
        void InsertBlock(IOTAEditBlock block);
        void InsertCharacter(char character);
        void InsertFile(string fileName);
        void InsertText(string text);
        bool Move(int row, int col);
        bool MoveBOL();
        bool MoveEOF();
        bool MoveEOL();
        /// <summary>
        /// The move mask is marshaled as a 4-byte unsigned value, like the other enum parameters of
        /// this interface.
        /// </summary>
        bool MoveCursor([MarshalAs(UnmanagedType.U4)] OTAMoveCursorMasks moveMask);
        bool MoveReal(int row, int col);
        bool MoveRelative(int row, int col);
        void Paste();
        string Read(int numberOfCharacters);
        bool RepeatLastSearchOrReplace();
        /// <summary>
        /// This overload takes every search setting explicitly and returns an int count through
        /// COM. The parameterless Replace and ReplaceAgain rely on state already held by the
        /// position, such as ReplaceOptions.
        /// </summary>
        int Replace(
            string pattern,
            string replaceText,
            bool caseSensitive,
            bool regularExpression,
            bool wholeFile,
            [MarshalAs(UnmanagedType.U4)] OTASearchDirection direction,
            out int errorCode);
        int Replace();
        int ReplaceAgain();
        void Restore();
        /// <summary>
        /// RipFlags is marshaled as a 4-byte unsigned value, and validChars is the set of
        /// characters the rip accepts.
        /// </summary>
        string RipText(string validChars, [MarshalAs(UnmanagedType.U4)] OTARipFlags ripFlags);
        void Save();
        /// <summary>
        /// Like Replace, this form carries all settings in the call and reports failure through the
        /// ErrorCode out parameter as well as the bool result.
        /// </summary>
        bool Search(
            string pattern, 
            bool caseSensitive, 
            bool regularExpression, 
            bool wholeFile, 
            [MarshalAs(UnmanagedType.U4)] OTASearchDirection direction, 
            out int ErrorCode);
        bool Search();
        bool SearchAgain();
        void Tab(int magnitude);
    }

    [ComVisible(true), Guid("A97FEAE3-7BE3-458d-B6B2-4A9EF6400AFC")]
    public interface IOTAEditView
    {
        OTAEditPos CursorPos { get; set; }
        OTAEditPos TopPos { get; set; }
        OTASize ViewSize { get; }
        OTACharPos PosToCharPos(int pos);
        int CharPosToPos(OTACharPos charPos);
        /// <summary>
        /// The EdPosToCharPos flag picks the direction of conversion, and both positions are passed
        /// by ref so either one can be the output.
        /// </summary>
        void ConvertPos(bool EdPosToCharPos, ref OTAEditPos editPos, ref OTACharPos charPos);
        void GetAttributeAtPos(OTAEditPos edPos, bool includeMargin, out int element, out int lineFlag);
        bool SameView(IOTAEditView editView);
        /// <summary>
        /// Bookmarks are addressed by an integer ID in every bookmark method, and GetBookmarkPos
        /// returns the position as an OTACharPos.
        /// </summary>
        bool BookmarkGoto(int bookmarkID);
        bool BookmarkRecord(int bookmarkID);
        bool BookmarkToggle(int bookmarkID);
        void ClearAllBookmarks();
        void Center(int row, int col);
        IOTAEditBlock Block { get; }
        OTACharPos GetBookmarkPos(int bookmarkID);
        int BottomRow { get; }
        IOTAEditBuffer Buffer { get; }
        int LastEditColumn { get; }
        int LastEditRow { get; }
        int LeftColumn { get; }
        IOTAEditPosition Position { get; }
        int RightColumn { get; }
        int TopRow { get; }
        void MoveCursorToView();
        void MoveViewToCursor();
        void PageDown();
        void PageUp();
        void Paint();
        int Scroll(int deltaRow, int deltaCol);
        void SetTopLeft(int topRow, int leftCol);
        void SetTempMsg(string msg);
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("B2CF6C45-4151-4B1A-B56B-B23534BB053E")]
    public interface IOTAEditableStructureNode
    {
        bool CanEdit { get; }
        string EditCaption { get; }
        void SetValue(string value);
    }

    [ComVisible(true), Guid("614847EC-D01E-4170-8F12-58E5A162F250")]
    public interface IOTAEditor
    {
        event EventHandler BeforeSave;
        event EventHandler AfterSave;
        event EventHandler Closed;
        event EventHandler Modified;
        string FileName { get; }
        bool IsModified { get; }
        IOTAModule Module { get; }
        void MarkModified();
        void Show();
    }

    [ComVisible(true), Guid("F203BC3F-2DA9-4F40-B05D-8EA610F24B2E")]
    public interface IOTAEditorContent
    {
        /// <summary>
        /// The content is passed as a COM IStream through the System.Runtime.InteropServices
        /// UCOMIStream interface, not as a managed Stream, so native clients can read and write it
        /// directly.
        /// </summary>
        System.Runtime.InteropServices.UCOMIStream Content { get; set; }
        DateTime ContentAge { get; }
        void ResetDiskAge();
    }

    [ComVisible(true), Guid("B51B7655-F1F7-477D-9B35-395BFB5BA9AA")]
    public interface IOTAEditorService
    {
        IOTAEditOptions EditOptions { get; }
        IOTAEditOptions GetEditOptions(string IDString);
        IOTAEditOptions GetEditOptionsForFile(string FileName);
    }

    [ComVisible(true), Guid("BC19685E-1C37-4492-81E8-BDB8634C6F8C")]
    public interface IOTAElideActions
    {
        void ElideNearestBlock();
        void UnElideNearestBlock();
        void UnElideAllBlocks();
        void EnableElisions();
    }

    /// <summary>
    /// Wizards should use this interface on the IOTAServices object if they wish to add event
    /// handlers for the form designer.  This interface has no counterpart in the .NET SDK as 
    /// Microsoft places a high value on encapsulation, and this is something they feel would
    /// break that encapsulation.
    /// </summary>
    [ComVisible(true), Guid("5E2773EC-DC4A-4B79-9B2C-763B8A2321C0")]
    public interface IOTAEventMethodsService
    {
        /// <summary>
        /// Method adds a method for handling the object's specified event in the code, and returns the method name.  If the method already
        /// exists, the existing method name is returned.
        /// </summary>
        string AddComponentEventMethod(object component, string methodName, EventDescriptor eventDescriptor);
        /// <summary>
        /// Removes the event handler referenced.  If any other component has this handler, it
        /// is not removed, but will not be associated with this component or event.
        /// </summary>
        void RemoveComponentEventMethod(object component, string methodName, EventDescriptor eventDescriptor);
        /// <summary>Removes all event handlers for the component.</summary>
        void RemoveComponentEventMethods(object component);
        /// <summary>Resets the state, without affecting the source code.</summary>
        void ResetState();
        /// <summary>Removes all empty event handlers for all components in the design surface.</summary>
        void RemoveEmptyEvents();
    }

    [ComVisible(true), Guid("83F192E7-9C6D-4fdd-96F3-694FE6C98B4D")]
    public interface IOTAFile
    {
        string Source { get; }
        DateTime Age { get; }
    }

    [ComVisible(true), Guid("8346A98D-E405-4BD6-A0A6-91B701DD6BB5")]
    public interface IOTAFileFilter
    {
        /// <summary>
        /// The filter receives a stream with its file name and returns a stream, so it may hand
        /// back a different stream wrapping the one given.
        /// </summary>
        System.IO.Stream GetStream(string AFileName, System.IO.Stream AStream);
        bool HandleStream(string AFileName, System.IO.Stream AStream);
        string DisplayName { get; }
        string IDString { get; }
    }

    /// <summary>
    /// Declared dual, so history can also be read by late-bound clients through IDispatch.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("92E624D2-A7CD-4C89-9B4E-71170955E96C")]
    public interface IOTAFileHistory
    {
        int Count { get; }
        string GetAuthor(int index);
        string GetComment(int index);
        /// <summary>
        /// History content also crosses as a COM IStream rather than a managed stream.
        /// </summary>
        System.Runtime.InteropServices.UCOMIStream GetContent(int index);
        DateTime GetDate(int index);
        string GetIdent(int index);
        TOTAHistoryStyle GetHistoryStyle(int index);
        int GetLabelCount(int index);
        string GetLabels(int index, int labelIndex);
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("3A5A2687-91FE-4D7C-B56B-FD3FB8D4096E")]
    public interface IOTAFileHistoryManager
    {
        void AddTemporaryLabel(string ALabelName, string[] AFiles);
        int Count { get; }
        IOTAFileHistoryProvider GetFileHistoryProvider(int index);
        /// <summary>
        /// Registration returns an int, and UnregisterHistoryProvider takes an int index, so
        /// callers must keep that value to unregister.
        /// </summary>
        int RegisterHistoryProvider(IOTAFileHistoryProvider historyProvider);
        void RevertTemporaryLabel(string ALabelName);
        void UnregisterHistoryProvider(int index);
        void UpdateProviders();
        event EventHandler ProvidersUpdated;
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("B8CDB02D-93D8-4088-AE03-A28052AD0FAD")]
    public interface IOTAFileHistoryProvider
    {
        string Ident { get; }
        string Name { get; }
        IOTAFileHistory GetFileHistory(string AFileName);
    }

    [ComVisible(true), Guid("60623BF1-C097-4dd7-BA7F-ADC40FE032E9")]
    public interface IOTAFileReader
    {
        byte[] Read(int length, int padding);
        void Close();
    }

    [ComVisible(true), Guid("3FA129A8-AD94-4606-91FD-95E2DBCB5BD7")]
    public interface IOTAFileSystem
    {
        System.IO.Stream GetFileStream(string FileName, int Mode);
        /// <summary>
        /// File age is returned as an int here, unlike the DateTime ages used by IOTAFile and
        /// IOTAEditorContent.
        /// </summary>
        int FileAge(string FileName);
        bool RenameFile(string OldName, string NewName);
        bool IsReadonly(string FileName);
        bool IsFileBased();
        bool DeleteFile(string FileName);
        bool FileExists(string FileName);
        string GetTempFileName(string FileName);
        string GetBackupFileName(string FileName);
        string GetIDString();
        IOTAFileFilter GetFilter();
    }

    [ComVisible(true), Guid("DCEDFCFF-7111-49b5-8A53-57F084B8C0C9")]
    public interface IOTAFileWriter
    {
        void CopyTo(long offset);
        void DeleteTo(long offset);
        void Insert(string text);
        void Insert(byte[] bytes, int offset, int count);
        void Close();
    }

    [ComVisible(true), Guid("C9A9D6FC-89B7-40E2-BC64-8797E748EF6E")]
    public interface IOTAFormEditor
    {
        event EventHandler FormActivated;
        event EventHandler FormSaving;
        event ComponentRenamedEventHandler ComponentRenamed;
        IOTAComponent GetRootComponent();
        IOTAComponent FindComponent(string Name);
        IOTAComponent GetComponentFromHandle(TOTAHandle ComponentHandle);
        int GetSelCount();
        IOTAComponent GetSelComponent(int Index);
        IOTAComponent GetCreateParent();
        IOTAComponent CreateComponent(IOTAComponent Container, string TypeName, int X, int Y, int W, int H);
        /// <summary>
        /// MarshalAs Interface sends the managed Stream as a COM interface pointer, not a copy of
        /// its bytes.
        /// </summary>
        void GetFormResource([MarshalAs(UnmanagedType.Interface)] System.IO.Stream Stream);
    }

    [ComVisible(true), Guid("E89472D1-C318-41be-9146-AF57EC667DB8")]
    public interface IOTAGalleryCategory
    {
        string DisplayName { get; }
        string IDString { get; }
        /// <summary>
        /// The lowercase name is part of the contract. Late-bound callers look the property up by
        /// this exact name.
        /// </summary>
        IOTAGalleryCategory parent { get; }
    }

    [ComVisible(true), Guid("EF79C413-F1DF-4EED-9A0D-2F1CA265EE25")]
    public interface IOTAGalleryCategoryManager
    {
        IOTAGalleryCategory FindCategory(string idString);
        /// <summary>
        /// The icon is passed as a raw handle. The two AddCategory overloads differ only by an
        /// optional parent category.
        /// </summary>
        IOTAGalleryCategory AddCategory(string idString, string displayName, IntPtr iconHandle);
        IOTAGalleryCategory AddCategory(IOTAGalleryCategory parentCategory, string idString, string displayName, IntPtr iconHandle);
        void DeleteCategory(IOTAGalleryCategory category);
    }

    [ComVisible(true), Guid("28A28BA8-B900-4049-9C49-76086941DEE3")]
    public interface IOTAGetChildCallback
    {
        /// <summary>
        /// Param is marshaled as a COM interface pointer. The ref bool lets each callback write a
        /// result back to the caller.
        /// </summary>
        void ChildCallback([MarshalAs(UnmanagedType.Interface)] object Param, IOTAComponent component, ref bool result);
    }

    [ComVisible(true), Guid("D05FBF46-8468-4934-BF70-7EAE1AB8FEAB")]
    public interface IOTAHelpInsight
    {
        string GetEditorDocInfo(ref int line, ref int col, ref int width);
        string GetSymbolDocInfo(string symbolName);
        bool IsEnabled();
    }

    [ComVisible(true), Guid("25F4CC12-EA93-4AEC-BC4A-DFDF427053B0")]
    public interface IOTAHelpServices
    {
        void ShowKeywordHelp(string keyword);
        bool UnderstandsKeyword(string keyword);
        void ShowContextHelp(int contextID);
        void ShowTopicHelp(string topic);
        IOTAHelpTrait GetFileHelpTrait(string filename);
        IOTAPersonalityHelpTrait GetPersonalityHelpTrait(string personality);
    }

    /// <summary>
    /// Marked not COM-visible despite its Guid, so it is reachable only from managed code, and its
    /// event is not exposed to COM.
    /// </summary>
    [ComVisible(false), Guid("5C1D2F53-4A8F-4B58-AFF3-8AC4A64FE448")]
    public interface IOTAIdleNotifier
    {
        event EventHandler Idle;
        void RaiseIdle();
    }

    /// <summary>Inherited by each ToolboxItem that appears within a ToolboxItemCategory.</summary>
    [ComVisible(true), Guid("72655E0D-ED21-4B1A-93D6-F30E96782A1F")]
    public interface IOTAInstalledToolboxItem
    {
        ToolboxItem ToolboxItem { get; }
        string CategoryName { get; set; }
    }

    [ComVisible(true), Guid("9CCFD283-F6F9-4e2b-A4B6-5EBE67A21313")]
    public interface IOTAMainMenuService
    {
        IOTAMenuItem GetFirstMenuItem();
        IOTAMenuItem GetMenuItem(string name);
        bool RemoveMenuItem(string name);
        IOTAMenuItem AddMenuItem(string referenceItemName, OTAMenuItemLocation newLocation, string newName, string newText);
        /// <summary>
        /// The three AddMenuItem overloads each add one trailing argument: a bitmap handle, then
        /// hint text. In COM their order in this list fixes their slots.
        /// </summary>
        IOTAMenuItem AddMenuItem(string referenceItemName, OTAMenuItemLocation newLocation, string newName, string newText, IntPtr bitmapHandle);
        IOTAMenuItem AddMenuItem(string referenceItemName, OTAMenuItemLocation newLocation, string newName, string newText, IntPtr bitmapHandle, string hintText);
    }

    [ComVisible(true), Guid("7A123EBF-A0C5-45b8-BDF7-CFBA02528867")]
    public interface IOTAMenuItem
    {
        string Name { get; set; }
        string Text { get; set; }
        bool Enabled { get; set; }
        bool Checked { get; set; }
        bool Visible { get; set; }
        /// <summary>
        /// The shortcut is a plain int, with no Keys type, so it passes through COM unchanged.
        /// </summary>
        int Shortcut { get; set; }
        string Category { get; set; }
        int HelpContext { get; set; }
        IOTAMenuItem PreviousMenuItem { get; }
        IOTAMenuItem NextMenuItem { get; }
        IOTAMenuItem ParentMenuItem { get; }
        int ChildCount { get; }
        IOTAMenuItem ChildMenuItem(int index);
        void Execute();

        event EventHandler Executed;
        event EventHandler Updated;
    }

}
