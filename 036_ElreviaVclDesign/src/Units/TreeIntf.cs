using Elrevia.Delphi;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Type = System.Type;

namespace Elrevia.Vcl.Design.Units
{
	/// <summary>
	/// Registry of sprig and root sprig types, plus the shared image offsets and the root sprig
	/// list.
	/// </summary>
	public sealed class TreeIntf
	{
		/// <summary>
		/// Called by the Object Inspectors tree view whenever it needs the current imagelist Image Offset. 
		/// </summary>
		internal static void GetImageOffsets()
		{
			// Offsets are fetched lazily and only while GImageOffset is still negative. If the
			// service is unavailable, all three stay -1 and the next call retries. All three are
			// copied together, so only GImageOffset is tested.
			if (TreeIntf.GImageOffset < 0)
			{
				IInteropObjectTreeViewImageOffsets imageOffsets = ElreviaIDE.GetService(typeof(IInteropObjectTreeViewImageOffsets)) as IInteropObjectTreeViewImageOffsets;
				if (imageOffsets != null)
				{
					TreeIntf.GImageOffset = imageOffsets.ImageOffset;
					TreeIntf.GStateImageOffset = imageOffsets.StateImageOffset;
					TreeIntf.GToolButtonImageOffset = imageOffsets.ToolButtonImageOffset;
				}
			}
			// The design notification handler is created and registered only once. Finalization
			// unregisters this same instance.
			if (TreeIntf.GDesignNotificationHandler == null)
			{
				TreeIntf.GDesignNotificationHandler = new DesignNotificationHandler();
				DesignIntf.RegisterDesignNotification(TreeIntf.GDesignNotificationHandler);
			}
		}

		/// <summary>
		/// Registers a sprig type for a given class. AClass may be nil but there may only be one such nil registration per designer.
		/// This enables you to create build in support in the designer for all of your classes instead of always having to register 
		/// custom sprigs.
		/// </summary>
		public static void RegisterSprigType([In] [TAliasType(typeof(ClassReference))] ClassReference AClass, TSprig.SprigClassRef ASprigClass)
		{
			// Image offsets and the notification handler are set up before the first sprig type is
			// registered. The root registration methods do not do this.
			TreeIntf.GetImageOffsets();
			if (TreeIntf.InternalSprigTypeList == null)
			{
				// The list is created on first registration, so lookups must handle a null list.
				TreeIntf.InternalSprigTypeList = new TSprigTypeList();
			}
			TreeIntf.InternalSprigTypeList.Add(AClass, ASprigClass);
		}

		/// <summary>
		/// Registers a sprig type for a given class. An array of interface IDs may be passed as well. The list must be
		/// nil terminated if it is not a dynamic array; if it is a dynamic array then it does not need to be nil-terminated.
		/// The reason for this is because given an open array parameter the compiler cannot determine the actual length.
		/// </summary>
		public static void RegisterSprigType([In] RuntimeTypeHandle[] AInterfaces, TSprig.SprigClassRef ASprigClass)
		{
			TreeIntf.GetImageOffsets();
			if (TreeIntf.InternalSprigTypeList == null)
			{
				TreeIntf.InternalSprigTypeList = new TSprigTypeList();
			}
			TreeIntf.InternalSprigTypeList.Add(AInterfaces, ASprigClass);
		}

		/// <summary>
		/// Returns the best registered sprig class for the given class type. Classes must be an exact match. The routine will
		/// start by looking for an exact match for the type. If a match cannot be found, core designer support for common
		/// interfaces is used. If none of these interfaces is supported a final fallback is then looked for. If a class type
		/// has registered a class of type nil and interfaces are not explicitly registered for the class then the class
		///  registered with nil is returned as the best sprig type. If Nil is registered with nil and still no type is found,
		/// where all else fails the TDefaultComponentSprig sprig class is returned.
		/// </summary>
		public static TSprig.SprigClassRef FindBestSprigClass([TAliasType(typeof(ClassReference))] ClassReference AClass)
		{
			TSprig.SprigClassRef sprigClass = TreeIntf.FindBestSprigClass(AClass, TSprig.SprigClassRef.abp);
			return sprigClass;
		}

		/// <summary>
		/// Same as FindBestSprigClass but accepts a minimum sprig class guarantee. Returns either nil (not found) or a
		/// TSprig subclass type.
		/// </summary>
		public static TSprig.SprigClassRef FindBestSprigClass([TAliasType(typeof(ClassReference))] ClassReference AClass, TSprig.SprigClassRef AMinimumSprigClass)
		{
			TSprig.SprigClassRef sprigClass;
			sprigClass = null;
			// The result is null when nothing is registered, or when the match does not inherit
			// from AMinimumSprigClass. No default sprig class is supplied here.
			if (TreeIntf.InternalSprigTypeList != null)
			{
				sprigClass = TreeIntf.InternalSprigTypeList.Match(AClass);
				if (sprigClass != null && !TInformant.InheritsFrom(sprigClass, AMinimumSprigClass))
				{
					sprigClass = null;
				}
			}
			return sprigClass;
		}

		/// <summary>
		/// Registers a root sprig type for a given class. AClass may be nil but there may only be one such nil registration per
		/// designer. This enables you to create build in support in the designer for all of your classes instead of always having
		/// to register custom sprigs.
		/// </summary>
		public static void RegisterRootSprigType([In] [TAliasType(typeof(ClassReference))] ClassReference AClass, TRootSprig.RootSprigClass ASprigClass)
		{
			if (TreeIntf.InternalRootSprigTypeList == null)
			{
				TreeIntf.InternalRootSprigTypeList = new TSprigTypeList();
			}
			TreeIntf.InternalRootSprigTypeList.Add(AClass, ASprigClass);
		}

		/// <summary>
		/// Registers a root sprig type for a given class. An array of interface IDs may be passed as well. The list must be
		/// nil terminated if it is not a dynamic array; if it is a dynamic array then it does not need to be nil-terminated.
		/// The reason for this is because given an open array parameter the compiler cannot determine the actual length.
		/// </summary>
		public static void RegisterRootSprigType([In] RuntimeTypeHandle[] AInterfaces, TRootSprig.RootSprigClass ASprigClass)
		{
			if (TreeIntf.InternalRootSprigTypeList == null)
			{
				TreeIntf.InternalRootSprigTypeList = new TSprigTypeList();
			}
			TreeIntf.InternalRootSprigTypeList.Add(AInterfaces, ASprigClass);
		}

		/// <summary>
		/// Returns the best registered root sprig class for the given class type. Classes must be an exact match. The routine
		/// will start by looking for an exact match for the type. If a match cannot be found, core designer support for common
		/// interfaces is used. If none of these interfaces is supported a final fallback is then looked for. If a class type
		/// has registered a class of type nil and interfaces are not explicitly registered for the class then the class
		/// registered with nil is returned as the best sprig type. If Nil is registered with nil and still no type is found,
		/// where all else fails the TDefaultComponentSprig sprig class is returned.
		/// </summary>
		public static TRootSprig.RootSprigClass FindBestRootSprigClass([TAliasType(typeof(ClassReference))] ClassReference AClass)
		{
			TRootSprig.RootSprigClass sprigClass = TreeIntf.FindBestRootSprigClass(AClass, TRootSprig.RootSprigClass.abr);
			return sprigClass;
		}

		/// <summary>
		/// Same as FindBestRootSprigClass but accepts a minimum sprig class guarantee. Returns either nil (not found) or a
		/// TRootSprig class type.
		/// </summary>
		public static TRootSprig.RootSprigClass FindBestRootSprigClass([TAliasType(typeof(ClassReference))] ClassReference AClass, TRootSprig.RootSprigClass AMinimumSprigClass)
		{
			TRootSprig.RootSprigClass sprigClass;
			sprigClass = null;
			if (TreeIntf.InternalRootSprigTypeList != null)
			{
				// A match that is not a RootSprigClass becomes null through the cast. So does a
				// match that does not inherit from AMinimumSprigClass.
				sprigClass = TreeIntf.InternalRootSprigTypeList.Match(AClass) as TRootSprig.RootSprigClass;
				if (sprigClass != null && !TInformant.InheritsFrom(sprigClass, AMinimumSprigClass))
				{
					sprigClass = null;
				}
			}
			return sprigClass;
		}

		/// <summary>
		/// Clears away any temporary cached FindBestSprigClass data
		/// </summary>
		internal static void FlushSprigTypes(int AGroup)
		{
			// Runs on every designer group change once RegisterGroupNotifications has subscribed
			// it. It frees the entries tied to AGroup in both lists and skips lists that were
			// never created.
			if (TreeIntf.InternalRootSprigTypeList != null)
			{
				TreeIntf.InternalRootSprigTypeList.FreeEditorGroup(AGroup);
			}
			if (TreeIntf.InternalSprigTypeList != null)
			{
				TreeIntf.InternalSprigTypeList.FreeEditorGroup(AGroup);
			}
		}

		/// <summary>
		/// Support routine for sorting the Children list based on owner changed item index order
		/// </summary>
		internal static int SortBySprigItemIndex(object Item1, object Item2)
		{
			int result;
			// Sprigs without an Item compare as equal to anything. Both objects must be TSprig.
			// Example: item indices 5 and 2 give 3, so the second sorts first.
			if ((Item1 as TSprig).Item != null && (Item2 as TSprig).Item != null)
			{
				result = (Item1 as TSprig).ItemIndex() - (Item2 as TSprig).ItemIndex();
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Singleton pattern for TRootSprigList. Gets the singleton root sprig list instance reference.
		/// If this instance doesn't exist yet, then it's created first.
		/// </summary>
		public static TRootSprigList RootSprigList()
		{
			// The list is created on first request. A call after Finalization creates a fresh
			// list.
			if (TreeIntf.InternalRootSprigList == null)
			{
				TreeIntf.InternalRootSprigList = new TRootSprigList();
			}
			TRootSprigList rootSprigList = TreeIntf.InternalRootSprigList;
			return rootSprigList;
		}

		public static void Finalization()
		{
			// FreeAndNil takes an object by reference, so each field goes through an object local
			// and the nulled value is written back.
			object rootSprigList = TreeIntf.InternalRootSprigList;
			SysUtils.FreeAndNil(ref rootSprigList);
			TreeIntf.InternalRootSprigList = rootSprigList as TRootSprigList;
			object sprigTypeList = TreeIntf.InternalSprigTypeList;
			SysUtils.FreeAndNil(ref sprigTypeList);
			TreeIntf.InternalSprigTypeList = sprigTypeList as TSprigTypeList;
			object rootSprigTypeList = TreeIntf.InternalRootSprigTypeList;
			SysUtils.FreeAndNil(ref rootSprigTypeList);
			TreeIntf.InternalRootSprigTypeList = rootSprigTypeList as TSprigTypeList;
			// The lists are freed before the notifications are removed. FlushSprigTypes checks for
			// null lists, so a group change arriving in between finds nothing to free.
			DesignEditors.UnnotifyGroupChange(new TGroupChangeProc(TreeIntf.FlushSprigTypes));
			DesignIntf.UnregisterDesignNotification(TreeIntf.GDesignNotificationHandler);
		}

		public const byte CFakeSprigImage = 0;

		public const byte CFakeCollectionSprigImage = 1;

		public const byte CPersistentSprigImage = 2;

		public const byte CCollectionSprigImage = 3;

		public const byte CComponentSprigImage = 4;

		public const byte CDataModuleSprigImage = 5;

		public const byte CControlSprigImage = 6;

		public const byte CUIControlSprigImage = 7;

		public const byte CUIContainerSprigImage = 8;

		public const byte CFormSprigImage = 9;

		public const byte CGhostedOffset = 10;

		public const byte CNoStateImage = 0;

		public const byte CCheckOutStateImage = 1;

		public const string CCollectionName = "<Collection.%s>";

		/// <summary>
		/// Two-entry table: index 0 gives CUIControlSprigImage (7) and index 1 gives
		/// CUIContainerSprigImage (8).
		/// </summary>
		public static readonly int[] CUIControlImageIndex = new int[]{TreeIntf.CUIControlSprigImage, TreeIntf.CUIContainerSprigImage};

		public static TCopySprigGlyphFunc CopySprigGlyphFunc;

		public static bool GShowClassNameInTreeView = false;

		/// <summary>
		/// Image offset when using multiple imagelists (packages), if this remains unknown it is -1
		/// </summary>
		public static int GImageOffset = -1;

		/// <summary>
		/// State image offset when using multiple imagelists (packages), if this remains unknown it is -1
		/// </summary>
		public static int GStateImageOffset = -1;

		/// <summary>
		/// ToolButton image offset when using multiple imagelists (packages), if this remains unknown it is -1
		/// </summary>
		public static int GToolButtonImageOffset = -1;

		/// <summary>
		/// Both type lists stay null until the first registration of their kind.
		/// </summary>
		internal static TSprigTypeList InternalSprigTypeList = null;

		internal static TSprigTypeList InternalRootSprigTypeList = null;

		internal static IDesignNotification GDesignNotificationHandler;

		[TResourceKeyString()]
		public const string sAddCaption = "Elrevia.Vcl.Design.TreeIntf:sAddCaption";

		[TResourceKeyString()]
		public const string SUnnamedItemCaption = "Elrevia.Vcl.Design.TreeIntf:SUnnamedItemCaption";

		internal static TRootSprigList InternalRootSprigList = null;

		[TResourceKeyString()]
		public const string sAdd = "Elrevia.Vcl.Design.TreeIntf:sAdd";

		[TResourceKeyString()]
		public const string sDelete = "Elrevia.Vcl.Design.TreeIntf:sDelete";

		[TResourceKeyString()]
		public const string sUp = "Elrevia.Vcl.Design.TreeIntf:sUp";

		[TResourceKeyString()]
		public const string sDown = "Elrevia.Vcl.Design.TreeIntf:sDown";

		[TResourceKeyString()]
		public const string sHintAdd = "Elrevia.Vcl.Design.TreeIntf:sHintAdd";

		[TResourceKeyString()]
		public const string sHintDelete = "Elrevia.Vcl.Design.TreeIntf:sHintDelete";

		[TResourceKeyString()]
		public const string sHintMoveUp = "Elrevia.Vcl.Design.TreeIntf:sHintMoveUp";

		[TResourceKeyString()]
		public const string sHintMoveDown = "Elrevia.Vcl.Design.TreeIntf:sHintMoveDown";

		static TreeIntf()
		{
			RuntimeHelpers.RunClassConstructor(typeof(TreeIntf).TypeHandle);
			// Shared state is reset to its defaults before the dependent units initialize.
			TreeIntf.GShowClassNameInTreeView = false;
			TreeIntf.GImageOffset = -1;
			TreeIntf.GStateImageOffset = -1;
			TreeIntf.GToolButtonImageOffset = -1;
			TreeIntf.InternalSprigTypeList = null;
			TreeIntf.InternalRootSprigTypeList = null;
			TreeIntf.InternalRootSprigList = null;
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DesignMenus).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IniFiles).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
			// Finalization is passed as a _FinalizeHandler. It undoes what this constructor and
			// the registration calls set up.
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(TreeIntf.Finalization));
			// FlushSprigTypes is subscribed last, after all dependent units are initialized.
			// Finalization removes the same method.
			RegisterGroupNotifications();
		}

		public static void RegisterGroupNotifications()
		{
			DesignEditors.NotifyGroupChange(new TGroupChangeProc(TreeIntf.FlushSprigTypes));
		}
	}
}
