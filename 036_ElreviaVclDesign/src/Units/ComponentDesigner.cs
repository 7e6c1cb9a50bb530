/*
 * Acts as the static hub for the component designer. The static constructor runs the initializers
 * of the units it depends on, registers Finalization, and then calls InitializeState.
 * InitializeState creates the shared tables, lists and events, and points the registration hooks
 * of Classes, DesignIntf and DesignEditors at handlers in this class. Those handlers fill
 * module-wide state (no-icon classes, design notifications, custom modules) that later queries
 * such as IsNoIconComponent and GroupChangeNotification read. Other helpers save a stream through
 * the designer's file system, move property values by type kind, and expose whatever
 * SetInternalComponentDesigners stored.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.ActnPalette;
using Elrevia.Vcl.Design.ComponentPalette;
using Elrevia.Vcl.Design.ComponentTree;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignMenus;
using Elrevia.Vcl.Design.DesignWindows;
using Elrevia.Vcl.Design.IdeCommon;
using Elrevia.Vcl.Design.MenuEditor;
using Elrevia.Vcl.Design.Strings;
using Elrevia.Vcl.Design.ToolUtils;
using Elrevia.Vcl.Design.Update;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Collections;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design.Units
{

    public sealed class ComponentDesigner
    {
        public const byte CompIconSize = 24;

        /// <summary>
        /// Each TResourceKeyString constant below is a lookup key, not display text.
        /// LoadResourceString resolves it against this class, as ValidateFrameInsert,
        /// RenameFileOrThrow and SafeSave do when building exception messages.
        /// </summary>
        [TResourceKeyString]
        public const string sAncestorClassName = "Elrevia.Vcl.Design.ComponentDesigner:sAncestorClassName";

        [TResourceKeyString]
        public const string sBlankName = "Elrevia.Vcl.Design.ComponentDesigner:sBlankName";

        [TResourceKeyString]
        public const string sCannotInherit = "Elrevia.Vcl.Design.ComponentDesigner:sCannotInherit";

        [TResourceKeyString]
        public const string sCannotInheritFrom = "Elrevia.Vcl.Design.ComponentDesigner:sCannotInheritFrom";

        [TResourceKeyString]
        public const string sCannotInheritFroms = "Elrevia.Vcl.Design.ComponentDesigner:sCannotInheritFroms";

        [TResourceKeyString]
        public const string sCantDeleteAncestor = "Elrevia.Vcl.Design.ComponentDesigner:sCantDeleteAncestor";

        [TResourceKeyString]
        public const string sCantDeleteComponent = "Elrevia.Vcl.Design.ComponentDesigner:sCantDeleteComponent";

        [TResourceKeyString]
        public const string sCantRename = "Elrevia.Vcl.Design.ComponentDesigner:sCantRename";

        [TResourceKeyString]
        public const string sRootMustHaveName = "Elrevia.Vcl.Design.ComponentDesigner:sRootMustHaveName";

        [TResourceKeyString]
        public const string sComponentAlreadyExists = "Elrevia.Vcl.Design.ComponentDesigner:sComponentAlreadyExists";

        [TResourceKeyString]
        public const string sReadOnlyError = "Elrevia.Vcl.Design.ComponentDesigner:sReadOnlyError";

        [TResourceKeyString]
        public const string sReadOnlySource = "Elrevia.Vcl.Design.ComponentDesigner:sReadOnlySource";

        [TResourceKeyString]
        public const string sRenamingAncestor = "Elrevia.Vcl.Design.ComponentDesigner:sRenamingAncestor";

        [TResourceKeyString]
        public const string sCannotPasteForm = "Elrevia.Vcl.Design.ComponentDesigner:sCannotPasteForm";

        [TResourceKeyString]
        public const string sRootClassNotFound = "Elrevia.Vcl.Design.ComponentDesigner:sRootClassNotFound";

        [TResourceKeyString]
        public const string sNestedInsertedInSelf = "Elrevia.Vcl.Design.ComponentDesigner:sNestedInsertedInSelf";

        [TResourceKeyString]
        public const string sAncestorDeleteWarning = "Elrevia.Vcl.Design.ComponentDesigner:sAncestorDeleteWarning";

        [TResourceKeyString]
        public const string sCannotInheritControl = "Elrevia.Vcl.Design.ComponentDesigner:sCannotInheritControl";

        [TResourceKeyString]
        public const string sCantSaveModuleWithAFixup = "Elrevia.Vcl.Design.ComponentDesigner:sCantSaveModuleWithAFixup";

        [TResourceKeyString]
        public const string sCantSaveModuleWithFixups = "Elrevia.Vcl.Design.ComponentDesigner:sCantSaveModuleWithFixups";

        [TResourceKeyString]
        public const string sRedirectLinks = "Elrevia.Vcl.Design.ComponentDesigner:sRedirectLinks";

        [TResourceKeyString]
        public const string sPasteError = "Elrevia.Vcl.Design.ComponentDesigner:sPasteError";

        [TResourceKeyString]
        public const string sMenuAlignToGrid = "Elrevia.Vcl.Design.ComponentDesigner:sMenuAlignToGrid";

        [TResourceKeyString]
        public const string sMenuBringToFront = "Elrevia.Vcl.Design.ComponentDesigner:sMenuBringToFront";

        [TResourceKeyString]
        public const string sMenuSendToBack = "Elrevia.Vcl.Design.ComponentDesigner:sMenuSendToBack";

        [TResourceKeyString]
        public const string sMenuRevert = "Elrevia.Vcl.Design.ComponentDesigner:sMenuRevert";

        [TResourceKeyString]
        public const string sMenuAlign = "Elrevia.Vcl.Design.ComponentDesigner:sMenuAlign";

        [TResourceKeyString]
        public const string sMenuSize = "Elrevia.Vcl.Design.ComponentDesigner:sMenuSize";

        [TResourceKeyString]
        public const string sMenuScale = "Elrevia.Vcl.Design.ComponentDesigner:sMenuScale";

        [TResourceKeyString]
        public const string sMenuTabOrder = "Elrevia.Vcl.Design.ComponentDesigner:sMenuTabOrder";

        [TResourceKeyString]
        public const string sMenuCreatOrder = "Elrevia.Vcl.Design.ComponentDesigner:sMenuCreatOrder";

        [TResourceKeyString]
        public const string sMenuFlipChildren = "Elrevia.Vcl.Design.ComponentDesigner:sMenuFlipChildren";

        [TResourceKeyString]
        public const string sSubMenuFlipChildrenAll = "Elrevia.Vcl.Design.ComponentDesigner:sSubMenuFlipChildrenAll";

        [TResourceKeyString]
        public const string sSubMenuFlipChidrenSelected = "Elrevia.Vcl.Design.ComponentDesigner:sSubMenuFlipChidrenSelected";

        [TResourceKeyString]
        public const string sMenuSaveAsTemplate = "Elrevia.Vcl.Design.ComponentDesigner:sMenuSaveAsTemplate";

        [TResourceKeyString]
        public const string sMenuViewAsText = "Elrevia.Vcl.Design.ComponentDesigner:sMenuViewAsText";

        [TResourceKeyString]
        public const string sMenuTextDFM = "Elrevia.Vcl.Design.ComponentDesigner:sMenuTextDFM";

        [TResourceKeyString]
        public const string sMenuTextXFM = "Elrevia.Vcl.Design.ComponentDesigner:sMenuTextXFM";

        [TResourceKeyString]
        public const string sCannotDeleteNonComponent = "Elrevia.Vcl.Design.ComponentDesigner:sCannotDeleteNonComponent";

        public static TRect EmptyRect;
        public static TPoint EmptyPoint;
        public static TRect OffScreenRect;
        public static TPoint OffScreenPoint;
        /// <summary>
        /// These four event objects are created in InitializeState and freed and set to null in
        /// Finalization, so they are only usable between those two calls.
        /// </summary>
        public static TEvRootActivatedEvent EvRootActivatedEvent;
        public static TEvent EvActiveRootModifiedEvent;
        public static TEvComponentRenamedEvent EvComponentRenamedEvent;
        public static TEvent EvDesignerDeactivated;

        /// <summary>
        /// Stays null until SetInternalComponentDesigners is called, and Designers() returns it as
        /// is.
        /// </summary>
        internal static IInternalComponentDesigners InternalDesigners;

        /// <summary>
        /// Maps a class's full type name to DefObj. The table is built case-insensitive, and a
        /// lookup of an unregistered name yields null, which IsNoIconComponent treats as "not
        /// registered".
        /// </summary>
        internal static Hashtable NoIconClasses;
        /// <summary>
        /// A non-null sentinel value, so that presence in NoIconClasses can be tested by comparing
        /// the indexer result with null.
        /// </summary>
        internal static object DefObj;
        /// <summary>
        /// Filled through DesignIntf.RegisterDesignNotificationProc. The same notification may
        /// appear more than once if it is registered twice.
        /// </summary>
        internal static IInterfaceList DesignNotifications;
        /// <summary>
        /// Holds CustomModuleEntry objects added by RegisterCustomModuleImp. Entries are freed one
        /// by one in GroupChangeNotification, and the list itself is freed in Finalization.
        /// </summary>
        internal static TList CustomModules;
        internal static int UniqueNumber;

        internal static readonly TStreamOwnership[] cOwnership;

        internal static readonly int[] OriginMap;

        static ComponentDesigner()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);

            // EmptyRect and EmptyPoint are all zeros. The off-screen rect collapses to the single
            // point (-100, -100), the same as OffScreenPoint.
            TRect localEmptyRect;
            localEmptyRect.Left = 0;
            localEmptyRect.Top = 0;
            localEmptyRect.Right = 0;
            localEmptyRect.Bottom = 0;
            EmptyRect = localEmptyRect;

            TPoint localEmptyPoint;
            localEmptyPoint.X = 0;
            localEmptyPoint.Y = 0;
            EmptyPoint = localEmptyPoint;

            TRect localOffScreenRect;
            localOffScreenRect.Left = -100;
            localOffScreenRect.Top = -100;
            localOffScreenRect.Right = -100;
            localOffScreenRect.Bottom = -100;
            OffScreenRect = localOffScreenRect;

            TPoint localOffScreenPoint;
            localOffScreenPoint.X = -100;
            localOffScreenPoint.Y = -100;
            OffScreenPoint = localOffScreenPoint;

            // Index 0 is soReference and index 1 is soOwned, so callers pick an ownership mode by
            // position.
            cOwnership = new TStreamOwnership[] { TStreamOwnership.soReference, TStreamOwnership.soOwned };

            // Identity table: element i holds i for i = 0, 1, 2.
            OriginMap = new int[] { 0, 1, 2 };

            // Run initialization methods of uses units
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Designer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DesignerTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DesignMenus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Update).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ToolUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IniFiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IStreams).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Events).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Proxies).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TreeIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StFilSys).TypeHandle);
            // Registered before InitializeState runs, so the cleanup hook is already in place once
            // the state it frees exists.
            Elrevia.Delphi.Units.System.RegisterFinalization(Finalization);

            // Must come last, after every dependency's initializer has run, because it assigns
            // hooks on DesignIntf, DesignEditors and Classes and registers editors through
            // DesignIntf and TreeIntf.
            InitializeState();
        }

        /// <summary>
        /// Installed as Classes.RegisterNoIconProc. A null array gives a count of 0, so nothing is
        /// added. Registering a class twice just overwrites the same key with the same sentinel.
        /// </summary>
        internal static void RegisterNoIcons(params ClassReference[] ComponentClasses)
        {
            int count = ComponentClasses != null ? ComponentClasses.Length : 0;
            for (int i = 0; i < count; i++)
                NoIconClasses[TObjectHelper.ClassInfo(ComponentClasses[i]).FullName] = DefObj;
        }

        /// <summary>
        /// Returns true when the component's exact class or one of its base classes below Component
        /// is in NoIconClasses. For a class C derived from a registered class B, the direct lookup
        /// of C misses, the walk starts at B, and the result is true. A null component gives false.
        /// </summary>
        public static bool IsNoIconComponent(Component Component)
        {
            bool result = Component != null &&
                NoIconClasses[TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Component)).FullName] != null;
            if (!result && Component != null)
            {
                Type ancestor = TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Component)).BaseType;
                if (ancestor != null)
                {
                    // The loop stops before testing Component itself, so only classes between the
                    // component's class and Component are checked. Component's own entry counts
                    // only through the exact-class lookup above.
                    do
                    {
                        if (ancestor.Equals(typeof(Component)))
                            break;

                        if (NoIconClasses[ancestor.FullName] != null)
                        {
                            result = true;
                            break;
                        }

                        ancestor = ancestor.BaseType;
                    } while (ancestor != null);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the environment it was given, unchanged.
        /// </summary>
        public static IDesignEnvironment ProtectEnvironment(IDesignEnvironment ADesignEnvironment)
        {
            IDesignEnvironment result;
            result = ADesignEnvironment;
            return result;
        }

        /// <summary>
        /// Installed as DesignIntf.RegisterDesignNotificationProc. It creates the list if it is
        /// missing and always appends, so it does not check for duplicates.
        /// </summary>
        internal static void RegisterDesignNotification(IDesignNotification DesignNotification)
        {
            if (DesignNotifications == null)
                DesignNotifications = new TInterfaceList();

            DesignNotifications.Add(DesignNotification);
        }

        /// <summary>
        /// Installed as DesignIntf.UnregisterDesignNotificationProc. It removes every entry equal
        /// to the argument, not just the first. Walking from the end means deleting index i never
        /// shifts an index the loop has yet to visit.
        /// </summary>
        internal static void UnregisterDesignNotification(IDesignNotification DesignNotification)
        {
            for (int i = DesignNotifications.GetCount() - 1; i >= 0; i--)
            {
                if (DesignNotifications.Get(i) == DesignNotification)
                    DesignNotifications.Delete(i);
            }
        }

        /// <summary>
        /// Installed as DesignIntf.RegisterCustomModuleProc. It records which factory serves which
        /// base class within a group, and also registers the base class through
        /// Classes.RegisterClass.
        /// </summary>
        internal static void RegisterCustomModuleImp(int Group, [TAliasType(typeof(ClassReference))] ClassReference ComponentBaseClass, TBaseCustomModule.CustomModuleFactory CustomModuleClass)
        {
            CustomModules.Add(new CustomModuleEntry(Group, CustomModuleClass, ComponentBaseClass));
            Classes.RegisterClass(ComponentBaseClass);
        }

        /// <summary>
        /// Subscribed through DesignEditors.NotifyGroupChange in InitializeState and unsubscribed
        /// in Finalization. It drops and frees every custom-module entry whose Group matches. The
        /// loop runs backward so deletions do not skip entries.
        /// </summary>
        internal static void GroupChangeNotification(int Group)
        {
            for (int i = CustomModules.Count - 1; i >= 0; i--)
            {
                CustomModuleEntry entry = CustomModules[i] as CustomModuleEntry;
                if (entry.Group == Group)
                {
                    CustomModules.Delete(i);
                    entry.Free();
                }
            }
        }

        /// <summary>
        /// Depth-first search over the owned components. A match needs the exact class
        /// (object.Equals on class references), so an instance of a subclass of Cls does not match.
        /// The recursion depth equals the depth of the ownership tree.
        /// </summary>
        internal static bool ContainsComponentOfClass(Component Component, [TAliasType(typeof(ClassReference))] ClassReference Cls)
        {
            if (object.Equals(TObjectHelper.ClassType(Component), Cls))
                return true;

            int count = TComponentHelper.get_ComponentCount(Component);
            for (int i = 0; i < count; i++)
            {
                Component child = TComponentHelper.get_Components(Component, i);
                if (ContainsComponentOfClass(child, Cls))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Throws when the component being inserted, or anything it owns at any depth, has exactly
        /// the root's class. That would place an instance of the root's class inside itself.
        /// </summary>
        internal static void ValidateFrameInsert(Component Component, Component Root)
        {
            if (ContainsComponentOfClass(Component, TObjectHelper.ClassType(Root)))
                throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(ComponentDesigner), sNestedInsertedInSelf));
        }

        /// <summary>
        /// Throws only when OldFile exists and the rename fails. A missing OldFile is skipped
        /// silently, which lets SafeSave rename over a name that has no file yet. The message is
        /// formatted with OldFile and NewFile.
        /// </summary>
        internal static void RenameFileOrThrow(ref DesignerFileSystemState state, string OldFile, string NewFile)
        {
            if (state.Designer.FileSystemFileExists(state.AFileSystem, OldFile) &&
            !state.Designer.FileSystemRenameFile(state.AFileSystem, OldFile, NewFile))
                throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.ClassOf(typeof(Exception).TypeHandle),
                          Elrevia.Delphi.Units.System.LoadResourceString(typeof(ComponentDesigner), sCantRename),
                          new object[] { OldFile, NewFile });
        }

        /// <summary>
        /// Writes Stream to AName through the designer's file-system layer and returns the file's
        /// age after saving. On the success path a copy of the data is fully written to a temporary
        /// file before the existing file is deleted or moved aside.
        /// </summary>
        internal static int SafeSave(TStream Stream, string AFileSystem, IInternalComponentDesigner Designer, string AName, int ModifiedTime, int DiskTime)
        {
            DesignerFileSystemState state = new DesignerFileSystemState();
            state.Designer = Designer;
            state.AFileSystem = AFileSystem;
            TStream tempStream;
            int result;
            string tempName = state.Designer.FileSystemGetTempFileName(state.AFileSystem, AName);
            // A backup is planned only when ModifiedTime is not -1 and differs from DiskTime. For
            // example, ModifiedTime 500 and DiskTime 400 produce a backup name, while 500 and 500,
            // or -1, leave it empty.
            string BackupName = ModifiedTime != -1 && ModifiedTime != DiskTime ? state.Designer.FileSystemGetBackupName(state.AFileSystem, AName) : "";

            // Both read-only checks run before any file is written, so a read-only target or
            // backup aborts the save with no temporary file left behind.
            if (state.Designer.FileSystemIsReadOnly(state.AFileSystem, AName))
                throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.ClassOf(typeof(Exception).TypeHandle),
                          Elrevia.Delphi.Units.System.LoadResourceString(typeof(ComponentDesigner), sReadOnlyError),
                          new object[] { AName });

            if (!string.IsNullOrEmpty(BackupName) && state.Designer.FileSystemIsReadOnly(state.AFileSystem, BackupName))
                throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.ClassOf(typeof(Exception).TypeHandle),
                          Elrevia.Delphi.Units.System.LoadResourceString(typeof(ComponentDesigner), sReadOnlyError),
                          new object[] { BackupName });

            // If opening, copying or stamping the temporary file fails, the temporary file is
            // deleted and the original exception is rethrown. The target file has not been touched
            // at that point.
            try
            {
                tempStream = state.Designer.FileSystemFileOpen(state.AFileSystem, tempName, 65535);
                try
                {
                    tempStream.CopyFrom(Stream, 0L);
                    // The temporary file gets ModifiedTime as its date only when a time was
                    // supplied. -1 leaves the date the file system assigned.
                    if (ModifiedTime != -1)
                        state.Designer.FileSystemSetDate(state.AFileSystem, tempStream, ModifiedTime);
                }
                finally
                {
                    tempStream.Free();
                }
            }
            catch (Exception)
            {
                state.Designer.FileSystemDeleteFile(state.AFileSystem, tempName);
                throw;
            }

            try
            {
                // With a backup name and backups enabled in the environment, the previous backup
                // is removed and the current file becomes the new backup. Otherwise the current
                // file is simply deleted. Either way the name is free for the final rename.
                if (!string.IsNullOrEmpty(BackupName) && state.Designer.Environment.CreateBackupFile())
                {
                    state.Designer.FileSystemDeleteFile(state.AFileSystem, BackupName);
                    RenameFileOrThrow(ref state, AName, BackupName);
                }
                else
                {
                    state.Designer.FileSystemDeleteFile(state.AFileSystem, AName);
                }

                // The temporary file takes the target name last. If this rename fails,
                // RenameFileOrThrow raises and the temporary file remains under its own name.
                RenameFileOrThrow(ref state, tempName, AName);
            }
            finally
            {
                // The age is read in a finally block, so it runs even when a rename throws. The
                // value is only returned when no exception is propagating.
                result = state.Designer.FileSystemFileAge(state.AFileSystem, AName);
            }

            return result;
        }

        /// <summary>
        /// Delegates to NonAncestorNameCollector and frees the collector in a finally block, so it
        /// is released even if NameList throws.
        /// </summary>
        internal static string GetNonAncestorNames(Component Component)
        {
            NonAncestorNameCollector collector = new NonAncestorNameCollector(Component);
            try
            {
                return collector.NameList();
            }
            finally
            {
                collector.Free();
            }
        }

        /// <summary>
        /// True only when both arguments support IImplementation and their GetInstance results are
        /// equal. If either one lacks the interface, the result is false. Short-circuit evaluation
        /// means the second cast is only reached after both queries succeed.
        /// </summary>
        internal static bool SameImplementation([IInterface] object Intf1, [IInterface] object Intf2)
        {
            object impl1;
            object impl2;
            return SysUtils.Supports(Intf1, typeof(IImplementation).TypeHandle, out impl1) &&
                   SysUtils.Supports(Intf2, typeof(IImplementation).TypeHandle, out impl2) &&
                   object.Equals((impl1 as IImplementation).GetInstance(), (impl2 as IImplementation).GetInstance());
        }

        public static IComponentDesigners Designers()
        {
            IComponentDesigners result = InternalDesigners;
            return result;
        }

        /// <summary>
        /// Requires SetInternalComponentDesigners to have been called first, because it calls a
        /// method on the result of Designers() with no null check.
        /// </summary>
        public static IComponentDesigner ActiveDesigner()
        {
            IComponentDesigner result = Designers().GetActiveDesigner();
            return result;
        }

        public static IRoot ActiveRoot()
        {
            // Yields null when there is no active designer. Otherwise it asks the designer for its
            // active root.
            IRoot result = ActiveDesigner() != null ? ActiveDesigner().GetActiveRoot() : null;
            return result;
        }

        public static void SetInternalComponentDesigners(IInternalComponentDesigners AInternalDesigners)
        {
            InternalDesigners = AInternalDesigners;
        }

        /// <summary>
        /// Writes Value into the published property PropInfo on Instance, choosing the setter by
        /// the property's type kind. It returns false without touching the instance for any other
        /// kind, such as class properties. ComponentRoot.Modified is called only when a setter ran.
        /// </summary>
        internal static bool SetPropertyValue(object Instance, TComponentRoot ComponentRoot, MemberInfo PropInfo, object Value)
        {
            bool result = true;
            switch (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropInfo)))
            {
                case TTypeKind.tkInteger:
                case TTypeKind.tkChar:
                case TTypeKind.tkEnumeration:
                case TTypeKind.tkSet:
                case TTypeKind.tkWChar:
                    int ordValue;
                    // The value is converted to the property's declared ordinal width first, then
                    // widened to int for SetOrdProp. For example, a value of 300 for an otUByte
                    // property makes Convert.ToByte throw OverflowException, while 200 passes and
                    // is stored as 200. An ordinal type not listed falls to 0.
                    switch (TypInfo.GetTypeData(TPropInfoHelper.PropType(PropInfo)).OrdType())
                    {
                        case TOrdType.otSByte:
                            ordValue = Convert.ToSByte(Value);
                            break;
                        case TOrdType.otUByte:
                            ordValue = Convert.ToByte(Value);
                            break;
                        case TOrdType.otSWord:
                            ordValue = Convert.ToInt16(Value);
                            break;
                        case TOrdType.otUWord:
                            ordValue = Convert.ToUInt16(Value);
                            break;
                        case TOrdType.otSLong:
                            ordValue = Convert.ToInt32(Value);
                            break;
                        case TOrdType.otULong:
                            ordValue = Convert.ToInt32(Value);
                            break;
                        default:
                            ordValue = 0;
                            break;
                    }

                    TypInfo.SetOrdProp(Instance, PropInfo, ordValue);
                    break;
                case TTypeKind.tkString:
                case TTypeKind.tkLString:
                case TTypeKind.tkWString:
                    // A non-string Value becomes null through the as cast, and null is what gets
                    // passed to SetStrProp.
                    string strValue = Value as string;
                    TypInfo.SetStrProp(Instance, PropInfo, strValue);
                    break;
                case TTypeKind.tkFloat:
                    // This is an unboxing cast, so Value must be a boxed double. A boxed int, for
                    // example, throws InvalidCastException.
                    double floatValue = (double)Value;
                    TypInfo.SetFloatProp(Instance, PropInfo, floatValue);
                    break;
                case TTypeKind.tkMethod:
                    // For event properties, Value carries a method name. The root builds a method
                    // for that name using the property's type data, and that method is assigned.
                    string Name = Value as string;
                    TMethod method = ComponentRoot.CreateMethod(Name, TPropInfoHelper.TypeData(PropInfo));
                    TypInfo.SetMethodProp(Instance, PropInfo, method);
                    break;
                case TTypeKind.tkVariant:
                    object variantValue = Value;
                    TypInfo.SetVariantProp(Instance, PropInfo, variantValue);
                    break;
                default:
                    result = false;
                    break;
            }

            if (result)
                ComponentRoot.Modified();

            return result;
        }

        /// <summary>
        /// Reads the property back into Value, mirroring SetPropertyValue for the same kinds plus
        /// class properties. For unhandled kinds it returns false and leaves Value as it was.
        /// </summary>
        internal static bool GetPropertyValue(object Instance, TComponentRoot FComponentRoot, MemberInfo PropInfo, ref object Value)
        {
            bool result = true;
            switch (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropInfo)))
            {
                case TTypeKind.tkInteger:
                case TTypeKind.tkChar:
                case TTypeKind.tkEnumeration:
                case TTypeKind.tkSet:
                case TTypeKind.tkWChar:
                    Value = TypInfo.GetOrdProp(Instance, PropInfo);
                    break;
                case TTypeKind.tkClass:
                    // Only objects that derive from MarshalByRefObject but are not Components are
                    // wrapped in a TOTAComponent bound to the root. A null object or a Component
                    // sets Value to null, yet the method still returns true.
                    object Obj = TypInfo.GetObjectProp(Instance, PropInfo, null);
                    if (Obj != null && (Obj is MarshalByRefObject) && !(Obj is Component))
                        Value = new TOTAComponent((MarshalByRefObject)Obj, FComponentRoot);
                    else
                        Value = null;

                    break;
                case TTypeKind.tkString:
                case TTypeKind.tkLString:
                case TTypeKind.tkWString:
                    Value = TypInfo.GetStrProp(Instance, PropInfo);
                    break;
                case TTypeKind.tkFloat:
                    Value = TypInfo.GetFloatProp(Instance, PropInfo);
                    break;
                case TTypeKind.tkMethod:
                    TMethod method = TypInfo.GetMethodProp(Instance, PropInfo);
                    // Event properties come back as the method name the root reports for the
                    // stored method, the reverse of CreateMethod in SetPropertyValue.
                    Value = FComponentRoot.GetMethodName(method);
                    break;
                case TTypeKind.tkVariant:
                    Value = TypInfo.GetVariantProp(Instance, PropInfo);
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Called once from InitializeState. It registers the component, component-name and
        /// date-time property editors, the selection editor for MarshalByRefObject, and the tree
        /// sprig types for persistent objects, collections, collection items, components and roots.
        /// </summary>
        internal static void RegisterEditors()
        {
            // A null class and an empty property name register this editor for every
            // Component-typed property, whatever its owner or name.
            DesignIntf.RegisterPropertyEditor(typeof(Component), null, "",
                         TComponentProperty.ComponentPropertyClass.Instance);
            // Narrower than the previous registration: it applies only to the property named Name
            // of type TComponentName on Component classes.
            DesignIntf.RegisterPropertyEditor(typeof(TComponentName), Elrevia.Delphi.Units.System.ClassOf(typeof(Component).TypeHandle), "Name",
                         TComponentNameProperty.ComponentNamePropertyClass.Instance);
            DesignIntf.RegisterPropertyEditor(typeof(TDateTime), null, "", TDateTimeProperty.DateTimePropertyClass.Instance);
            DesignIntf.RegisterSelectionEditor(Elrevia.Delphi.Units.System.ClassOf(typeof(MarshalByRefObject).TypeHandle),
                         TEditActionSelectionEditor.EditActionSelectionEditorClass.Instance);
            TreeIntf.RegisterSprigType(Elrevia.Delphi.Units.System.ClassOf(typeof(MarshalByRefObject).TypeHandle), TPersistentSprig.PersistentSprigClass.Instance);
            TreeIntf.RegisterSprigType(TCollection.CollectionClassReference.Instance, TCollectionSprig.CollectionSprigClass.Instance);
            TreeIntf.RegisterSprigType(TCollectionItem.CollectionItemClassReference.Instance, TCollectionItemSprig.CollectionItemSprigClass.Instance);
            TreeIntf.RegisterSprigType(Elrevia.Delphi.Units.System.ClassOf(typeof(Component).TypeHandle), TComponentSprig.ComponentSprigClass.Instance);
            TreeIntf.RegisterRootSprigType(Elrevia.Delphi.Units.System.ClassOf(typeof(MarshalByRefObject).TypeHandle), TRootSprig.RootSprigClass.Instance);
        }

        /// <summary>
        /// Does nothing when the project is null or does not provide an ITypeResolutionService.
        /// Otherwise it asks that service to reference the assembly.
        /// </summary>
        public static void AddReferencesToProject(Elrevia.Studio.ToolsAPI.IOTAProject Project, AssemblyName Assembly)
        {
            if (Project != null)
            {
                ITypeResolutionService Trs = Project.GetService(typeof(ITypeResolutionService)) as ITypeResolutionService;                
                if (Trs != null)
                    Trs.ReferenceAssembly(Assembly);
            }
        }

        /// <summary>
        /// Registered with RegisterFinalization in the static constructor. It undoes the hooks
        /// InitializeState installed and releases the shared objects.
        /// </summary>
        public static void Finalization()
        {
            StFilSys.Unregister();
            DesignEditors.GetTopLevelComponentFunc = null;
            DesignEditors.UnnotifyGroupChange(GroupChangeNotification);
            // FreeAndNil needs a ref object, so each event is copied to a local, freed and cleared
            // there, and the now-null local is cast back. This leaves every event field null.
            object objRef = EvRootActivatedEvent;
            SysUtils.FreeAndNil(ref objRef);
            EvRootActivatedEvent = objRef as TEvRootActivatedEvent;
            object objRef2 = EvActiveRootModifiedEvent;
            SysUtils.FreeAndNil(ref objRef2);
            EvActiveRootModifiedEvent = objRef2 as TEvent;
            object objRef3 = EvComponentRenamedEvent;
            SysUtils.FreeAndNil(ref objRef3);
            EvComponentRenamedEvent = objRef3 as TEvComponentRenamedEvent;
            object objRef4 = EvDesignerDeactivated;
            SysUtils.FreeAndNil(ref objRef4);
            EvDesignerDeactivated = objRef4 as TEvent;
            // The list is freed but the field still holds its reference.
            CustomModules.Free();
        }

        /// <summary>
        /// The order here matters. The table, sentinel and lists exist before the hooks that fill
        /// them are published to Classes and DesignIntf, and RegisterEditors runs after that.
        /// </summary>
        public static void InitializeState()
        {
            // The case-insensitive hash provider and comparer make no-icon lookups ignore the
            // letter case of type names.
            NoIconClasses = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
            DefObj = new object();
            DesignNotifications = new TInterfaceList();
            Classes.RegisterNoIconProc = RegisterNoIcons;
            CustomModules = new TList();
            DesignIntf.RegisterCustomModuleProc = RegisterCustomModuleImp;
            DesignEditors.NotifyGroupChange(GroupChangeNotification);
            DesignIntf.RegisterDesignNotificationProc = RegisterDesignNotification;
            DesignIntf.UnregisterDesignNotificationProc = UnregisterDesignNotification;
            EvRootActivatedEvent = new TEvRootActivatedEvent();
            EvActiveRootModifiedEvent = new TEvent();
            EvComponentRenamedEvent = new TEvComponentRenamedEvent();
            EvDesignerDeactivated = new TEvent();
            RegisterEditors();
        }

        class DesignerTypeRefs
        {
            TNotifyCode TNotifyCode;
            IDatedStream IDatedStream;
            IFile IFile;
            TGetRootProc TGetRootProc;
            IInternalPaletteItem IInternalPaletteItem;
            ICompInfo ICompInfo;
            Elrevia.Studio.ToolsAPI.OTAAffect TAffect;
            Elrevia.Studio.ToolsAPI.OTASizeAffect TSizeAffect;
            Elrevia.Studio.ToolsAPI.IOTAAlignable IAlignable;
            Elrevia.Studio.ToolsAPI.IOTAScaleable IScaleable;
            Elrevia.Studio.ToolsAPI.IOTATabOrderable ITabOrderable;
            Elrevia.Studio.ToolsAPI.IOTACreateOrderable ICreateOrderable;
            IFlipChildren IFlipChildren;
            IRoot IRoot;
            IDesignWindow IDesignWindowActions;
            IComponentDesigner IComponentDesigner;
            string[] TStringArray;
            IComponentDesigners IComponentDesigners;
            IInternalComponentDesigner IInternalComponentDesigner;
            IInternalComponentContainer IInternalComponentContainer;
            IInternalComponentContainerParent IInternalComponentContainerParent;
            IInteropDesignerHolder IInteropDesignerHolder;
            IInternalComponentDesigners IInternalComponentDesigners;
            TDesignDialog TDesignDialog;
            TDesignCommand TDesignCommand;
            TDesignerOptions TDesignerOptions;
            IDesignEnvironment IDesignEnvironment;
            IDesignerModule IDesignerModule;
            IInterfaceDesigner IInterfaceDesigner;
            IInternalRoot IInternalRoot;
            TDesignSurfaceOptions TDesignSurfaceOptions;
            IComponentDesignSurface IComponentDesignSurface;
            ISurfaceHost ISurfaceHost;
            IInternalFormEditorNotifier IInternalFormEditorNotifier;
            IInternalFormEditor IInternalFormEditor;
            TSelections TSelections;
            TRenameItem TRenameItem;
            TRenames TRenames;
            TEventItem TEventItem;
            TEvents TEvents;
            TRootReadErrorResult TRootReadErrorResult;
            TRecoveryResult TRecoveryResult;
            TQueryRedirectLinksResult TQueryRedirectLinksResult;
            TDeleteWarnResult TDeleteWarnResult;
            Component[] TComponentArray;
            TIterateMethodsProc TIterateMethodsProc;
            TComponentRoot TComponentRoot;
            IRootListUpdate IRootListUpdate;
            IInternalItem IInternalItem;
            TInternalItem TInternalItem;
            TComponentItem TComponentItem;
            TNonControlItem TNonControlItem;
            TComponentDesigner TComponentDesigner;
            TIStreamAdapter TIStreamAdapter;
            TUCOMIStreamAdapter TUCOMIStreamAdapter;
            TDatedStreamAdapter TDatedStreamAdapter;
            TCompInfo TCompInfo;
            TRootActivatedEvent TRootActivatedEvent;
            TEvRootActivatedEvent TEvRootActivatedEvent;
            TComponentRenamedEvent TComponentRenamedEvent;
            TEvComponentRenamedEvent TEvComponentRenamedEvent;
            TEnvironmentTools TEnvironmentTools;
            ECannotDeleteNonComponentException ECannotDeleteNonComponentException;
        }
    }
}
