using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Refactoring
{
    /// <summary>
    /// Defines the kind of refactoring icon to use for a refactoring node.
    /// </summary>
    [ComVisible(true)]
    public enum RefactoringIcon : int
    {
        /// <summary>
        /// The main refactoring node.
        /// </summary>
        MainRefactoring=0,
        /// <summary>
        /// A group of files.
        /// </summary>
        FileGroup=1,
        /// <summary>
        /// A line of a file in the group.
        /// </summary>
        FileLineItem=2,
        /// <summary>
        /// A group of error messages.
        /// </summary>
        ErrorGroup=3,
        /// <summary>
        /// An error message item.
        /// </summary>
        ErrorItem=4,
        /// <summary>
        /// A group of warning messages.
        /// </summary>
        WarningGroup=5,
        /// <summary>
        /// A warning message item for a file.
        /// </summary>
        WarningFileItem=6,
        /// <summary>
        /// A warning message item.
        /// </summary>
        WarningItem=7,
        /// <summary>
        /// A node with a list of found references.
        /// </summary>
        FindReferences=8,
        /// <summary>
        /// An item representing a found reference.
        /// </summary>
        FindReferenceItem=9,
        OpenNode=MainRefactoring, OpenFile=FileGroup, Bullet=FileLineItem, OpenErrorNode=ErrorGroup, ErrorMsg=ErrorItem, OpenWarningNode=WarningGroup, WarningFile=WarningFileItem, WarningMsg=WarningItem,
        RefactoringRoot=FindReferences, RefactoringFile=FileGroup, RefactoringStart=FindReferenceItem, RefactoringEventLogError=ErrorItem,
        Folder=FileGroup, Rename=FileLineItem
    }

    /// <summary>
    /// Determines where a node will be inserted relative to its siblings.
    /// </summary>
    /// <remarks>If the parent node is null then the node will always be added as a root node. The insert
    /// type must then be one of AddChildFirst or AddChildLast to specify if the node should be first or last in the collection
    /// of root nodes.</remarks>
    [ComVisible(true)]
    public enum NodeInsertType
    {
        /// <summary>
        /// Insert as the sibling right before the existing child node.
        /// </summary>
        InsertBefore,
        /// <summary>
        /// Insert as the sibling right after the existing child node.
        /// </summary>
        InsertAfter,
        /// <summary>
        /// Insert as the first child node of the parent node.
        /// </summary>
        AddChildFirst,
        /// <summary>
        /// Insert as the last child node of the parent node.
        /// </summary>
        AddChildLast,
        nitAfter=InsertAfter, nitFirst=AddChildFirst
    }
}

namespace Elrevia.Studio.Languages
{
    /// <summary>
    /// Reflects which code completion context the IDE has deduced from its analysis of the surrounding text.
    /// </summary>
    [ComVisible(true)]
    public enum TCodeCompletionContext {
        /// <summary>
        /// No member has an explicit value, so each value is its position, starting at 0. ccNone is
        /// 0, so it is also what a default-initialized field or an unset integer holds.
        /// </summary>
        ccNone,   // nothing
        /// <summary>
        /// Value 1. ccError is listed apart from ccNone, so callers can tell a failed analysis from
        /// one where no context applies.
        /// </summary>
        ccError,
        /// <summary>
        /// Value 2. Every later member depends on this order. Inserting or reordering a member
        /// shifts all the values after it.
        /// </summary>
        ccMember, // after the dot
        /// <summary>
        /// Value 3. The enum is ComVisible, so COM clients see these raw integers. A shifted value
        /// would be read as a different context without any error.
        /// </summary>
        ccArgument,
        /// <summary>
        /// Value 4. New contexts belong at the end, after ccAny, so the existing numbers stay the
        /// same.
        /// </summary>
        ccDecl,     // declaration
        /// <summary>
        /// Value 5.
        /// </summary>
        ccTypeDecl,
        /// <summary>
        /// Value 6.
        /// </summary>
        ccExpr,       // identifier expression
        /// <summary>
        /// Value 7.
        /// </summary>
        ccStatement,
        /// <summary>
        /// Value 8.
        /// </summary>
        ccConstExpr,  // constant expression
        /// <summary>
        /// Value 9.
        /// </summary>
        ccProcDecl,
        /// <summary>
        /// Value 10. This is separate from ccDecl and ccProcDecl, so a consumer that switches on
        /// these needs a case for each.
        /// </summary>
        ccMemberDecl, // member declaration
        /// <summary>
        /// Value 11.
        /// </summary>
        ccNamespace,  // import namespace
        /// <summary>
        /// Value 12. ccComment and ccStringLiteral mark positions inside text that is not code, so
        /// they sit apart from the expression contexts.
        /// </summary>
        ccComment,    // in comment
        /// <summary>
        /// Value 13.
        /// </summary>
        ccStringLiteral, // In string literal
        /// <summary>
        /// Value 14. ccDocument, ccElement and ccAttribute follow the code contexts as a separate
        /// group, and their order fixes values 14 to 16.
        /// </summary>
        ccDocument,
        /// <summary>
        /// Value 15.
        /// </summary>
        ccElement,
        /// <summary>
        /// Value 16.
        /// </summary>
        ccAttribute,
        /// <summary>
        /// Value 17, the last member and the highest value. A range check written as "value &lt;=
        /// ccAny" only stays correct while ccAny remains last.
        /// </summary>
        ccAny
    };
}

namespace Elrevia.Studio.ToolsAPI
{
    /// <summary>
    /// Holds the standard container type strings.
    /// </summary>
    [ComVisible(true)]
    [Guid("56CF51F5-9D8D-4215-91B8-A2AB17EF6A2A")]
    public class OTAContainerTypes
    {
        /// <summary>
        /// OTAContainerTypes constructor
        /// </summary>
        public OTAContainerTypes() { }

        /// <summary>sBaseContainer</summary>
        public static readonly string sBaseContainer = "BaseContainer";
        /// <summary>sFileContainer</summary>
        public static readonly string sFileContainer = "FileContainer";
        /// <summary>sProjectContainer</summary>
        public static readonly string sProjectContainer = "ProjectContainer";
        /// <summary>sCategoryContainer</summary>
        public static readonly string sCategoryContainer = "CategoryContainer";
    }

    /// <summary>
    /// Holds the standard designer type strings.
    /// </summary>
    [ComVisible(true)]
    [Guid("F407E8A9-3401-4c86-9D82-195C29E814BD")]
    public class OTADesignerTypes
    {
        /// <summary>
        /// OTADesignerTypes constructor
        /// </summary>
        public OTADesignerTypes() { }

        /// <summary>dVCL</summary>
        public static readonly string dVCL = "dfm";
        /// <summary>dCLX</summary>
        public static readonly string dCLX = "xfm";
        /// <summary>dDotNet</summary>
        public static readonly string dDotNet = ".NET";
        /// <summary>dHTML</summary>
        public static readonly string dHTML = "HTML";
        /// <summary>dAny</summary>
        public static readonly string dAny = "Any";
    }

    /// <summary>
    /// Holds the standard creator type strings.
    /// </summary>
    [ComVisible(true)]
    [Guid("CF66B3C9-DD46-4a00-BC14-9AA652533359")]
    public class OTACreatorTypes
    {
        /// <summary>
        /// OTACreatorTypes contructor
        /// </summary>
        public OTACreatorTypes() { }

        /// <summary>sUnit</summary>
        public static readonly string sUnit = "Unit";
        /// <summary>sForm</summary>
        public static readonly string sForm = "Form";
        /// <summary>sText</summary>
        public static readonly string sText = "Text";

        /// <summary>sApplication</summary>
        public static readonly string sApplication = "Application";
        /// <summary>sLibrary</summary>
        public static readonly string sLibrary = "Library";
        /// <summary>sConsole</summary>
        public static readonly string sConsole = "Console";
        /// <summary>sPackage</summary>
        public static readonly string sPackage = "Package";
        // prj - type for c#
        /// <summary>sCSApplication</summary>
        public static readonly string sCSApplication = sApplication;
        // prj - type for c#
        /// <summary>sCSLibrary</summary>
        public static readonly string sCSLibrary = sLibrary;
        // prj - type for c#
        /// <summary>sCSConsole</summary>
        public static readonly string sCSConsole = sConsole;
        // prj - type for c#
        /// <summary>sCSPackage</summary>
        public static readonly string sCSPackage = sPackage;
        /// <summary>sAssembly</summary>
        public static readonly string sAssembly = "Assembly";

        /// <summary>
        /// sUserControl
        /// </summary>
        public static readonly string sUserControl = "UserControl";

        /// <summary>
        /// sClass
        /// </summary>
        public static readonly string sClass = "Class";
        /// <summary>
        /// sWinForm
        /// </summary>
        public static readonly string sWinForm = "WinForm";
    }

    /// <summary>
    /// IDEPersonalities
    /// </summary>
    [ComVisible(true)]
    [Guid("5F764B58-D9F3-47c9-9745-1FC99904C203")]
    public class OTAIDEPersonalities
    {
        /// <summary>
        /// IDEPersonalities contructor
        /// </summary>
        public OTAIDEPersonalities() { }
        /// <summary>
        /// Personality static for master
        /// </summary>
        public static readonly string sDefaultPersonality = "Default.Personality";
        /// <summary>
        /// Personality static for Delphi
        /// </summary>
        public static readonly string sDelphiPersonality = "Delphi.Personality";
        /// <summary>
        /// Personality static for DelphiDotNet
        /// </summary>
        public static readonly string sDelphiDotNetPersonality = "DelphiDotNet.Personality";
        /// <summary>
        /// Personality static for CBuilder
        /// </summary>
        public static readonly string sCBuilderPersonality = "CPlusPlusBuilder.Personality";
        /// <summary>
        /// Personality static for CSharp
        /// </summary>
        public static readonly string sCSharpPersonality = "CSharp.Personality";
        /// <summary>
        /// Personality static for VB
        /// </summary>
        public static readonly string sVBPersonality = "VB.Personality";
        /// <summary>
        /// Personality static for Design
        /// </summary>
        public static readonly string sDesignPersonality = "Design.Personality";
    }

    /// <summary>
    /// IDEGalleryGategories
    /// </summary>
    [ComVisible(true)]
    [Guid("E9EC227C-8BF4-4574-B93B-4BDF36281D50")]
    public class OTAGalleryCategories
    {
        /// <summary>
        /// Root category
        /// </summary>
        public static readonly string sCategoryRoot = "Elrevia.Root";
        /// <summary>
        /// Category for "other" galileo items.
        /// </summary>
        public static readonly string sCategoryGalileoOther = "Elrevia.Galileo.Other";
        /// <summary>
        /// Category for new Delphi galileo items - used by wizards
        /// </summary>
        public static readonly string sCategoryDelphiNew = "Elrevia.Delphi.New";
        /// <summary>
        /// Category for new Delphi file galileo items - used by wizards
        /// </summary>
        public static readonly string sCategoryDelphiNewFiles = "Elrevia.Delphi.NewFiles";
        /// <summary>
        /// Category for new Delphi.Net galileo items - used by wizards
        /// </summary>
        public static readonly string sCategoryDelphiDotNetNew = "Elrevia.Delphi.NET.New";
        /// <summary>
        /// Category for new Delphi.Net galileo items - used by wizards
        /// </summary>
        public static readonly string sCategoryDelphiDotNetNewFiles = "Elrevia.Delphi.NET.NewFiles";
        /// <summary>
        /// Category for new C++ galileo items - used by wizards
        /// </summary>
        public static readonly string sCategoryCBuilderNew = "Elrevia.CBuilder.New";
        /// <summary>
        /// Category for new C++ galileo items - used by wizards
        /// </summary>
        public static readonly string sCategoryCBuilderNewFiles = "Elrevia.CBuilder.NewFiles";
        /// <summary>
        /// Category for the currently selected project.
        /// </summary>
        public static readonly string sCategoryCurrentProject = "Elrevia.CurrentProject";
        /// <summary>
        /// Category for new C# galileo items - used by wizards
        /// </summary>
        public static readonly string sCategoryCSharpNew = "Elrevia.CSharp.New";
        /// <summary>
        /// Category for new C# galileo items - used by wizards
        /// </summary>
        public static readonly string sCategoryCSharpNewFiles = "Elrevia.CSharp.NewFiles";
        /// <summary>
        /// Category for new Markup galileo items - used by wizards
        /// </summary>
        public static readonly string sCategoryMarkupNew = "Elrevia.Markup.New";
        /// <summary>
        /// Category for new Markup galileo items - used by wizards
        /// </summary>
        public static readonly string sCategoryMarkupNewFiles = "Elrevia.Markup.NewFiles";
        /// <summary>
        /// Category for new VB galileo items - used by wizards
        /// </summary>
        public static readonly string sCategoryVBNew = "Elrevia.VB.New";
        /// <summary>
        /// Category for new VB galileo items - used by wizards
        /// </summary>
        public static readonly string sCategoryVBNewFiles = "Elrevia.VB.NewFiles";

    }

    /// <summary>
    /// Flags possible to pass to IOTAStructureView.SetViewOptions(). Functionality for some of the
    /// flags may not be fully implemented. voLevelSelectConstraint is currently on by default.
    /// </summary>
    public class OTAStructureViewOptions 
    {
        /// <summary>
        /// voLevelSelectConstraint
        /// </summary>
        public static readonly int voLevelSelectConstraint = 1;
        /// <summary>
        /// voMultiSelect
        /// </summary>
        public static readonly int voMultiSelect = 2;
        /// <summary>
        /// voRightClickSelect
        /// </summary>
        public static readonly int voRightClickSelect = 4;
        /// <summary>
        /// voSiblingSelectConstraint
        /// </summary>
        public static readonly int voSiblingSelectConstraint = 8;
    }
}
