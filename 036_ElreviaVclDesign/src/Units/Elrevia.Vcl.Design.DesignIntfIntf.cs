/*
 * Gives design-time code one static entry point for registering property categories, editors,
 * notifications, custom modules and drag targets, and a second class for creating and managing
 * runtime subclasses. Most DesignIntf methods only forward their arguments to a static delegate
 * field and do nothing while that delegate is null, so a registration made before a host assigns
 * the hooks is silently lost. Proxies hands every subclass operation to SubTypeRegistry, always
 * against its Registry2.Root2 registry, turning each ClassReference into its Type through
 * TObjectHelper.ClassInfo first. Both static constructors set their field defaults before calling
 * an empty Initialize method.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Units
{
	#region DesignIntf

	#pragma warning disable 1591

	public sealed partial class DesignIntf
	{
		/// <summary>
		/// Defaults to true in the static constructor; any code may overwrite it, since it is a
		/// plain public static field.
		/// </summary>
		public static bool GReferenceExpandable;

		public static bool GShowReadOnlyProps;

		/// <summary>
		/// Hook called by RegisterDesignNotification; while null, registering a notification has no
		/// effect.
		/// </summary>
		public static TRegisterDesignNotification RegisterDesignNotificationProc;

		/// <summary>
		/// Hook called by UnregisterDesignNotification; it is kept apart from the register hook, so
		/// either one can be assigned without the other.
		/// </summary>
		public static TRegisterDesignNotification UnregisterDesignNotificationProc;

		/// <summary>
		/// Each constant of this kind is a resource key, not display text; sInvalidFilter below
		/// shows the pattern, where LoadResString resolves the key against this type before
		/// formatting.
		/// </summary>
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sActionCategoryName = "Elrevia.Vcl.Design.DesignIntf:sActionCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sDataCategoryName = "Elrevia.Vcl.Design.DesignIntf:sDataCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sDatabaseCategoryName = "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sDragNDropCategoryName = "Elrevia.Vcl.Design.DesignIntf:sDragNDropCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sHelpCategoryName = "Elrevia.Vcl.Design.DesignIntf:sHelpCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sLayoutCategoryName = "Elrevia.Vcl.Design.DesignIntf:sLayoutCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sLegacyCategoryName = "Elrevia.Vcl.Design.DesignIntf:sLegacyCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sLinkageCategoryName = "Elrevia.Vcl.Design.DesignIntf:sLinkageCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sLocaleCategoryName = "Elrevia.Vcl.Design.DesignIntf:sLocaleCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sLocalizableCategoryName = "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sMiscellaneousCategoryName = "Elrevia.Vcl.Design.DesignIntf:sMiscellaneousCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sVisualCategoryName = "Elrevia.Vcl.Design.DesignIntf:sVisualCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sInputCategoryName = "Elrevia.Vcl.Design.DesignIntf:sInputCategoryName";

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string sInvalidFilter = "Elrevia.Vcl.Design.DesignIntf:sInvalidFilter";

		public const byte MaxIdentLength = 63;

		/// <summary>
		/// Hooks for the demand-load and drop-target wrappers below; each wrapper checks its own
		/// field for null before invoking it.
		/// </summary>
		public static TForceDemandLoadStateProc ForceDemandLoadStateProc;

		public static TEnableDemandLoadReportProc EnableDemandLoadReportProc;

		public static TRegisterIDropTarget RegisterIDropTargetProc;

		/// <summary>
		/// Defaults are assigned before InitializeDesignIntf runs, so code reached from that method
		/// already sees both flags as true.
		/// </summary>
		static DesignIntf()
		{
			GReferenceExpandable = true;
			GShowReadOnlyProps = true;
			InitializeDesignIntf();
		}

		/// <summary>
		/// Forwards the mapper only while RegisterPropertyMapperProc is set; a mapper passed
		/// earlier is not queued.
		/// </summary>
		public static void RegisterPropertyMapper(TPropertyMapperFunc Mapper)
		{
			if (RegisterPropertyMapperProc != null)
			{
				RegisterPropertyMapperProc.Invoke(Mapper);
			}
		}

		/// <summary>
		/// All RegisterPropertyInCategory overloads call one four-argument hook (category,
		/// component class, property type, property name) and pass null for the parts they lack;
		/// the type-only overload passes an empty property name.
		/// </summary>
		public static void RegisterPropertyInCategory(string CategoryName, string PropertyName)
		{
			if (RegisterPropertyInCategoryProc != null)
			{
				RegisterPropertyInCategoryProc.Invoke(CategoryName, null, null, PropertyName);
			}
		}

		public static void RegisterPropertyInCategory(string CategoryName, ClassReference ComponentClass, string PropertyName)
		{
			if (RegisterPropertyInCategoryProc != null)
			{
				RegisterPropertyInCategoryProc.Invoke(CategoryName, ComponentClass, null, PropertyName);
			}
		}

		public static void RegisterPropertyInCategory(string CategoryName, Type PropertyType, string PropertyName)
		{
			if (RegisterPropertyInCategoryProc != null)
			{
				RegisterPropertyInCategoryProc.Invoke(CategoryName, null, PropertyType, PropertyName);
			}
		}

		public static void RegisterPropertyInCategory(string CategoryName, Type PropertyType)
		{
			if (RegisterPropertyInCategoryProc != null)
			{
				RegisterPropertyInCategoryProc.Invoke(CategoryName, null, PropertyType, "");
			}
		}

		/// <summary>
		/// Sorts each filter by its runtime kind: a string becomes a property name, a Type becomes
		/// a property type with an empty name, and any other non-null object supplies its class as
		/// the component class.
		/// </summary>
		public static void RegisterPropertiesInCategory(string CategoryName, params object[] Filters)
		{
			if (RegisterPropertyInCategoryProc == null)
			{
				return;
			}
			// A null Filters array gives a count of zero, so the call registers nothing and does
			// not throw.
			int count = Filters != null ? Filters.Length : 0;
			for (int index = 0; index < count; index++)
			{
				object filter = Filters[index];
				if (filter is string)
				{
					RegisterPropertyInCategoryProc.Invoke(CategoryName, null, null, filter as string);
				}
				else if (filter is Type)
				{
					RegisterPropertyInCategoryProc.Invoke(CategoryName, null, filter as Type, "");
				}
				else if (filter != null)
				{
					// ClassOfObject(filter) yields the object's class, which is passed as the
					// component class with no property type or name.
					RegisterPropertyInCategoryProc.Invoke(CategoryName, Elrevia.Delphi.Units.System.ClassOfObject(filter), null, "");
				}
				else
				{
					// A null filter stops the loop with an exception whose format arguments are
					// the index and the filter text; filters before it stay registered, e.g.
					// {"Caption", typeof(int), null} registers two entries and then throws for
					// index 2.
					ClassReference exceptionClass = Elrevia.Delphi.Units.System.GetClassReference(typeof(Exception).TypeHandle);
					string message = Elrevia.Delphi.Units.System.LoadResString(typeof(DesignIntf), sInvalidFilter);
					throw ExceptionHelper.CreateFmt(exceptionClass, message, new object[] { index, Convert.ToString(filter) });
				}
			}
		}

		/// <summary>
		/// Registers each name against the same component class; unlike the object[] overload, null
		/// names are not rejected here and are passed to the hook as they are.
		/// </summary>
		public static void RegisterPropertiesInCategory(string CategoryName, ClassReference ComponentClass, params string[] Filters)
		{
			if (RegisterPropertyInCategoryProc == null)
			{
				return;
			}
			int count = Filters != null ? Filters.Length : 0;
			for (int index = 0; index < count; index++)
			{
				RegisterPropertyInCategoryProc.Invoke(CategoryName, ComponentClass, null, Filters[index]);
			}
		}

		/// <summary>
		/// Same loop as the component-class overload, with the property type fixed and the
		/// component class null.
		/// </summary>
		public static void RegisterPropertiesInCategory(string CategoryName, Type PropertyType, params string[] Filters)
		{
			if (RegisterPropertyInCategoryProc == null)
			{
				return;
			}
			int count = Filters != null ? Filters.Length : 0;
			for (int index = 0; index < count; index++)
			{
				RegisterPropertyInCategoryProc.Invoke(CategoryName, null, PropertyType, Filters[index]);
			}
		}

		public static void RegisterDesignNotification(IDesignNotification DesignNotification)
		{
			if (RegisterDesignNotificationProc != null)
			{
				RegisterDesignNotificationProc.Invoke(DesignNotification);
			}
		}

		public static void UnregisterDesignNotification(IDesignNotification DesignNotification)
		{
			if (UnregisterDesignNotificationProc != null)
			{
				UnregisterDesignNotificationProc.Invoke(DesignNotification);
			}
		}

		public static void RegisterComponentEditor(ClassReference ComponentClass, TBaseComponentEditor.ComponentEditorFactory ComponentEditor)
		{
			if (RegisterComponentEditorProc != null)
			{
				RegisterComponentEditorProc.Invoke(ComponentClass, ComponentEditor);
			}
		}

		/// <summary>
		/// Returns a new TDesignerSelections on each call; no list is shared between callers.
		/// </summary>
		public static IDesignerSelections CreateSelectionList()
		{
			return new TDesignerSelections();
		}

		/// <summary>
		/// Only forwards the four values; any meaning given to a null component class, property
		/// name or editor class is left to the hook.
		/// </summary>
		public static void RegisterPropertyEditor(Type PropertyType, ClassReference ComponentClass, string PropertyName, TBasePropertyEditor.PropertyEditorClass EditorClass)
		{
			if (RegisterPropertyEditorProc != null)
			{
				RegisterPropertyEditorProc.Invoke(PropertyType, ComponentClass, PropertyName, EditorClass);
			}
		}

		public static void SetPropertyEditorGroup(TBasePropertyEditor.PropertyEditorClass EditorClass, ClassReference GroupClass)
		{
			if (SetPropertyEditorGroupProc != null)
			{
				SetPropertyEditorGroupProc.Invoke(EditorClass, GroupClass);
			}
		}

		/// <summary>
		/// Looks up the published property first, so nothing is registered when GetPropInfo finds
		/// no property by that name.
		/// </summary>
		public static void UnlistPublishedProperty(ClassReference ComponentClass, string PropertyName)
		{
			MemberInfo propInfo = Elrevia.Vcl.Units.TypInfo.GetPropInfo(ComponentClass, PropertyName, default(TTypeKinds));
			if (propInfo != null)
			{
				// Registers a null editor class for the property's own type, component class and
				// name, which makes it the most specific entry for that property.
				RegisterPropertyEditor(TPropInfoHelper.PropType(propInfo), ComponentClass, PropertyName, null);
			}
		}

		public static void RegisterSelectionEditor(ClassReference AClass, TBaseSelectionEditor.SelectionEditorFactory AEditor)
		{
			if (RegisterSelectionEditorProc != null)
			{
				RegisterSelectionEditorProc.Invoke(AClass, AEditor);
			}
		}

		public static void RegisterCustomModule(ClassReference ComponentBaseClass, TBaseCustomModule.CustomModuleFactory CustomModuleClass)
		{
			if (RegisterCustomModuleProc != null)
			{
				// Classes.CurrentGroup is read at call time and passed along, so the module is
				// registered under whichever group is current at the moment of the call.
				RegisterCustomModuleProc.Invoke(Elrevia.Vcl.Units.Classes.CurrentGroup, ComponentBaseClass, CustomModuleClass);
			}
		}

		public static void ForceDemandLoadState(TDemandLoadState DemandLoadState)
		{
			if (ForceDemandLoadStateProc != null)
			{
				ForceDemandLoadStateProc.Invoke(DemandLoadState);
			}
		}

		public static void EnableDemandLoadReport(bool Detailed)
		{
			if (EnableDemandLoadReportProc != null)
			{
				EnableDemandLoadReportProc.Invoke(Detailed);
			}
		}

		public static void RegisterDragTarget(string SourceName, TDragTarget.DragTargetClass TargetClass)
		{
			if (RegisterDragTargetProc != null)
			{
				RegisterDragTargetProc.Invoke(SourceName, TargetClass);
			}
		}

		public static void RegisterDesignDragObject(TDragObject.DragObjectClass2 DragObjectClass)
		{
			if (RegisterDesignDragObjectProc != null)
			{
				RegisterDesignDragObjectProc.Invoke(DragObjectClass);
			}
		}

		public static void RegisterIDropTarget(IDropTarget ADropTarget)
		{
			if (RegisterIDropTargetProc != null)
			{
				RegisterIDropTargetProc.Invoke(ADropTarget);
			}
		}

		/// <summary>
		/// Wraps the object in a new PersistentDesignObject on each call, so two calls for the same
		/// object return two different wrappers.
		/// </summary>
		public static IDesignObject PersistentToDesignObject(MarshalByRefObject APersistent)
		{
			return new PersistentDesignObject(APersistent);
		}

		public static void RegisterComponentGuidelines(ClassReference AComponentClass, TBaseComponentGuidelines.GuidelinesClass AComponentGuidelinesClass)
		{
			if (RegisterComponentGuidelinesProc != null)
			{
				RegisterComponentGuidelinesProc.Invoke(AComponentClass, AComponentGuidelinesClass);
			}
		}

		/// <summary>
		/// Called last by the static constructor; it has no body, so it adds no work to the type's
		/// first use.
		/// </summary>
		public static void InitializeDesignIntf()
		{
		}
	}

	#pragma warning restore 1591

	#endregion

	#region ProxyMeta

	#pragma warning disable 1591

	/// <summary>
	/// Each instance overload resolves the object's class with TObjectHelper.ClassType and
	/// delegates to its ClassReference overload, so both paths share one registry call.
	/// </summary>
	public sealed class Proxies
	{
		internal static int EchoLevel;

		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SNoHandleNotification = "Elrevia.Vcl.Design.Proxies:SNoHandleNotification";
		
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SNoSendNotification = "Elrevia.Vcl.Design.Proxies:SNoSendNotification";
		
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCouldNotFindBaseMeta = "Elrevia.Vcl.Design.Proxies:SCouldNotFindBaseMeta";
		
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCouldNotFindTypeHandle = "Elrevia.Vcl.Design.Proxies:SCouldNotFindTypeHandle";
		
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCouldNotFindParent = "Elrevia.Vcl.Design.Proxies:SCouldNotFindParent";
		
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCouldNotFindConstructor = "Elrevia.Vcl.Design.Proxies:SCouldNotFindConstructor";
		
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCouldNotFindMetaConstructor = "Elrevia.Vcl.Design.Proxies:SCouldNotFindMetaConstructor";
		
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SAlreadyProxy = "Elrevia.Vcl.Design.Proxies:SAlreadyProxy";
		
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string STypeNotSubType = "Elrevia.Vcl.Design.Proxies:STypeNotSubType";
		
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SMethodNotMethodProxy = "Elrevia.Vcl.Design.Proxies:SMethodNotMethodProxy";
		[Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SNoValidConstructor = "Elrevia.Vcl.Design.Proxies:SNoValidConstructor";

		/// <summary>
		/// Resets EchoLevel to zero before InitializeProxies runs.
		/// </summary>
		static Proxies()
		{
			EchoLevel = 0;
			InitializeProxies();
		}

		/// <summary>
		/// The registry builds a new Type derived from the ancestor's Type under the given names;
		/// the result is turned back into a ClassReference through its TypeHandle.
		/// </summary>
		public static ClassReference CreateSubClass(ClassReference AAncestor, string AClassName, string AUnitName = "")
		{
			Type subType = SubTypeRegistry.CreateSubType(SubTypeRegistry.Registry2.Root2, TObjectHelper.ClassInfo(AAncestor), AClassName, AUnitName);
			return Elrevia.Delphi.Units.System.GetClassReference(subType.TypeHandle);
		}

		/// <summary>
		/// Finds a constructor whose parameter list matches the runtime classes of the arguments,
		/// then invokes it with those arguments.
		/// </summary>
		public static object ConstructSubClass(ClassReference AClass, params object[] AParams)
		{
			if (AParams != null)
			{
				// The array is cloned first, so the array the caller passed is not the one handed
				// to Invoke.
				AParams = (object[])AParams.Clone();
			}
			int count = AParams != null ? AParams.Length : 0;
			Type[] parameterTypes = new Type[count];
			for (int index = 0; index < count; index++)
			{
				// A null argument has no class, so it is described as object; it matches only a
				// constructor parameter that the reflection binder accepts for object.
				if (AParams[index] == null)
				{
					parameterTypes[index] = typeof(object);
				}
				else
				{
					parameterTypes[index] = TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(AParams[index]));
				}
			}
			// If no constructor fits the computed types, an EProxyError of kind InvalidConstructor
			// is raised, naming the class.
			ConstructorInfo constructor = TObjectHelper.ClassInfo(AClass).GetConstructor(parameterTypes);
			if (constructor == null)
			{
				string message = Elrevia.Delphi.Units.System.LoadResString(typeof(Proxies), SNoValidConstructor);
				throw EProxyError.CreateFmt(EProxyError.ProxyErrorClass.InvalidConstructor, message, new object[] { TObjectHelper.ClassName(AClass) });
			}
			return constructor.Invoke(AParams);
		}

		/// <summary>
		/// Prefers a constructor taking a single Component, passing the owner to it even when the
		/// owner is null.
		/// </summary>
		public static Component ConstructComponent(ClassReference AClass, Component AOwner = null)
		{
			Component component;
			ConstructorInfo constructor = TObjectHelper.ClassInfo(AClass).GetConstructor(new Type[] { typeof(Component) });
			if (constructor != null)
			{
				component = constructor.Invoke(new object[] { AOwner }) as Component;
			}
			else
			{
				// Falls back to a parameterless constructor; when neither exists, it raises the
				// same InvalidConstructor error as ConstructSubClass.
				constructor = TObjectHelper.ClassInfo(AClass).GetConstructor(new Type[0]);
				if (constructor == null)
				{
					string message = Elrevia.Delphi.Units.System.LoadResString(typeof(Proxies), SNoValidConstructor);
					throw EProxyError.CreateFmt(EProxyError.ProxyErrorClass.InvalidConstructor, message, new object[] { TObjectHelper.ClassName(AClass) });
				}
				component = constructor.Invoke(new object[0]) as Component;
				// With the parameterless path the owner was not passed to the constructor, so the
				// component is inserted into the owner afterwards; with no owner it stays unowned.
				if (AOwner != null)
				{
					TComponentHelper.InsertComponent(AOwner, component);
				}
			}
			return component;
		}

		public static void DestroySubClass(object AInstance)
		{
			DestroySubClass(TObjectHelper.ClassType(AInstance));
		}

		/// <summary>
		/// Hands the class's Type to the registry for removal; the instance overload above gets the
		/// class from the object first.
		/// </summary>
		public static void DestroySubClass(ClassReference AClass)
		{
			SubTypeRegistry.DestroySubType(SubTypeRegistry.Registry2.Root2, TObjectHelper.ClassInfo(AClass));
		}

		public static void RenameSubClass(object AInstance, string AClassName, string AUnitName = "")
		{
			RenameSubClass(TObjectHelper.ClassType(AInstance), AClassName, AUnitName);
		}

		public static void RenameSubClass(ClassReference AClass, string AClassName, string AUnitName = "")
		{
			SubTypeRegistry.RenameSubType(SubTypeRegistry.Registry2.Root2, TObjectHelper.ClassInfo(AClass), AClassName, AUnitName);
		}

		public static bool IsProxyClass(object AInstance)
		{
			return IsProxyClass(TObjectHelper.ClassType(AInstance));
		}

		public static bool IsProxyClass(ClassReference AClass)
		{
			// True only when the registry reports the class's Type as subtyped; the answer comes
			// from the registry, not from the class itself.
			return SubTypeRegistry.IsSubTyped(SubTypeRegistry.Registry2.Root2, TObjectHelper.ClassInfo(AClass));
		}

		public static void ChangeToProxyClass(object AInstance)
		{
			ChangeToProxyClass(TObjectHelper.ClassType(AInstance));
		}

		/// <summary>
		/// Asks the registry to change the class's Type into a proxy type.
		/// </summary>
		public static void ChangeToProxyClass(ClassReference AClass)
		{
			SubTypeRegistry.ChangeToProxyType(SubTypeRegistry.Registry2.Root2, TObjectHelper.ClassInfo(AClass));
		}

		/// <summary>
		/// The three method operations find the instance's proxy in the registry first and then
		/// call it, so they rely on FindProxy returning a proxy for that instance.
		/// </summary>
		public static MemberInfo CreateSubClassMethod(object AInstance, string AMethodName)
		{
			return SubTypeRegistry.FindProxy(SubTypeRegistry.Registry2.Root2, AInstance).CreateMethod(AMethodName);
		}

		public static void RenameSubClassMethod(object AInstance, MemberInfo AMethodCode, string AMethodName)
		{
			SubTypeRegistry.FindProxy(SubTypeRegistry.Registry2.Root2, AInstance).RenameMethod(AMethodCode, AMethodName);
		}

		public static void DestroySubClassMethod(object AInstance, MemberInfo AMethodCode)
		{
			SubTypeRegistry.FindProxy(SubTypeRegistry.Registry2.Root2, AInstance).DestroyMethod(AMethodCode);
		}

		/// <summary>
		/// Passes the notification to SubTypeRegistry unchanged; unlike the other members, no
		/// registry root is passed.
		/// </summary>
		public static void HandleNotification(object Sender, Component AComponent, TOperation Operation)
		{
			SubTypeRegistry.HandleNotification(Sender, AComponent, Operation);
		}

		/// <summary>
		/// Passes the Root2 registry to SubTypeRegistry.SaveIt.
		/// </summary>
		public static void SaveIt()
		{
			SubTypeRegistry.SaveIt(SubTypeRegistry.Registry2.Root2);
		}

		/// <summary>
		/// Called last by the static constructor, after EchoLevel has been reset; it has no body.
		/// </summary>
		public static void InitializeProxies()
		{
		}
	}

	#pragma warning restore 1591

	#endregion
}
