/*
 * Wraps TProxyType so callers can create, rename, test, convert and destroy subclasses made at run
 * time from an ancestor class, and can add, rename or remove methods on them. Class overloads turn
 * a class reference into its runtime Type with TObjectHelper.ClassInfo before delegating. Instance
 * overloads first take the instance's class with TObjectHelper.ClassType and reuse the class
 * overloads. Method operations find the instance's proxy with FindProxy. Every TProxyType call
 * except HandleNotification passes the same first argument, TProxyType.ce.zn. Two helpers
 * construct instances by reflection, choosing a constructor from the argument types and throwing
 * EProxyError when none matches.
 */
namespace Elrevia.Vcl.Design.Proxies
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.TypInfo;
    
    // UNIT Elrevia.Vcl.Design.Proxies;

	public class Unit
	{
		/// <summary>
		/// Set to 0 at the very start of the static constructor, before any dependency initializes;
		/// this file only assigns it.
		/// </summary>
		internal static int UnitState;
		
		/// <summary>
		/// Runs the System, TypInfo, Classes and SysUtils static constructors in that order before
		/// this unit's initializer.
		/// </summary>
		static Unit()
		{
			UnitState = 0;
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			InitializeUnit_Elrevia_Vcl_Design_Proxies();
		}
		
		/// <summary>
		/// Asks TProxyType for a subtype of the ancestor's runtime Type, with the given class and
		/// unit names, then turns the new type's TypeHandle back into a class reference for the
		/// caller.
		/// </summary>
		[return: TAliasType(typeof(TClass))]
		public static Elrevia.Delphi.ClassReference CreateSubClass([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AAncestor, [In] String AClassName, [In][DefaultParameterValue("")] String AUnitName)
		{
			return Elrevia.Delphi.Units.System.ClassOfTypeHandle(TProxyType.CreateSubType(TProxyType.ce.zn, TObjectHelper.ClassInfo(AAncestor), AClassName, AUnitName).TypeHandle);
		}
		
		/// <summary>
		/// Builds the constructor signature from the runtime types of the arguments, using object
		/// for null ones. For example, ("abc", 5) looks up a constructor with the types string and
		/// int. A null AParams gives an empty type list, so only a parameterless constructor can be
		/// chosen.
		/// </summary>
		public static object ConstructSubClass([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass, params object[] AParams)
		{
			Type[] Types = new Type[AParams != null ? AParams.Length : 0];
			for (int i = 0, _end_ = (AParams != null ? AParams.Length : 0) - 1; i <= _end_; ++i)
			{
				if (AParams[i] == null)
					Types[i] = typeof(object);
				else
					Types[i] = AParams[i].GetType();
			}
			// GetConstructor(Type[]) searches public instance constructors only. On no match it
			// throws EProxyError with the SNoValidConstructor text formatted with the class name.
			System.Reflection.ConstructorInfo C = TObjectHelper.ClassInfo(AClass).GetConstructor(Types);
			if (C == null)
				throw EProxyError.CreateFmt(EProxyError.cd.zm, Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), SNoValidConstructor), new System.Object[]{(TObjectHelper.ClassName(AClass))});
			return C.Invoke(AParams);
		}
		
		/// <summary>
		/// Tries the owner-taking constructor first and passes AOwner to it even when AOwner is
		/// null. Otherwise it falls back to a parameterless constructor and attaches the owner
		/// afterwards. If neither exists it throws EProxyError, as ConstructSubClass does.
		/// </summary>
		public static System.ComponentModel.Component ConstructComponent([TAliasType(typeof(TComponentClass))] Elrevia.Delphi.ClassReference AClass, [DefaultParameterValue(null)] System.ComponentModel.Component AOwner)
		{
			System.ComponentModel.Component Result;
			System.Reflection.ConstructorInfo C = TObjectHelper.ClassInfo(AClass).GetConstructor(new Type[]{typeof(System.ComponentModel.Component)});
			if (C == null)
            {
                // This fallback is reached only when no public constructor takes a single
                // Component.
                C = TObjectHelper.ClassInfo(AClass).GetConstructor(new Type[0]);
                if (C == null)
                    throw EProxyError.CreateFmt(EProxyError.cd.zm, Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), SNoValidConstructor), new System.Object[]{(TObjectHelper.ClassName(AClass))});
                Result = C.Invoke(new Object[0]) as System.ComponentModel.Component;
                // The owner constructor is not used on this path, so ownership is added here, and
                // only when an owner was given.
                if (AOwner != null)
                    Elrevia.Vcl.Classes.TComponentHelper.InsertComponent(AOwner, Result);
            }
            else
                Result = C.Invoke(new Object[]{AOwner}) as System.ComponentModel.Component;
			return Result;
		}
		
		/// <summary>
		/// Acts on the instance's whole class, not on the instance alone.
		/// </summary>
		public static void DestroySubClass(object AInstance)
		{
			DestroySubClass(TObjectHelper.ClassType(AInstance));
		}
		
		/// <summary>
		/// The type is removed through TProxyType.DestroySubType using the class's runtime Type.
		/// </summary>
		public static void DestroySubClass([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass)
		{
			TProxyType.DestroySubType(TProxyType.ce.zn, TObjectHelper.ClassInfo(AClass));
		}
		
		/// <summary>
		/// Renames the instance's class, so the change applies to that whole class and not just
		/// this instance.
		/// </summary>
		public static void RenameSubClass(object AInstance, [In] String AClassName, [In][DefaultParameterValue("")] String AUnitName)
		{
			RenameSubClass(TObjectHelper.ClassType(AInstance), AClassName, AUnitName);
		}

		public static void RenameSubClass([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass, [In] String AClassName, [In][DefaultParameterValue("")] String AUnitName)
		{
			// The new class and unit names are passed straight to TProxyType.RenameSubType.
			TProxyType.RenameSubType(TProxyType.ce.zn, TObjectHelper.ClassInfo(AClass), AClassName, AUnitName);
		}
		
		/// <summary>
		/// Answers for the instance's class by way of the class overload.
		/// </summary>
		public static bool IsProxyClass(object AInstance)
		{
			return IsProxyClass(TObjectHelper.ClassType(AInstance));
		}
		
		public static bool IsProxyClass([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass)
		{
			// The answer comes from TProxyType.IsSubTyped for the class's runtime Type.
			return TProxyType.IsSubTyped(TProxyType.ce.zn, TObjectHelper.ClassInfo(AClass));
		}
		
		/// <summary>
		/// Converts the instance's class by way of the class overload.
		/// </summary>
		public static void ChangeToProxyClass(object AInstance)
		{
			ChangeToProxyClass(TObjectHelper.ClassType(AInstance));
		}
		
		public static void ChangeToProxyClass([TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference AClass)
		{
			// The conversion is done by TProxyType.ChangeToProxyType on the class's runtime Type.
			TProxyType.ChangeToProxyType(TProxyType.ce.zn, TObjectHelper.ClassInfo(AClass));
		}
		
		/// <summary>
		/// The proxy is found from the instance. The returned MemberInfo is the same kind of value
		/// that RenameSubClassMethod and DestroySubClassMethod take as AMethodCode.
		/// </summary>
		public static System.Reflection.MemberInfo CreateSubClassMethod(object AInstance, [In] String AMethodName)
		{
			return TProxyType.FindProxy(TProxyType.ce.zn, AInstance).CreateMethod(AMethodName);
		}
		
		public static void RenameSubClassMethod(object AInstance, [In] System.Reflection.MemberInfo AMethodCode, [In] String AMethodName)
		{
			// AMethodCode selects the method on the instance's proxy, which gets the new name.
			TProxyType.FindProxy(TProxyType.ce.zn, AInstance).RenameMethod(AMethodCode, AMethodName);
		}
		
		public static void DestroySubClassMethod(object AInstance, [In] System.Reflection.MemberInfo AMethodCode)
		{
			// AMethodCode selects the method on the instance's proxy to remove.
			TProxyType.FindProxy(TProxyType.ce.zn, AInstance).DestroyMethod(AMethodCode);
		}
		
		/// <summary>
		/// Forwarded as is; unlike the other calls it passes no TProxyType.ce.zn argument.
		/// </summary>
		public static void HandleNotification(object Sender, System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
		{
			TProxyType.HandleNotification(Sender, AComponent, Operation);
		}
		
		/// <summary>
		/// Forwards to TProxyType.SaveIt with the same first argument as the other proxy calls.
		/// </summary>
		public static void SaveIt()
		{
			TProxyType.SaveIt(TProxyType.ce.zn);
		}
		
		/// <summary>
		/// Error message keys for proxy failures; of these, this file itself uses only
		/// SNoValidConstructor.
		/// </summary>
		[TResourceKeyString]
		public const string SNoHandleNotification = "Elrevia.Vcl.Design.Proxies:SNoHandleNotification";
		
		[TResourceKeyString]
		public const string SNoSendNotification = "Elrevia.Vcl.Design.Proxies:SNoSendNotification";
		
		[TResourceKeyString]
		public const string SCouldNotFindBaseMeta = "Elrevia.Vcl.Design.Proxies:SCouldNotFindBaseMeta";
		
		[TResourceKeyString]
		public const string SCouldNotFindTypeHandle = "Elrevia.Vcl.Design.Proxies:SCouldNotFindTypeHandle";
		
		[TResourceKeyString]
		public const string SCouldNotFindParent = "Elrevia.Vcl.Design.Proxies:SCouldNotFindParent";
		
		[TResourceKeyString]
		public const string SCouldNotFindConstructor = "Elrevia.Vcl.Design.Proxies:SCouldNotFindConstructor";
		
		[TResourceKeyString]
		public const string SCouldNotFindMetaConstructor = "Elrevia.Vcl.Design.Proxies:SCouldNotFindMetaConstructor";
		
		[TResourceKeyString]
		public const string SAlreadyProxy = "Elrevia.Vcl.Design.Proxies:SAlreadyProxy";
		
		[TResourceKeyString]
		public const string STypeNotSubType = "Elrevia.Vcl.Design.Proxies:STypeNotSubType";
		
		[TResourceKeyString]
		public const string SMethodNotMethodProxy = "Elrevia.Vcl.Design.Proxies:SMethodNotMethodProxy";
		
		[TResourceKeyString]
		public const string SNoValidConstructor = "Elrevia.Vcl.Design.Proxies:SNoValidConstructor";
		
		/// <summary>
		/// The static constructor calls this last; it holds no code.
		/// </summary>
		public static void InitializeUnit_Elrevia_Vcl_Design_Proxies()
		{
		}

	}
}
