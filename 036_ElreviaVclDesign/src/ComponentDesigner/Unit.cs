/*
 * Holds the component designer's shared state and helpers: resource keys for its messages, shared
 * event objects, a case-insensitive set of class names registered through RegisterNoIcon, a list
 * of custom module registrations, and a list of design notification sinks. The static constructor
 * sets fixed rectangles and points, forces the class constructors of the units it depends on,
 * queues Finalization with the runtime and then calls Initialization. Initialization creates the
 * shared lists and events and hooks RegisterNoIcon, RegisterCustomModule, GroupChanged and the
 * notification procedures into other units, so their calls land here. Other helpers save a stream
 * to a file through a temporary file and optional backup, read and write published properties by
 * type kind, and check that a component's owned tree does not repeat a class.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignMenus;
using Elrevia.Vcl.Design.Designer;
using Elrevia.Vcl.Design.DesignerTypes;
using Elrevia.Vcl.Design.Events;
using Elrevia.Vcl.Design.IStreams;
using Elrevia.Vcl.Design.ToolUtils;
using Elrevia.Vcl.Design.Update;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Math;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using System;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.ComponentDesigner
{
  using TTypeKind = Elrevia.Vcl.TypInfo.TTypeKind;
  using TOrdType = Elrevia.Vcl.TypInfo.TOrdType;
  using Convert = System.Convert;
  public partial class Unit
  {
    public const byte CompIconSize = 24;

    /// <summary>
    /// Each sXxx constant below is a resource key, not display text; callers pass it to
    /// LoadResString with typeof(Unit) to get the message, as CheckNotNestedInSelf, RenameFile and
    /// SaveStreamToFile do.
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

    /// <summary>
    /// All-zero rectangle and point, set explicitly in the static constructor.
    /// </summary>
    public static Elrevia.Vcl.Types.TRect EmptyRect;

    public static Elrevia.Vcl.Types.TPoint EmptyPoint;

    /// <summary>
    /// Every edge of OffScreenRect is -100, so it has zero width and height and sits at
    /// (-100,-100), the same spot as OffScreenPoint.
    /// </summary>
    public static Elrevia.Vcl.Types.TRect OffScreenRect;

    public static Elrevia.Vcl.Types.TPoint OffScreenPoint;

    /// <summary>
    /// Shared event objects created in Initialization and released with FreeAndNil in Finalization,
    /// which also sets each field back to null.
    /// </summary>
    public static TEvRootActivatedEvent EvRootActivatedEvent;

    public static TEvent EvActiveRootModifiedEvent;

    public static TEvComponentRenamedEvent EvComponentRenamedEvent;

    public static TEvent EvDesignerDeactivated;

    /// <summary>
    /// Set through SetInternalComponentDesigners; Designers and the active-designer helpers read
    /// it.
    /// </summary>
    internal static IInternalComponentDesigners internalDesigners;

    /// <summary>
    /// Keyed by full class name with a case-insensitive comparer, so names differing only in letter
    /// case share one entry; RegisterNoIcon stores noIconMarker as each value.
    /// </summary>
    internal static Hashtable noIconClasses;

    /// <summary>
    /// Any non-null object works here, because IsNoIconComponent only tests lookups against null.
    /// </summary>
    internal static object noIconMarker;

    /// <summary>
    /// Registered IDesignNotification sinks; UnregisterDesignNotification matches entries by
    /// reference.
    /// </summary>
    internal static IInterfaceList designNotifications;

    /// <summary>
    /// Holds TCustomModuleReg entries: GroupChanged frees the entries it removes, and Finalization
    /// frees the list.
    /// </summary>
    internal static TList customModules;

    internal static int counter;

    /// <summary>
    /// Set in the static constructor: two ownership values in the order soReference, soOwned, and
    /// indexValues holding 0, 1, 2.
    /// </summary>
    internal static readonly TStreamOwnership[] streamOwnerships;

    internal static readonly int[] indexValues;

    static Unit()
    {
      EmptyRect.Left = 0;
      EmptyRect.Top = 0;
      EmptyRect.Right = 0;
      EmptyRect.Bottom = 0;
      EmptyPoint.X = 0;
      EmptyPoint.Y = 0;
      OffScreenRect.Left = -100;
      OffScreenRect.Top = -100;
      OffScreenRect.Right = -100;
      OffScreenRect.Bottom = -100;
      OffScreenPoint.X = -100;
      OffScreenPoint.Y = -100;
      streamOwnerships = new TStreamOwnership[] {TStreamOwnership.soReference, TStreamOwnership.soOwned};
      indexValues = new int[] {0, 1, 2};
      // Forces the class constructors of the units this code calls into, so their static state
      // exists before Initialization uses it.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Designer.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignerTypes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignMenus.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Update.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ToolUtils.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.IniFiles.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.IStreams.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Events.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Proxies.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.StFilSys.Unit).TypeHandle);
      // Finalization is queued before Initialization runs, and Initialization comes last so every
      // dependency above is ready when it hooks into other units.
      Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
      Initialization();
    }

    /// <summary>
    /// Records each given class's full name in noIconClasses; Initialization installs this as
    /// RegisterNoIconProc. A null or empty array gives d = -1, so the loop is skipped, and
    /// registering a class again just overwrites its entry.
    /// </summary>
    internal static void RegisterNoIcon([In] params ClassReference[] c)
    {
      int f = 0;
      int d = (c != null ? c.Length : 0) - 1;
      int e = f;
      if (d >= e)
      {
        // d becomes one past the last index and serves as the stop value: for three classes d goes
        // from 2 to 3 and the loop visits e = 0, 1, 2.
        d++;
        do
        {
          noIconClasses[TObjectHelper.ClassInfo(c[e]).FullName] = noIconMarker;
          e++;
        }
        while (e != d);
      }
    }

    /// <summary>
    /// Returns true if the component's own class or any ancestor below Component was registered
    /// through RegisterNoIcon; a null component gives false.
    /// </summary>
    public static bool IsNoIconComponent(Component Component)
    {
      int e;
      // The Hashtable indexer yields null for a missing key, so e is 1 only when the exact class
      // was registered.
      if (Component == null || noIconClasses[TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Component)).FullName] == null) e = 0;
      else e = 1;
      Type c;
      bool d = e != 0;
      // Ancestors are walked only when the exact class missed.
      if (!d && Component != null)
      {
        c = TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Component)).BaseType;
        if (c != null)
          do
          {
            // The walk stops at Component itself, so Component and classes above it are never
            // looked up. For B derived from A derived from Component, with only A registered, B
            // misses, A hits and the result is true.
            if (c.Equals(typeof(Component)))
            {
              break;
            }

            if (noIconClasses[c.FullName] != null)
            {
              d = true;
              break;
            }

            c = c.BaseType;
          }
          while (c != null);
      }

      return d;
    }

    /// <summary>
    /// Returns the environment it is given, unchanged.
    /// </summary>
    public static IDesignEnvironment ProtectEnvironment([In] IDesignEnvironment ADesignEnvironment)
    {
      return ADesignEnvironment;
    }

    internal static void RegisterDesignNotification([In] Elrevia.Vcl.Design.DesignIntf.IDesignNotification c)
    {
      // The list is created on demand if it is null when a sink registers.
      if (designNotifications == null) designNotifications = new TInterfaceList();
      designNotifications.Add(c);
    }

    internal static void UnregisterDesignNotification([In] Elrevia.Vcl.Design.DesignIntf.IDesignNotification c)
    {
      // Walks from the last index down to 0 so a Delete does not shift entries not yet visited;
      // every entry that is the same object as c is removed, and an empty list skips the loop.
      int d = designNotifications.GetCount() - 1;
      if (d >= 0)
        do
        {
          if ((object)designNotifications.Get(d) == (object)c) designNotifications.Delete(d);
          d--;
        }
        while (d != -1);
    }

    /// <summary>
    /// Installed as RegisterCustomModuleProc by Initialization. Stores group c, module class e and
    /// component class d in a new TCustomModuleReg, and also registers d through RegisterClass.
    /// </summary>
    internal static void RegisterCustomModule(int c, [TAliasType(typeof(Elrevia.Vcl.Classes.TComponentClass))] ClassReference d, [TAliasType(typeof(Elrevia.Vcl.Design.DesignIntf.TCustomModuleClass))] Elrevia.Vcl.Design.DesignIntf.TBaseCustomModule.bw e)
    {
      customModules.Add(new TCustomModuleReg(c, e, d));
      Elrevia.Vcl.Classes.Unit.RegisterClass(d);
    }

    /// <summary>
    /// Hooked through NotifyGroupChange in Initialization; removes and frees every registration
    /// whose Group equals c. Iterating downward keeps the indices of unvisited entries valid: with
    /// groups [5, 7, 5] and c = 5, index 2 and then index 0 are removed, leaving [7].
    /// </summary>
    internal static void GroupChanged(int c)
    {
      int d = customModules.Count - 1;
      if (d >= 0)
        do
        {
          TCustomModuleReg e = customModules[d] as TCustomModuleReg;
          if (e.Group == c)
          {
            customModules.Delete(d);
            // The entry is removed from the list before Free, so the list never holds a freed
            // object.
            e.Free();
          }

          d--;
        }
        while (d != -1);
    }

    /// <summary>
    /// Depth-first search of c and every component it owns, at any depth, for an exact class match;
    /// descendants of d do not count. Returns at the first hit.
    /// </summary>
    internal static bool ContainsClass(Component c, [In] [TAliasType(typeof(Elrevia.Delphi.TClass))] ClassReference d)
    {
      if (object.Equals(TObjectHelper.ClassType(c), d)) return true;
      int e = Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(c);
      for (int g = 0; g < e; g++)
      {
        Component f = Elrevia.Vcl.Classes.TComponentHelper.get_Components(c, g);
        if (ContainsClass(f, d)) return true;
      }

      return false;
    }

    /// <summary>
    /// Throws the sNestedInsertedInSelf message when c or anything it owns, at any depth, has
    /// exactly the class of d.
    /// </summary>
    internal static void CheckNotNestedInSelf(Component c, Component d)
    {
      if (ContainsClass(c, TObjectHelper.ClassType(d))) throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), sNestedInsertedInSelf));
    }

    /// <summary>
    /// Renames only when the source d exists, so a missing source is skipped without error. When
    /// the rename is attempted and fails, an exception is raised with both names as format
    /// arguments.
    /// </summary>
    internal static void RenameFile([In] ref ak c, [In] string d, [In] string e)
    {
      if (c.Designer.FileSystemFileExists(c.AFileSystem, d) && !c.Designer.FileSystemRenameFile(c.AFileSystem, d, e))
      {
        ClassReference g = Elrevia.Delphi.Units.System.GetClassReference(typeof(Exception).TypeHandle);
        string h = Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), sCantRename);
        object[] f = new object[] {d, e};
        throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(g, h, f);
      }
    }

    /// <summary>
    /// Writes stream c to file f on file system d through designer e, then returns the file's age
    /// from FileSystemFileAge. Data goes to a temporary file first, and the existing file is moved
    /// or deleted only after that write succeeds, so a failed write leaves f in place. g is a file
    /// date to stamp, or -1 to leave the date as written.
    /// </summary>
    internal static int SaveStreamToFile(Elrevia.Vcl.Classes.TStream c, [In] string d, [In] IInternalComponentDesigner e, [In] string f, int g)
    {
      ak h;
      h.Designer = e;
      h.AFileSystem = d;
      Elrevia.Vcl.Classes.TStream i;
      string k = h.Designer.FileSystemGetTempFileName(h.AFileSystem, f);
      string l = h.Designer.FileSystemGetBackupName(h.AFileSystem, f);
      // Both the target and its backup name are checked before anything is written, since both are
      // renamed over later; either being read-only raises sReadOnlyError with that file's name.
      if (h.Designer.FileSystemIsReadOnly(h.AFileSystem, f))
      {
        ClassReference x = Elrevia.Delphi.Units.System.GetClassReference(typeof(Exception).TypeHandle);
        string y = Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), sReadOnlyError);
        object[] m = new object[] {f};
        throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(x, y, m);
      }

      if (h.Designer.FileSystemIsReadOnly(h.AFileSystem, l))
      {
        ClassReference @as = Elrevia.Delphi.Units.System.GetClassReference(typeof(Exception).TypeHandle);
        string by = Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), sReadOnlyError);
        object[] n = new object[] {l};
        throw Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(@as, by, n);
      }

      try
      {
        i = h.Designer.FileSystemFileOpen(h.AFileSystem, k, 65535);
        try
        {
          i.CopyFrom(c, 0L);
          // The date is set on the still-open stream, before it is freed.
          if (g != -1) h.Designer.FileSystemSetDate(h.AFileSystem, i, g);
        }
        finally
        {
          i.Free();
        }
      }
      catch (Exception cx)
      {
        // Non-Exception throws arrive wrapped; the inner object is recorded as CurrentException,
        // the partial temp file is deleted, and the original exception is rethrown.
        object cb = cx is RuntimeWrappedException ? ((RuntimeWrappedException)cx).WrappedException : cx;
        Elrevia.Delphi.Units.System.CurrentException = cb;
        h.Designer.FileSystemDeleteFile(h.AFileSystem, k);
        throw;
      }

      // With backups on, the old backup is deleted and f becomes the new backup; otherwise f is
      // deleted. Either way f's name is free when the temp file is renamed onto it.
      if (h.Designer.Environment.CreateBackupFile())
      {
        h.Designer.FileSystemDeleteFile(h.AFileSystem, l);
        RenameFile(ref h, f, l);
      }
      else h.Designer.FileSystemDeleteFile(h.AFileSystem, f);
      RenameFile(ref h, k, f);
      return h.Designer.FileSystemFileAge(h.AFileSystem, f);
    }

    /// <summary>
    /// Returns the name list built by TNonAncestorList for c; the list object is freed in finally
    /// even when NameList throws.
    /// </summary>
    internal static string NonAncestorNames([In] Component c)
    {
      TNonAncestorList d = new TNonAncestorList(c);
      try
      {
        return d.NameList();
      }
      finally
      {
        d.Free();
      }
    }

    /// <summary>
    /// True only when both objects support IImplementation and their GetInstance results are Equal;
    /// if either lacks the interface the result is false.
    /// </summary>
    internal static bool SameImplementation([In] object c, [In] object d)
    {
      Elrevia.Vcl.Design.DesignIntf.IImplementation g, h;
      object i;
      if (Elrevia.Vcl.Units.SysUtils.Supports(c, typeof(Elrevia.Vcl.Design.DesignIntf.IImplementation).TypeHandle, out i))
      {
        g = i as Elrevia.Vcl.Design.DesignIntf.IImplementation;
        object j;
        if (Elrevia.Vcl.Units.SysUtils.Supports(d, typeof(Elrevia.Vcl.Design.DesignIntf.IImplementation).TypeHandle, out j))
        {
          h = j as Elrevia.Vcl.Design.DesignIntf.IImplementation;
          return object.Equals(g.GetInstance(), h.GetInstance());
        }
      }

      return false;
    }

    /// <summary>
    /// Returns null if no designers object was set or it does not implement IComponentDesigners,
    /// since the cast uses as.
    /// </summary>
    public static IComponentDesigners Designers()
    {
      return internalDesigners as IComponentDesigners;
    }

    public static IComponentDesigner ActiveDesigner()
    {
      return Designers().GetActiveDesigner();
    }

    /// <summary>
    /// ActiveDesigner is called twice; the result is null when there is no active designer.
    /// </summary>
    public static IRoot ActiveRoot()
    {
      if (ActiveDesigner() != null) return ActiveDesigner().GetActiveRoot();
      else return null;
    }

    public static void SetInternalComponentDesigners([In] IInternalComponentDesigners AInternalDesigners)
    {
      internalDesigners = AInternalDesigners;
    }

    /// <summary>
    /// Writes f to published property e of object c according to the property's type kind, and
    /// calls d.Modified only when a write was done. Returns false, without writing or marking
    /// modified, for kinds not listed, such as tkClass.
    /// </summary>
    internal static bool SetPropertyValue(object c, TComponentRoot d, MemberInfo e, [In] object f)
    {
      bool g = true;
      int h;
      double i;
      object j;
      switch (Elrevia.Vcl.TypInfo.TTypeInfoHelper.Kind(Elrevia.Vcl.TypInfo.TPropInfoHelper.PropType(e)))
      {
        case TTypeKind.tkInteger:
        case TTypeKind.tkChar:
        case TTypeKind.tkEnumeration:
        case TTypeKind.tkWChar:
        case TTypeKind.tkSet:
          // Ordinal values are narrowed to the property's stored size with Convert, which throws
          // OverflowException when f does not fit: 300 for an otUByte property throws, while 200
          // becomes 200. The result is then widened into int h for SetOrdProp.
          switch (Elrevia.Vcl.TypInfo.Unit.GetTypeData(Elrevia.Vcl.TypInfo.TPropInfoHelper.PropType(e)).OrdType())
          {
            case TOrdType.otSByte:
              h = Convert.ToSByte(f);
              break;
            case TOrdType.otUByte:
              h = Convert.ToByte(f);
              break;
            case TOrdType.otSWord:
              h = Convert.ToInt16(f);
              break;
            case TOrdType.otUWord:
              h = Convert.ToUInt16(f);
              break;
            case TOrdType.otSLong:
              h = Convert.ToInt32(f);
              break;
            case TOrdType.otULong:
              h = Convert.ToInt32(f);
              break;
            default:
              h = 0;
              break;
          }

          Elrevia.Vcl.TypInfo.Unit.SetOrdProp(c, e, h);
          break;
        case TTypeKind.tkString:
        case TTypeKind.tkLString:
        case TTypeKind.tkWString:
          // as gives null when f is not a string, so a non-string value writes a null string.
          string k = f as string;
          Elrevia.Vcl.TypInfo.Unit.SetStrProp(c, e, k);
          break;
        case TTypeKind.tkFloat:
          // The unboxing cast needs f to be a boxed double exactly; a boxed int throws
          // InvalidCastException.
          i = (double)f;
          Elrevia.Vcl.TypInfo.Unit.SetFloatProp(c, e, i);
          break;
        case TTypeKind.tkMethod:
          TMethod l = (TMethod)f;
          Elrevia.Vcl.TypInfo.Unit.SetMethodProp(c, e, l);
          break;
        case TTypeKind.tkVariant:
          j = f;
          Elrevia.Vcl.TypInfo.Unit.SetVariantProp(c, e, j);
          break;
        default:
          g = false;
          break;
      }

      if (g) d.Modified();
      return g;
    }

    /// <summary>
    /// Reads property e of c into f by type kind and returns true when the kind is handled; for
    /// other kinds f keeps its incoming value and false is returned. d is used only to wrap
    /// class-typed values.
    /// </summary>
    internal static bool GetPropertyValue(object c, TComponentRoot d, MemberInfo e, ref object f)
    {
      bool g = true;
      switch (Elrevia.Vcl.TypInfo.TTypeInfoHelper.Kind(Elrevia.Vcl.TypInfo.TPropInfoHelper.PropType(e)))
      {
        case TTypeKind.tkInteger:
        case TTypeKind.tkChar:
        case TTypeKind.tkEnumeration:
        case TTypeKind.tkWChar:
        case TTypeKind.tkSet:
          f = Elrevia.Vcl.TypInfo.Unit.GetOrdProp(c, e);
          break;
        case TTypeKind.tkClass:
          object h = Elrevia.Vcl.TypInfo.Unit.GetObjectProp(c, e, null);
          // A class-typed value is returned only when it is a MarshalByRefObject that is not a
          // Component, wrapped in TOTAComponent with root d; a null, a Component or any other
          // object gives null while the method still returns true.
          if (h != null && h is MarshalByRefObject && !(h is Component))
            f = new TOTAComponent(h as MarshalByRefObject, d) as object;
          else
            f = null;
          break;
        case TTypeKind.tkString:
        case TTypeKind.tkLString:
        case TTypeKind.tkWString:
          f = Elrevia.Vcl.TypInfo.Unit.GetStrProp(c, e) as object;
          break;
        case TTypeKind.tkFloat:
          f = Elrevia.Vcl.TypInfo.Unit.GetFloatProp(c, e);
          break;
        case TTypeKind.tkMethod:
          f = Elrevia.Vcl.TypInfo.Unit.GetMethodProp(c, e);
          break;
        case TTypeKind.tkVariant:
          f = Elrevia.Vcl.TypInfo.Unit.GetVariantProp(c, e);
          break;
        default:
          g = false;
          break;
      }

      return g;
    }

    /// <summary>
    /// Initialization calls this. The null class and empty name in the first and third calls leave
    /// those editors unrestricted, while the second applies only to properties called Name on
    /// Component and its descendants; the last registers a selection editor for MarshalByRefObject.
    /// </summary>
    internal static void RegisterPropertyEditors()
    {
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Component), null, "", Elrevia.Vcl.Design.DesignEditors.TComponentProperty.ClassRef.Instance);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Classes.TComponentName), Elrevia.Delphi.Units.System.GetClassReference(typeof(Component).TypeHandle), "Name", Elrevia.Vcl.Design.DesignEditors.TComponentNameProperty.dl.aas);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(TDateTime), null, "", Elrevia.Vcl.Design.DesignEditors.TDateTimeProperty.dp.aav);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterSelectionEditor(Elrevia.Delphi.Units.System.GetClassReference(typeof(MarshalByRefObject).TypeHandle), Elrevia.Vcl.Design.DesignEditors.TEditActionSelectionEditor.dt.aaz);
    }

    /// <summary>
    /// Does nothing for a null project or when the project offers no ITypeResolutionService;
    /// otherwise asks that service to reference the assembly.
    /// </summary>
    public static void AddReferencesToProject([In] Elrevia.Studio.ToolsAPI.IOTAProject Project, [In] System.Reflection.AssemblyName Assembly)
    {
      if (Project != null)
      {
        System.ComponentModel.Design.ITypeResolutionService c = ((Elrevia.Studio.ToolsAPI.IOTAServiceProvider)Project).GetService(typeof(System.ComponentModel.Design.ITypeResolutionService)) as System.ComponentModel.Design.ITypeResolutionService;
        if (c != null) c.ReferenceAssembly(Assembly);
      }
    }

    /// <summary>
    /// Undoes Initialization: unregisters the StFilSys unit, clears GetTopLevelComponentFunc,
    /// unhooks GroupChanged, frees each shared event and frees customModules.
    /// </summary>
    public static void Finalization()
    {
      try
      {
        Elrevia.Vcl.Design.StFilSys.Unit.Unregister();
        Elrevia.Vcl.Design.DesignEditors.Unit.GetTopLevelComponentFunc = null;
        Elrevia.Vcl.Design.DesignEditors.Unit.UnnotifyGroupChange(new Elrevia.Vcl.Design.DesignEditors.TGroupChangeProc(GroupChanged));
        // FreeAndNil needs an object variable by ref, so each event goes through a local and the
        // nulled local is written back, leaving the field null.
        object c = EvRootActivatedEvent as object;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref c);
        EvRootActivatedEvent = c as TEvRootActivatedEvent;
        object d = EvActiveRootModifiedEvent as object;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref d);
        EvActiveRootModifiedEvent = d as TEvent;
        object e = EvComponentRenamedEvent as object;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref e);
        EvComponentRenamedEvent = e as TEvComponentRenamedEvent;
        object f = EvDesignerDeactivated as object;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref f);
        EvDesignerDeactivated = f as TEvent;
        customModules.Free();
      }
      finally
      {
      }
    }

    /// <summary>
    /// Creates the shared state and then routes other units' registration hooks to the methods
    /// here; customModules and designNotifications exist before their procedures are installed, so
    /// a registration made through them finds a list ready.
    /// </summary>
    public static void Initialization()
    {
      // Case-insensitive hashing and comparison are paired, so keys differing only in letter case
      // hash alike and compare equal.
      noIconClasses = new Hashtable(CaseInsensitiveHashCodeProvider.Default as IHashCodeProvider, CaseInsensitiveComparer.Default as IComparer);
      noIconMarker = new object();
      designNotifications = new TInterfaceList();
      Elrevia.Vcl.Classes.Unit.RegisterNoIconProc = new Elrevia.Vcl.Classes.TRegisterNoIconProc(RegisterNoIcon);
      customModules = new TList();
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterCustomModuleProc = new Elrevia.Vcl.Design.DesignIntf.TRegisterCustomModuleProc(RegisterCustomModule);
      Elrevia.Vcl.Design.DesignEditors.Unit.NotifyGroupChange(new Elrevia.Vcl.Design.DesignEditors.TGroupChangeProc(GroupChanged));
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterDesignNotificationProc = new Elrevia.Vcl.Design.DesignIntf.TRegisterDesignNotification(RegisterDesignNotification);
      Elrevia.Vcl.Design.DesignIntf.Unit.UnregisterDesignNotificationProc = new Elrevia.Vcl.Design.DesignIntf.TRegisterDesignNotification(UnregisterDesignNotification);
      EvRootActivatedEvent = new TEvRootActivatedEvent();
      EvActiveRootModifiedEvent = new TEvent();
      EvComponentRenamedEvent = new TEvComponentRenamedEvent();
      EvDesignerDeactivated = new TEvent();
      RegisterPropertyEditors();
    }
  }
}
