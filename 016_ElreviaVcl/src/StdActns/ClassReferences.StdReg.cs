// Class references that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.StdActns
{
    partial class TBrowseForFolder
    {
        /// <summary>
        /// Class reference of TBrowseForFolder, built on TContainedAction.gi. Like every reference
        /// in this file, it is marked not CLS-compliant and hidden from COM.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTBrowseForFolder : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            /// <summary>
            /// One shared instance is created when the class is first touched, though the public
            /// constructor can still make more.
            /// </summary>
            public static readonly MetaTBrowseForFolder Instance = new MetaTBrowseForFolder();
            /// <summary>
            /// Only FInstanceTypeHandle is set, which ties this reference to TBrowseForFolder;
            /// every constructor below has the same single-assignment form.
            /// </summary>
            public MetaTBrowseForFolder() { FInstanceTypeHandle = typeof(TBrowseForFolder).TypeHandle; }
        }
    }
    partial class TColorSelect
    {
        /// <summary>
        /// TColorSelect's class reference. Its Instance and constructor work as
        /// MetaTBrowseForFolder's do, carrying TColorSelect's type handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTColorSelect : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTColorSelect Instance = new MetaTColorSelect();
            public MetaTColorSelect() { FInstanceTypeHandle = typeof(TColorSelect).TypeHandle; }
        }
    }
    partial class TFileExit
    {
        /// <summary>
        /// Reference of TFileExit; the constructor stores TFileExit's type handle, and Instance is
        /// the shared object.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTFileExit : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTFileExit Instance = new MetaTFileExit();
            public MetaTFileExit() { FInstanceTypeHandle = typeof(TFileExit).TypeHandle; }
        }
    }
    partial class TFileOpen
    {
        /// <summary>
        /// TFileOpen's class reference, also built on TContainedAction.gi, whose type handle is the
        /// only state its constructor sets.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTFileOpen : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTFileOpen Instance = new MetaTFileOpen();
            public MetaTFileOpen() { FInstanceTypeHandle = typeof(TFileOpen).TypeHandle; }
        }
    }
    partial class TFileOpenWith
    {
        /// <summary>
        /// Reference of TFileOpenWith; every instance, shared or newly made, carries
        /// TFileOpenWith's type handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTFileOpenWith : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTFileOpenWith Instance = new MetaTFileOpenWith();
            public MetaTFileOpenWith() { FInstanceTypeHandle = typeof(TFileOpenWith).TypeHandle; }
        }
    }
    partial class TFilePageSetup
    {
        /// <summary>
        /// Class reference of TFilePageSetup. It follows the shared pattern: a static Instance plus
        /// a constructor that records the type handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTFilePageSetup : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTFilePageSetup Instance = new MetaTFilePageSetup();
            public MetaTFilePageSetup() { FInstanceTypeHandle = typeof(TFilePageSetup).TypeHandle; }
        }
    }
    partial class TFilePrintSetup
    {
        /// <summary>
        /// TFilePrintSetup's reference; its constructor leaves every inherited member except
        /// FInstanceTypeHandle as the base class sets it.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTFilePrintSetup : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTFilePrintSetup Instance = new MetaTFilePrintSetup();
            public MetaTFilePrintSetup() { FInstanceTypeHandle = typeof(TFilePrintSetup).TypeHandle; }
        }
    }
    partial class TFileSaveAs
    {
        /// <summary>
        /// Reference of TFileSaveAs, pointing at TFileSaveAs through the type handle stored when it
        /// is built.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTFileSaveAs : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTFileSaveAs Instance = new MetaTFileSaveAs();
            public MetaTFileSaveAs() { FInstanceTypeHandle = typeof(TFileSaveAs).TypeHandle; }
        }
    }
    partial class TFontEdit
    {
        /// <summary>
        /// Class reference of TFontEdit; Instance is created once, when MetaTFontEdit is first
        /// used.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTFontEdit : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTFontEdit Instance = new MetaTFontEdit();
            public MetaTFontEdit() { FInstanceTypeHandle = typeof(TFontEdit).TypeHandle; }
        }
    }
    partial class THelpContents
    {
        /// <summary>
        /// THelpContents' reference, marked not CLS-compliant and hidden from COM like the others.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTHelpContents : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTHelpContents Instance = new MetaTHelpContents();
            public MetaTHelpContents() { FInstanceTypeHandle = typeof(THelpContents).TypeHandle; }
        }
    }
    partial class THelpContextAction
    {
        /// <summary>
        /// Class reference of THelpContextAction; its constructor records THelpContextAction's type
        /// handle and nothing else.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTHelpContextAction : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTHelpContextAction Instance = new MetaTHelpContextAction();
            public MetaTHelpContextAction() { FInstanceTypeHandle = typeof(THelpContextAction).TypeHandle; }
        }
    }
    partial class THelpOnHelp
    {
        /// <summary>
        /// Reference of THelpOnHelp; any number of instances can exist, and all of them name the
        /// same type.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTHelpOnHelp : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTHelpOnHelp Instance = new MetaTHelpOnHelp();
            public MetaTHelpOnHelp() { FInstanceTypeHandle = typeof(THelpOnHelp).TypeHandle; }
        }
    }
    partial class THelpTopicSearch
    {
        /// <summary>
        /// THelpTopicSearch's class reference, derived from TContainedAction.gi like every action
        /// reference here.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTHelpTopicSearch : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTHelpTopicSearch Instance = new MetaTHelpTopicSearch();
            public MetaTHelpTopicSearch() { FInstanceTypeHandle = typeof(THelpTopicSearch).TypeHandle; }
        }
    }
    partial class TPrintDlg
    {
        /// <summary>
        /// Class reference of TPrintDlg; Instance is its shared object, made by the parameterless
        /// constructor.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTPrintDlg : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTPrintDlg Instance = new MetaTPrintDlg();
            public MetaTPrintDlg() { FInstanceTypeHandle = typeof(TPrintDlg).TypeHandle; }
        }
    }
    partial class TSearchFind
    {
        /// <summary>
        /// Reference of TSearchFind; the constructor binds it to TSearchFind's type handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTSearchFind : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTSearchFind Instance = new MetaTSearchFind();
            public MetaTSearchFind() { FInstanceTypeHandle = typeof(TSearchFind).TypeHandle; }
        }
    }
    partial class TSearchFindFirst
    {
        /// <summary>
        /// TSearchFindFirst's class reference, following the same single-field constructor pattern.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTSearchFindFirst : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTSearchFindFirst Instance = new MetaTSearchFindFirst();
            public MetaTSearchFindFirst() { FInstanceTypeHandle = typeof(TSearchFindFirst).TypeHandle; }
        }
    }
    partial class TSearchFindNext
    {
        /// <summary>
        /// Class reference of TSearchFindNext, whose Instance is created once when the class is
        /// first used.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTSearchFindNext : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTSearchFindNext Instance = new MetaTSearchFindNext();
            public MetaTSearchFindNext() { FInstanceTypeHandle = typeof(TSearchFindNext).TypeHandle; }
        }
    }
    partial class TSearchReplace
    {
        /// <summary>
        /// Reference of TSearchReplace; its constructor sets only the instance type handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTSearchReplace : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTSearchReplace Instance = new MetaTSearchReplace();
            public MetaTSearchReplace() { FInstanceTypeHandle = typeof(TSearchReplace).TypeHandle; }
        }
    }
    partial class TWindowArrange
    {
        /// <summary>
        /// TWindowArrange's class reference, the last in this group of file, help, search and
        /// window actions.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTWindowArrange : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTWindowArrange Instance = new MetaTWindowArrange();
            public MetaTWindowArrange() { FInstanceTypeHandle = typeof(TWindowArrange).TypeHandle; }
        }
    }
}
namespace Elrevia.Vcl.StdActns
{
    partial class TEditCopy
    {
        /// <summary>
        /// The edit and window actions start here: TEditCopy's class reference, built the same way
        /// as the references above.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTEditCopy : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTEditCopy Instance = new MetaTEditCopy();
            public MetaTEditCopy() { FInstanceTypeHandle = typeof(TEditCopy).TypeHandle; }
        }
    }
    partial class TEditCut
    {
        /// <summary>
        /// Reference of TEditCut, whose constructor records TEditCut's type handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTEditCut : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTEditCut Instance = new MetaTEditCut();
            public MetaTEditCut() { FInstanceTypeHandle = typeof(TEditCut).TypeHandle; }
        }
    }
    partial class TEditDelete
    {
        /// <summary>
        /// Class reference of TEditDelete; Instance is its shared object.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTEditDelete : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTEditDelete Instance = new MetaTEditDelete();
            public MetaTEditDelete() { FInstanceTypeHandle = typeof(TEditDelete).TypeHandle; }
        }
    }
    partial class TEditPaste
    {
        /// <summary>
        /// TEditPaste's reference, marked not CLS-compliant and hidden from COM.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTEditPaste : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTEditPaste Instance = new MetaTEditPaste();
            public MetaTEditPaste() { FInstanceTypeHandle = typeof(TEditPaste).TypeHandle; }
        }
    }
    partial class TEditSelectAll
    {
        /// <summary>
        /// Class reference of TEditSelectAll, bound to its type through FInstanceTypeHandle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTEditSelectAll : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTEditSelectAll Instance = new MetaTEditSelectAll();
            public MetaTEditSelectAll() { FInstanceTypeHandle = typeof(TEditSelectAll).TypeHandle; }
        }
    }
    partial class TEditUndo
    {
        /// <summary>
        /// Reference of TEditUndo, with one static instance created on first use.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTEditUndo : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTEditUndo Instance = new MetaTEditUndo();
            public MetaTEditUndo() { FInstanceTypeHandle = typeof(TEditUndo).TypeHandle; }
        }
    }
    partial class TWindowCascade
    {
        /// <summary>
        /// TWindowCascade's class reference; its constructor sets only the type handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTWindowCascade : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTWindowCascade Instance = new MetaTWindowCascade();
            public MetaTWindowCascade() { FInstanceTypeHandle = typeof(TWindowCascade).TypeHandle; }
        }
    }
    partial class TWindowClose
    {
        /// <summary>
        /// Class reference of TWindowClose, built on TContainedAction.gi.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTWindowClose : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTWindowClose Instance = new MetaTWindowClose();
            public MetaTWindowClose() { FInstanceTypeHandle = typeof(TWindowClose).TypeHandle; }
        }
    }
    partial class TWindowMinimizeAll
    {
        /// <summary>
        /// Reference of TWindowMinimizeAll, tied to TWindowMinimizeAll's type handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTWindowMinimizeAll : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTWindowMinimizeAll Instance = new MetaTWindowMinimizeAll();
            public MetaTWindowMinimizeAll() { FInstanceTypeHandle = typeof(TWindowMinimizeAll).TypeHandle; }
        }
    }
    partial class TWindowTileHorizontal
    {
        /// <summary>
        /// TWindowTileHorizontal's class reference, following the same Instance-and-constructor
        /// pattern.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTWindowTileHorizontal : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTWindowTileHorizontal Instance = new MetaTWindowTileHorizontal();
            public MetaTWindowTileHorizontal() { FInstanceTypeHandle = typeof(TWindowTileHorizontal).TypeHandle; }
        }
    }
    partial class TWindowTileVertical
    {
        /// <summary>
        /// Class reference of TWindowTileVertical, the last reference in this file.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTWindowTileVertical : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTWindowTileVertical Instance = new MetaTWindowTileVertical();
            public MetaTWindowTileVertical() { FInstanceTypeHandle = typeof(TWindowTileVertical).TypeHandle; }
        }
    }
}
