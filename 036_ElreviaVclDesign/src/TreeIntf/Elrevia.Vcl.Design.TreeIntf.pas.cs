/*
 * Keeps two registries that map component classes, or sets of interfaces, to the sprig classes
 * used to build tree nodes. One registry serves ordinary sprigs and the other serves root sprigs.
 * Register calls create their list on first use. The find calls return the registry's match only
 * if it descends from a minimum sprig class, and return null otherwise. When DesignEditors signals
 * a group change, GroupChanged frees that editor group in both registries. Finalization frees both
 * registries and the shared root sprig list, then removes the group-change handler.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Vcl;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignMenus;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.IniFiles;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
namespace Elrevia.Vcl.Design.TreeIntf {
    public partial class Unit {
        [TResourceKeyString]
        public const string sAddCaption = "Elrevia.Vcl.Design.TreeIntf:sAddCaption";
        [TResourceKeyString]
        public const string SUnnamedItemCaption = "Elrevia.Vcl.Design.TreeIntf:SUnnamedItemCaption";
        /// <summary>
        /// The %s placeholder is replaced through format-style substitution to produce a
        /// collection's display name.
        /// </summary>
        public const string CCollectionName = "<Collection.%s>";
        /// <summary>
        /// This array holds two image indices, 7 and 8, matching CUIControlSprigImage and
        /// CUIContainerSprigImage below.
        /// </summary>
        public static int[] CUIControlImageIndex = new int[] { 7, 8 };
        public const byte CCheckOutStateImage = 1;
        public const byte CCollectionSprigImage = 3;
        public const byte CComponentSprigImage = 4;
        public const byte CControlSprigImage = 6;
        public const byte CDataModuleSprigImage = 5;
        public const byte CFakeCollectionSprigImage = 1;
        public const byte CFakeSprigImage = 0;
        public const byte CFormSprigImage = 9;
        /// <summary>
        /// The sprig image constants here range from 0 to 9. Adding this offset of 10 moves an
        /// index past all of them.
        /// </summary>
        public const byte CGhostedOffset = 10;
        public const byte CNoStateImage = 0;
        public const byte CPersistentSprigImage = 2;
        public const byte CUIContainerSprigImage = 8;
        public const byte CUIControlSprigImage = 7;
        /// <summary>
        /// This flag defaults to false and is public, so other code can switch it at run time.
        /// </summary>
        public static bool GShowClassNameInTreeView = false;
        static Unit() {
            #region Requires Unit Initializations
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignMenus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Contnrs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.IniFiles.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            #endregion Requires Unit Initializations
            Elrevia.Delphi.Units.System.AddFinalization(Finalization);
            Initialization();
        }
        /// <summary>
        /// This is a public hook that this unit never assigns.
        /// </summary>
        public static TCopySprigGlyphFunc CopySprigGlyphFunc;
        internal static TSprigTypeList GSprigTypeList = null;
        internal static TSprigTypeList GRootSprigTypeList = null;
        /// <summary>
        /// Both overloads of RegisterSprigType add to the same GSprigTypeList, so class-keyed and
        /// interface-keyed registrations share one list for matching.
        /// </summary>
        public static void RegisterSprigType([In, TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass, [TAliasType(typeof(TSprigClass))] TSprig.MetaClass ASprigClass) {
            if (GSprigTypeList == null) GSprigTypeList = new TSprigTypeList();
            GSprigTypeList.Add(AClass, ASprigClass);
        }
        public static void RegisterSprigType([In] RuntimeTypeHandle[] AInterfaces, [TAliasType(typeof(TSprigClass))] TSprig.MetaClass ASprigClass) {
            if (GSprigTypeList == null) GSprigTypeList = new TSprigTypeList();
            GSprigTypeList.Add(AInterfaces, ASprigClass);
        }
        public static TSprig.MetaClass FindBestSprigClass([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass) {
            // TSprig is used as the minimum here, so any match that is a sprig class passes the
            // inheritance check.
            return FindBestSprigClass(AClass, TSprig.MetaClass.Instance);
        }
        [return: TAliasType(typeof(TSprigClass))]
        public static TSprig.MetaClass FindBestSprigClass([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass, [TAliasType(typeof(TSprigClass))] TSprig.MetaClass AMinimumSprigClass) {
            TSprig.MetaClass Result;
            Result = null;
            if (GSprigTypeList != null) {
                // A match is kept only if it inherits from AMinimumSprigClass. For example, if the
                // match is sprig class X and the minimum is Y, where X does not derive from Y, the
                // result is null, and no other entry is tried.
                Result = GSprigTypeList.Match(AClass);
                if (((object)Result != null) && !TInformant.InheritsFrom(Result, AMinimumSprigClass)) Result = null;
            }
            return Result;
        }
        public static void RegisterRootSprigType([In, TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass, [TAliasType(typeof(TRootSprigClass))] TRootSprig.MetaClass ASprigClass) {
            if (GRootSprigTypeList == null) GRootSprigTypeList = new TSprigTypeList();
            // Root sprig classes are stored in an ordinary TSprigTypeList by casting them to
            // TSprig.MetaClass.
            GRootSprigTypeList.Add(AClass, (TSprig.MetaClass)ASprigClass);
        }
        public static void RegisterRootSprigType([In] RuntimeTypeHandle[] AInterfaces, [TAliasType(typeof(TRootSprigClass))] TRootSprig.MetaClass ASprigClass) {
            if (GRootSprigTypeList == null) GRootSprigTypeList = new TSprigTypeList();
            GRootSprigTypeList.Add(AInterfaces, (TSprig.MetaClass)ASprigClass);
        }
        public static TRootSprig.MetaClass FindBestRootSprigClass([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass) {
            return FindBestRootSprigClass(AClass, TRootSprig.MetaClass.Instance);
        }
        [return: TAliasType(typeof(TRootSprigClass))]
        public static TRootSprig.MetaClass FindBestRootSprigClass([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass, [TAliasType(typeof(TRootSprigClass))] TRootSprig.MetaClass AMinimumSprigClass) {
            TRootSprig.MetaClass Result;
            Result = null;
            if (GRootSprigTypeList != null) {
                // The 'as' cast turns a match back into a root sprig metaclass. A match that is
                // not one becomes null before the minimum check runs.
                Result = GRootSprigTypeList.Match(AClass) as TRootSprig.MetaClass;
                if (((object)Result != null) && !TInformant.InheritsFrom(Result, AMinimumSprigClass)) Result = null;
            }
            return Result;
        }
        internal static void GroupChanged(int AGroup) {
            // Each list is checked for null first, so a group change that arrives before
            // registration, or after Finalization, changes nothing.
            if (GRootSprigTypeList != null) GRootSprigTypeList.FreeEditorGroup(AGroup);
            if (GSprigTypeList != null) GSprigTypeList.FreeEditorGroup(AGroup);
        }
        internal static int SortByIndex(TTreeNode Node1, TTreeNode Node2, [Elrevia.Vcl.Variant] object Data) {
            // Nodes sort in ascending ItemIndex order. For example, indices 2 and 5 give -3, so
            // the first node comes first. Both nodes must carry a TSprig in Data.
            return (Node1.Data as TSprig).ItemIndex() - (Node2.Data as TSprig).ItemIndex();
        }
        internal static int DefaultIndex(System.MarshalByRefObject AItem) {
            // This returns 0 for every item, whatever the argument.
            return 0;
        }
        internal static TRootSprigList GRootSprigList = null;
        public static TRootSprigList RootSprigList() {
            // The list is created on first call, and later calls return the same instance until
            // Finalization frees it.
            if (GRootSprigList == null) GRootSprigList = new TRootSprigList();
            return GRootSprigList;
        }
        public static void Finalization() {
            // FreeAndNil takes its argument by ref as an object, so each field is copied to a
            // local object first. The local is then assigned back, which leaves the field null
            // after the free.
            object RootSprigs = GRootSprigList as object;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref RootSprigs);
            GRootSprigList = RootSprigs as TRootSprigList;
            object SprigTypes = GSprigTypeList as object;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SprigTypes);
            GSprigTypeList = SprigTypes as TSprigTypeList;
            object RootSprigTypes = GRootSprigTypeList as object;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref RootSprigTypes);
            GRootSprigTypeList = RootSprigTypes as TSprigTypeList;
            // The handler is removed last. Until then, GroupChanged still sees the fields, which
            // are null after the frees above.
            Elrevia.Vcl.Design.DesignEditors.Unit.UnnotifyGroupChange(GroupChanged);
        }
        public static void Initialization() {
            // This is the registration that Finalization undoes, so both must name the same
            // GroupChanged method.
            Elrevia.Vcl.Design.DesignEditors.Unit.NotifyGroupChange(GroupChanged);
        }
    }
}
