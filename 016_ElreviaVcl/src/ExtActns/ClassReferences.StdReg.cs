// Class references that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.ExtActns
{
    partial class TBrowseURL
    {
        /// <summary>
        /// CLSCompliant(false) and ComVisible(false) keep this class reference out of CLS checks
        /// and hide it from COM. It ties TBrowseURL's type handle to one object.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTBrowseURL : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            /// <summary>
            /// The static initializer builds this before the field is first read. Because it is
            /// readonly, every lookup of TBrowseURL's reference returns this object.
            /// </summary>
            public static readonly MetaTBrowseURL Instance = new MetaTBrowseURL();
            /// <summary>
            /// Sets only the type handle. FClassParent is left as TContainedAction.gi leaves it,
            /// whereas the dialog references set it themselves.
            /// </summary>
            public MetaTBrowseURL() { FInstanceTypeHandle = typeof(TBrowseURL).TypeHandle; }
        }
    }
    partial class TDownLoadURL
    {
        /// <summary>
        /// Class reference for TDownLoadURL. It has no override of __n44d8890f883820620ec58307, so
        /// making an instance through it uses whatever TContainedAction.gi defines.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTDownLoadURL : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTDownLoadURL Instance = new MetaTDownLoadURL();
            /// <summary>
            /// Stores TDownLoadURL's runtime type handle in FInstanceTypeHandle and initializes
            /// nothing else.
            /// </summary>
            public MetaTDownLoadURL() { FInstanceTypeHandle = typeof(TDownLoadURL).TypeHandle; }
        }
    }
    partial class TFileRun
    {
        /// <summary>
        /// TFileRun's class reference. The type handle its constructor stores is the only state it
        /// sets itself.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTFileRun : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTFileRun Instance = new MetaTFileRun();
            public MetaTFileRun() { FInstanceTypeHandle = typeof(TFileRun).TypeHandle; }
        }
    }
    partial class TListControlClearSelection
    {
        /// <summary>
        /// First of the list-control references. Like the others here, it pairs a readonly Instance
        /// with a constructor that records the action's type handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTListControlClearSelection : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTListControlClearSelection Instance = new MetaTListControlClearSelection();
            public MetaTListControlClearSelection() { FInstanceTypeHandle = typeof(TListControlClearSelection).TypeHandle; }
        }
    }
    partial class TListControlCopySelection
    {
        /// <summary>
        /// Class reference for TListControlCopySelection. Since Instance is readonly, the object it
        /// names can't be swapped after initialization.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTListControlCopySelection : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTListControlCopySelection Instance = new MetaTListControlCopySelection();
            public MetaTListControlCopySelection() { FInstanceTypeHandle = typeof(TListControlCopySelection).TypeHandle; }
        }
    }
    partial class TListControlDeleteSelection
    {
        /// <summary>
        /// TListControlDeleteSelection's reference is built the same way as its neighbours, so a
        /// change to TContainedAction.gi's constructor affects all of them alike.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTListControlDeleteSelection : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTListControlDeleteSelection Instance = new MetaTListControlDeleteSelection();
            public MetaTListControlDeleteSelection() { FInstanceTypeHandle = typeof(TListControlDeleteSelection).TypeHandle; }
        }
    }
    partial class TListControlMoveSelection
    {
        /// <summary>
        /// Reference for TListControlMoveSelection. The nested class sits inside the partial action
        /// class, so it is reached as TListControlMoveSelection.MetaTListControlMoveSelection.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTListControlMoveSelection : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTListControlMoveSelection Instance = new MetaTListControlMoveSelection();
            public MetaTListControlMoveSelection() { FInstanceTypeHandle = typeof(TListControlMoveSelection).TypeHandle; }
        }
    }
    partial class TListControlSelectAll
    {
        /// <summary>
        /// TListControlSelectAll's class reference. The TContainedAction.gi constructor runs before
        /// the type handle is stored here.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTListControlSelectAll : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTListControlSelectAll Instance = new MetaTListControlSelectAll();
            /// <summary>
            /// The handle is taken from typeof at run time, so it always matches the loaded
            /// TListControlSelectAll type.
            /// </summary>
            public MetaTListControlSelectAll() { FInstanceTypeHandle = typeof(TListControlSelectAll).TypeHandle; }
        }
    }
    partial class TNextTab
    {
        /// <summary>
        /// Class reference for TNextTab, with the same single-instance pattern; TPreviousTab's
        /// reference below mirrors it.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTNextTab : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTNextTab Instance = new MetaTNextTab();
            public MetaTNextTab() { FInstanceTypeHandle = typeof(TNextTab).TypeHandle; }
        }
    }
    partial class TOpenPicture
    {
        /// <summary>
        /// TOpenPicture's class reference records only the action's type handle and adds no
        /// factory.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTOpenPicture : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTOpenPicture Instance = new MetaTOpenPicture();
            public MetaTOpenPicture() { FInstanceTypeHandle = typeof(TOpenPicture).TypeHandle; }
        }
    }
    partial class TPreviousTab
    {
        /// <summary>
        /// Reference for TPreviousTab. Its Instance is separate from TNextTab's, and each holds its
        /// own type handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTPreviousTab : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTPreviousTab Instance = new MetaTPreviousTab();
            public MetaTPreviousTab() { FInstanceTypeHandle = typeof(TPreviousTab).TypeHandle; }
        }
    }
    partial class TRichEditAlignCenter
    {
        /// <summary>
        /// The seven rich-edit references from here on differ only in the action type whose handle
        /// they store.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTRichEditAlignCenter : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTRichEditAlignCenter Instance = new MetaTRichEditAlignCenter();
            public MetaTRichEditAlignCenter() { FInstanceTypeHandle = typeof(TRichEditAlignCenter).TypeHandle; }
        }
    }
    partial class TRichEditAlignLeft
    {
        /// <summary>
        /// TRichEditAlignLeft's reference. Its public parameterless constructor lets more objects
        /// be made besides Instance, each storing the same handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTRichEditAlignLeft : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTRichEditAlignLeft Instance = new MetaTRichEditAlignLeft();
            public MetaTRichEditAlignLeft() { FInstanceTypeHandle = typeof(TRichEditAlignLeft).TypeHandle; }
        }
    }
    partial class TRichEditAlignRight
    {
        /// <summary>
        /// Class reference for TRichEditAlignRight, built like the two alignment references above.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTRichEditAlignRight : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTRichEditAlignRight Instance = new MetaTRichEditAlignRight();
            public MetaTRichEditAlignRight() { FInstanceTypeHandle = typeof(TRichEditAlignRight).TypeHandle; }
        }
    }
    partial class TRichEditBold
    {
        /// <summary>
        /// TRichEditBold's reference; the same handle lands in FInstanceTypeHandle however many of
        /// these objects exist.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTRichEditBold : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTRichEditBold Instance = new MetaTRichEditBold();
            public MetaTRichEditBold() { FInstanceTypeHandle = typeof(TRichEditBold).TypeHandle; }
        }
    }
    partial class TRichEditBullets
    {
        /// <summary>
        /// Class reference for TRichEditBullets, following the same pattern.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTRichEditBullets : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTRichEditBullets Instance = new MetaTRichEditBullets();
            public MetaTRichEditBullets() { FInstanceTypeHandle = typeof(TRichEditBullets).TypeHandle; }
        }
    }
    partial class TRichEditItalic
    {
        /// <summary>
        /// TRichEditItalic's reference: one object, created by the static initializer.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTRichEditItalic : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTRichEditItalic Instance = new MetaTRichEditItalic();
            public MetaTRichEditItalic() { FInstanceTypeHandle = typeof(TRichEditItalic).TypeHandle; }
        }
    }
    partial class TRichEditStrikeOut
    {
        /// <summary>
        /// Class reference for TRichEditStrikeOut; it sets no parent link and no factory here.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTRichEditStrikeOut : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTRichEditStrikeOut Instance = new MetaTRichEditStrikeOut();
            public MetaTRichEditStrikeOut() { FInstanceTypeHandle = typeof(TRichEditStrikeOut).TypeHandle; }
        }
    }
    partial class TRichEditUnderline
    {
        /// <summary>
        /// TRichEditUnderline's reference, the last of the rich-edit group.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTRichEditUnderline : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTRichEditUnderline Instance = new MetaTRichEditUnderline();
            public MetaTRichEditUnderline() { FInstanceTypeHandle = typeof(TRichEditUnderline).TypeHandle; }
        }
    }
    partial class TSavePicture
    {
        /// <summary>
        /// Class reference for TSavePicture, with the same shape as TOpenPicture's above.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTSavePicture : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTSavePicture Instance = new MetaTSavePicture();
            public MetaTSavePicture() { FInstanceTypeHandle = typeof(TSavePicture).TypeHandle; }
        }
    }
    partial class TSendMail
    {
        /// <summary>
        /// TSendMail's class reference, the last of this group; it too stores only the action's
        /// type handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTSendMail : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTSendMail Instance = new MetaTSendMail();
            public MetaTSendMail() { FInstanceTypeHandle = typeof(TSendMail).TypeHandle; }
        }
    }
}
