/*
 * Forwards design-time registrations to procedure-typed static fields: property editors and
 * groups, component and selection editors, property categories, custom modules, drag targets and
 * drag objects, design notifications and demand-load settings. Each wrapper checks its field and
 * returns without doing anything when it is null, so a call made before a handler is installed is
 * dropped, not queued, and reports no error. The category wrappers reduce their arguments to one
 * four-part call of category, component class, property type and property name, with null for an
 * unused class or type and an empty string for an unused name. Two helpers instead build objects
 * directly: selection lists and design-object wrappers.
 */
namespace Elrevia.Vcl.Design.DesignIntf
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignMenus;
    using Elrevia.Vcl.Design.DesignerTypes;
    
    // UNIT Elrevia.Vcl.Design.DesignIntf;

	public partial class Unit
	{
		/// <summary>
		/// Forces each listed unit's static constructor to run first, in this order, so their state
		/// is ready before this unit's initializer is called last.
		/// </summary>
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.IniFiles.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignerTypes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignMenus.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            InitializeUnit_Elrevia_Vcl_Design_DesignIntf();
		}
		
		public static bool GReferenceExpandable = true;
		public static bool GShowReadOnlyProps = true;
		
		/// <summary>
		/// If no mapper handler is installed the mapper is discarded and the caller is not told.
		/// </summary>
		public static void RegisterPropertyMapper(TPropertyMapperFunc Mapper)
		{
			if (RegisterPropertyMapperProc != null)
				RegisterPropertyMapperProc(Mapper);
		}
		
		/// <summary>
		/// Name-only form: both the component class and the property type slots are passed as null.
		/// </summary>
		public static void RegisterPropertyInCategory([In] String CategoryName, [In] String PropertyName)
		{
			if (RegisterPropertyInCategoryProc != null)
				RegisterPropertyInCategoryProc(CategoryName, ((null)), ((null)), PropertyName);
		}
		
		/// <summary>
		/// Restricts the name to one component class; the property type slot stays null.
		/// </summary>
		public static void RegisterPropertyInCategory([In] String CategoryName, [TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference ComponentClass, [In] String PropertyName)
		{
			if (RegisterPropertyInCategoryProc != null)
				RegisterPropertyInCategoryProc(CategoryName, ComponentClass, ((null)), PropertyName);
		}
		
		/// <summary>
		/// Restricts the name to one property type; the component class slot stays null.
		/// </summary>
		public static void RegisterPropertyInCategory([In] String CategoryName, Type PropertyType, [In] String PropertyName)
		{
			if (RegisterPropertyInCategoryProc != null)
				RegisterPropertyInCategoryProc(CategoryName, ((null)), PropertyType, PropertyName);
		}
		
		/// <summary>
		/// Type-only form: the name slot gets an empty string, not null, alongside a null class.
		/// </summary>
		public static void RegisterPropertyInCategory([In] String CategoryName, Type PropertyType)
		{
			if (RegisterPropertyInCategoryProc != null)
				RegisterPropertyInCategoryProc(CategoryName, ((null)), PropertyType, "");
		}
		
		/// <summary>
		/// Sorts each filter by its runtime type and makes one handler call per filter. For
		/// example, {"Caption", typeof(int), null} registers Caption by name, then int by type with
		/// an empty name, then throws for index 2. The entries before the failing one stay
		/// registered; nothing is undone.
		/// </summary>
		public static void RegisterPropertiesInCategory([In] String CategoryName, [In] params object[] Filters)
		{
			if (RegisterPropertyInCategoryProc != null)
			{
				// _end_ is Length - 1, or -1 for a null array, so a null Filters makes no calls
				// and does not throw.
				for (int i = 0, _end_ = (Filters != null ? Filters.Length : 0) - 1; i <= _end_; ++i)
				{
					// Strings are tested before Types, and any other non-null value is passed as
					// the component class. A null entry throws an Exception whose message is the
					// sInvalidFilter text formatted with the index and the entry.
					if (Filters[i] is String)
						RegisterPropertyInCategoryProc(CategoryName, ((null)), ((null)), (Filters[i] as String));
					else if (Filters[i] is Type)
						RegisterPropertyInCategoryProc(CategoryName, ((null)), (Filters[i] as Type), "");
                    else if (Filters[i] != null)
						RegisterPropertyInCategoryProc(CategoryName, (Filters[i] as Elrevia.Delphi.ClassReference), ((null)), "");
					else
                        throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), sInvalidFilter), new System.Object[]{i, Convert.ToString(Filters[i])}));
				}
			}
		}
		
		/// <summary>
		/// Pairs every name with the same component class. Unlike the object[] overload, null
		/// entries are passed on to the handler without a check.
		/// </summary>
		public static void RegisterPropertiesInCategory([In] String CategoryName, [TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference ComponentClass, [In] params String[] Filters)
		{
			if (RegisterPropertyInCategoryProc != null)
			{
				for (int i = 0, _end_ = (Filters != null ? Filters.Length : 0) - 1; i <= _end_; ++i)
					RegisterPropertyInCategoryProc(CategoryName, ComponentClass, ((null)), Filters[i]);
			}
		}
		
		/// <summary>
		/// Pairs every name with the same property type; null names are passed on unchecked, as in
		/// the class overload.
		/// </summary>
		public static void RegisterPropertiesInCategory([In] String CategoryName, Type PropertyType, [In] params String[] Filters)
		{
			if (RegisterPropertyInCategoryProc != null)
			{
				for (int i = 0, _end_ = (Filters != null ? Filters.Length : 0) - 1; i <= _end_; ++i)
					RegisterPropertyInCategoryProc(CategoryName, ((null)), PropertyType, Filters[i]);
			}
		}
		
		/// <summary>
		/// Resource keys for category names, in the same unit-name:identifier form used for all
		/// keys here.
		/// </summary>
		[TResourceKeyString]
		public const string sActionCategoryName = "Elrevia.Vcl.Design.DesignIntf:sActionCategoryName";
		
		[TResourceKeyString]
		public const string sDataCategoryName = "Elrevia.Vcl.Design.DesignIntf:sDataCategoryName";
		
		[TResourceKeyString]
		public const string sDatabaseCategoryName = "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName";
		
		[TResourceKeyString]
		public const string sDragNDropCategoryName = "Elrevia.Vcl.Design.DesignIntf:sDragNDropCategoryName";
		
		[TResourceKeyString]
		public const string sHelpCategoryName = "Elrevia.Vcl.Design.DesignIntf:sHelpCategoryName";
		
		[TResourceKeyString]
		public const string sLayoutCategoryName = "Elrevia.Vcl.Design.DesignIntf:sLayoutCategoryName";
		
		[TResourceKeyString]
		public const string sLegacyCategoryName = "Elrevia.Vcl.Design.DesignIntf:sLegacyCategoryName";
		
		[TResourceKeyString]
		public const string sLinkageCategoryName = "Elrevia.Vcl.Design.DesignIntf:sLinkageCategoryName";
		
		[TResourceKeyString]
		public const string sLocaleCategoryName = "Elrevia.Vcl.Design.DesignIntf:sLocaleCategoryName";
		
		[TResourceKeyString]
		public const string sLocalizableCategoryName = "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName";
		
		[TResourceKeyString]
		public const string sMiscellaneousCategoryName = "Elrevia.Vcl.Design.DesignIntf:sMiscellaneousCategoryName";
		
		[TResourceKeyString]
		public const string sVisualCategoryName = "Elrevia.Vcl.Design.DesignIntf:sVisualCategoryName";
		
		[TResourceKeyString]
		public const string sInputCategoryName = "Elrevia.Vcl.Design.DesignIntf:sInputCategoryName";
		
		/// <summary>
		/// Register and unregister go through two separate fields, so installing one handler does
		/// not enable the other.
		/// </summary>
		public static void RegisterDesignNotification([In] Elrevia.Vcl.Design.DesignIntf.IDesignNotification DesignNotification)
		{
			if (RegisterDesignNotificationProc != null)
				RegisterDesignNotificationProc(DesignNotification);
		}
		
		public static void UnregisterDesignNotification([In] Elrevia.Vcl.Design.DesignIntf.IDesignNotification DesignNotification)
		{
			if (UnregisterDesignNotificationProc != null)
				UnregisterDesignNotificationProc(DesignNotification);
		}
		
		/// <summary>
		/// The class pair is forwarded unchanged; no check is made that the editor class suits the
		/// component class.
		/// </summary>
		public static void RegisterComponentEditor([TAliasType(typeof(TComponentClass))] Elrevia.Delphi.ClassReference ComponentClass, [TAliasType(typeof(TComponentEditorClass))] Elrevia.Vcl.Design.DesignIntf.TBaseComponentEditor.bu ComponentEditor)
		{
			if (RegisterComponentEditorProc != null)
				RegisterComponentEditorProc(ComponentClass, ComponentEditor);
		}
		
		/// <summary>
		/// Each call makes a new TDesignerSelections instance and returns it as
		/// IDesignerSelections, so callers never share a list.
		/// </summary>
		public static IDesignerSelections CreateSelectionList()
		{
			return (new TDesignerSelections() as IDesignerSelections);
		}
		
		/// <summary>
		/// All four arguments, including a null PropertyName or EditorClass, are passed through
		/// unchanged.
		/// </summary>
		public static void RegisterPropertyEditor(Type PropertyType, [TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference ComponentClass, [In] String PropertyName, [TAliasType(typeof(TPropertyEditorClass))] Elrevia.Vcl.Design.DesignIntf.TBasePropertyEditor.bt EditorClass)
		{
			if (RegisterPropertyEditorProc != null)
				RegisterPropertyEditorProc(PropertyType, ComponentClass, PropertyName, EditorClass);
		}
		
		/// <summary>
		/// Both fields share the TRegisterDesignNotification delegate type, but each wrapper reads
		/// only its own field, so both must be set for register and unregister to take effect.
		/// </summary>
		public static TRegisterDesignNotification RegisterDesignNotificationProc;
		
		public static TRegisterDesignNotification UnregisterDesignNotificationProc;
		
		public static void SetPropertyEditorGroup([TAliasType(typeof(TPropertyEditorClass))] Elrevia.Vcl.Design.DesignIntf.TBasePropertyEditor.bt EditorClass, [TAliasType(typeof(TPersistentClass))] Elrevia.Delphi.ClassReference GroupClass)
		{
			if (SetPropertyEditorGroupProc != null)
				SetPropertyEditorGroupProc(EditorClass, GroupClass);
		}
		
		/// <summary>
		/// Looks up the published property by name on the class. If it is found, it registers a
		/// null editor class for that property's own type, that class and that name. If the name
		/// does not resolve, Info is null and nothing is registered. For example, a found Tag
		/// property is registered under Tag's type, the class and "Tag".
		/// </summary>
		public static void UnlistPublishedProperty([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference ComponentClass, [In] String PropertyName)
		{
			System.Reflection.MemberInfo Info = Elrevia.Vcl.TypInfo.Unit.GetPropInfo(ComponentClass, PropertyName, default(Elrevia.Vcl.TypInfo.TTypeKinds));
			if (Info != null)
				RegisterPropertyEditor(Elrevia.Vcl.TypInfo.TPropInfoHelper.PropType(Info), ComponentClass, PropertyName, ((null)));
		}
		
		public static void RegisterSelectionEditor([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass, [TAliasType(typeof(TSelectionEditorClass))] Elrevia.Vcl.Design.DesignIntf.TBaseSelectionEditor.bv AEditor)
		{
			if (RegisterSelectionEditorProc != null)
				RegisterSelectionEditorProc(AClass, AEditor);
		}
		
		/// <summary>
		/// Adds Classes.CurrentGroup, read at the time of the call, as the first argument, so the
		/// module is tied to whatever group is current then.
		/// </summary>
		public static void RegisterCustomModule([TAliasType(typeof(TComponentClass))] Elrevia.Delphi.ClassReference ComponentBaseClass, [TAliasType(typeof(TCustomModuleClass))] Elrevia.Vcl.Design.DesignIntf.TBaseCustomModule.bw CustomModuleClass)
		{
			if (RegisterCustomModuleProc != null)
				RegisterCustomModuleProc(Elrevia.Vcl.Classes.Unit.CurrentGroup, ComponentBaseClass, CustomModuleClass);
		}
		
		public static TForceDemandLoadStateProc ForceDemandLoadStateProc;
		
		/// <summary>
		/// Does nothing when the field is unset, like the other wrappers.
		/// </summary>
		public static void ForceDemandLoadState(TDemandLoadState DemandLoadState)
		{
			if (ForceDemandLoadStateProc != null)
				ForceDemandLoadStateProc(DemandLoadState);
		}
		
		public static TEnableDemandLoadReportProc EnableDemandLoadReportProc;
		
		/// <summary>
		/// Detailed is forwarded as given; its effect is up to the installed handler.
		/// </summary>
		public static void EnableDemandLoadReport(bool Detailed)
		{
			if (EnableDemandLoadReportProc != null)
				EnableDemandLoadReportProc(Detailed);
		}
		
		public const byte MaxIdentLength = 63;
		
		/// <summary>
		/// Used by RegisterPropertiesInCategory for a null filter, formatted with two arguments:
		/// the index and the entry.
		/// </summary>
		[TResourceKeyString]
		public const string sInvalidFilter = "Elrevia.Vcl.Design.DesignIntf:sInvalidFilter";
		
		/// <summary>
		/// SourceName and TargetClass are forwarded unchanged.
		/// </summary>
		public static void RegisterDragTarget([In] String SourceName, [TAliasType(typeof(TDragTargetClass))] Elrevia.Vcl.Design.DesignIntf.TDragTarget.cc TargetClass)
		{
			if (RegisterDragTargetProc != null)
				RegisterDragTargetProc(SourceName, TargetClass);
		}
		
		/// <summary>
		/// Forwards the drag-object class when a handler is installed; otherwise the call is
		/// dropped.
		/// </summary>
		public static void RegisterDesignDragObject([TAliasType(typeof(Elrevia.Vcl.Controls.TDragObjectClass))] Elrevia.Vcl.Controls.TDragObject.gw DragObjectClass)
		{
			if (RegisterDesignDragObjectProc != null)
				RegisterDesignDragObjectProc(DragObjectClass);
		}
		
		/// <summary>
		/// Makes a new TDesignObject around the instance on every call, so two calls for the same
		/// instance give two distinct wrappers.
		/// </summary>
		public static Elrevia.Vcl.Design.DesignIntf.IDesignObject PersistentToDesignObject(System.MarshalByRefObject APersistent)
		{
			return (new Elrevia.Vcl.Design.DesignIntf.TDesignObject(APersistent) as Elrevia.Vcl.Design.DesignIntf.IDesignObject);
		}
		
		/// <summary>
		/// The static constructor calls this after all dependencies; it holds no code.
		/// </summary>
		public static void InitializeUnit_Elrevia_Vcl_Design_DesignIntf()
		{
		}

	}
}
