using System;
using System.CodeDom;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design.Units
{
	/// <summary>This class defines a container unit for a subset of Delphi language constructs: a group of procedures and variable declarations.</summary>
	public sealed class Proxies
	{
		internal static int InitState;

		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SNoHandleNotification = "Elrevia.Vcl.Design.Proxies:SNoHandleNotification";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SNoSendNotification = "Elrevia.Vcl.Design.Proxies:SNoSendNotification";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SCouldNotFindBaseMeta = "Elrevia.Vcl.Design.Proxies:SCouldNotFindBaseMeta";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SCouldNotFindTypeHandle = "Elrevia.Vcl.Design.Proxies:SCouldNotFindTypeHandle";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SCouldNotFindParent = "Elrevia.Vcl.Design.Proxies:SCouldNotFindParent";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SCouldNotFindConstructor = "Elrevia.Vcl.Design.Proxies:SCouldNotFindConstructor";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SCouldNotFindMetaConstructor = "Elrevia.Vcl.Design.Proxies:SCouldNotFindMetaConstructor";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SAlreadyProxy = "Elrevia.Vcl.Design.Proxies:SAlreadyProxy";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string STypeNotSubType = "Elrevia.Vcl.Design.Proxies:STypeNotSubType";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SMethodNotMethodProxy = "Elrevia.Vcl.Design.Proxies:SMethodNotMethodProxy";
		/// <summary>Defines an error message resource.</summary>
		[TResourceKeyString]
		public const string SNoValidConstructor = "Elrevia.Vcl.Design.Proxies:SNoValidConstructor";
		/// <summary>
		/// Forces the class constructors of the units this one depends on to run first, in this
		/// order, so their state exists before InitializeProxies and before any proxy call below.
		/// </summary>
		static Proxies()
		{
			// Calling RunClassConstructor on the type whose constructor is already running does
			// nothing, because the runtime does not run a class constructor a second time.
			RuntimeHelpers.RunClassConstructor(typeof(Proxies).TypeHandle);
			// InitState starts at zero every time this class is loaded; nothing in the shown code
			// changes it.
			InitState = 0;
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			InitializeProxies();
		}

		/// <summary>Defines the SubClass functionality for users. Is sort of a "faked" version on clazz.</summary>
		/// <param name="AAncestor">Specifies the type of class to deploy the proxy to.</param>
		/// <param name="AClassName">Specifies the name of the sub class</param>
		/// <param name="AUnitName">Specifies the name of the host unit for the proxy</param>
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference CreateSubClass([TAliasType(typeof(ClassReference))] ClassReference AAncestor, [In]string AClassName, [In][DefaultParameterValue("")]string AUnitName)
		{
			ClassReference vclass = Elrevia.Delphi.Units.System._A_TYPE_TO_CLASS((DelegatingProxyType.CreateSubType(DelegatingProxyType.DelphiSelf.ajk, TObjectHelper.ClassInfo(AAncestor), AClassName, AUnitName)).TypeHandle);
			return vclass;
		}

		/// <summary>This method creates a proxy class instance after typechecking AParams versus the class</summary>
		/// <param name="AClass">The proxy class to create</param>
		/// <param name="AParams">The parameters to use to create a new instance of the class</param>
		public static object ConstructSubClass([TAliasType(typeof(ClassReference))] ClassReference AClass, params object[] AParams)
		{
			// Copies the argument array so the caller's array is never handed to the constructor
			// that is invoked below.
			if (AParams != null)
				AParams = (object[])AParams.Clone();
			object AInstance;
			ConstructorInfo LConstructorInfo;
			int LIndex, LCnt;
			Type[] LTypes;
			LTypes = null;
			// A null AParams counts as zero arguments, so only a parameterless constructor can
			// match.
			int LParamCount = AParams != null ? AParams.Length : 0;
			Type[] LParamTypes = LTypes;
			int n = LParamCount;
			if (LParamCount < 0)
				n = 0;
			Type[] o = new Type[n];
			Type[] LTypeParams = o;
			// LParamTypes is always null at this point, so this block never copies anything and
			// the types are filled in by the loop below.
			if (LParamCount > 0 && LParamTypes != null)
			{
				int i;
				if ((i = LParamTypes.Length) > LParamCount)
					i = LParamCount;
				if (i > 0)
					System.Array.Copy(LParamTypes, LTypeParams, i);
			}
			LTypes = o;
			int y = 0;
			// LCnt holds the last index, so an empty argument list gives -1 and the loop is
			// skipped.
			LCnt = (AParams != null ? AParams.Length : 0) - 1;
			LIndex = y;
			if (LCnt >= LIndex)
			{
				// Turns the last index into an exclusive bound for the do-while loop; for 3
				// arguments the loop visits indexes 0, 1 and 2 and stops at 3.
				LCnt = LCnt + 1;
				do
				{
					// A null argument has no runtime class, so it is matched as object; a
					// constructor whose parameter is any narrower type will not be found for it.
					if (AParams[LIndex] == null)
						LTypes[LIndex] = typeof(object);
					else
						LTypes[LIndex] = TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System._A_OBJECT_TO_CLASS(AParams[LIndex]));
					LIndex = LIndex + 1;
				} while (LIndex != LCnt);
			}
			// GetConstructor matches the exact runtime types of the arguments, so a constructor
			// that takes a base type of an argument is not selected.
			LConstructorInfo = TObjectHelper.ClassInfo(AClass).GetConstructor(LTypes);
			if (LConstructorInfo == null)
			{
				EProxyError.ProxyErrorFactory by = EProxyError.ProxyErrorFactory.ajj;
				string cb = Elrevia.Delphi.Units.System._A_LOADSTR(typeof(Proxies), Proxies.SNoValidConstructor);
				object[] k = new object[1];
				k[0] = TObjectHelper.ClassName(AClass);
				throw EProxyError.CreateFmt(by, cb, k);
			}
			// Any exception thrown by the constructor reaches the caller wrapped in a
			// TargetInvocationException by reflection.
			AInstance = LConstructorInfo.Invoke(AParams);
			return AInstance;
		}

		/// <summary>Creates an instance of AClass, of AOwner, while checking TComponent compatibility </summary>
		/// <param name="AClass">The class type of the component to create</param>
		/// <param name="AOwner">The owner or nil for the component</param>
		public static Component ConstructComponent([TAliasType(typeof(ClassReference))] ClassReference AClass, [DefaultParameterValue(null)]Component AOwner)
		{
			ConstructorInfo LConstructorInfo;
			Component LComponent;
			// This copy moves the new array onto itself, so LParamTypes stays a one-element array
			// holding null.
			Type[] LParamTypes = new Type[1];;
			Type[] LTypes = LParamTypes;
			if (LTypes != null)
			{
				int i;
				if ((i = LTypes.Length) > 1)
					i = 1;
				if (i > 0)
					System.Array.Copy(LTypes, LParamTypes, i);
			}
			// First looks for the usual component constructor that takes a single Component owner.
			LTypes = new Type[1];;
			LTypes[0] = typeof(Component);
			LConstructorInfo = TObjectHelper.ClassInfo(AClass).GetConstructor(LTypes);
			if (LConstructorInfo == null)
			{
				Type[] LTypeParams = LTypes;
				Type[] x = new Type[0];
				Type[] LParams = x;
				if (LTypeParams != null)
				{
					int i;
					// The target array is empty, so i is always 0 here and nothing is copied.
					if ((i = LTypeParams.Length) > 0)
						i = 0;
					if (i > 0)
						System.Array.Copy(LTypeParams, LParams, i);
				}
				LTypes = x;
				// Falls back to a parameterless constructor when no owner constructor exists.
				LConstructorInfo = TObjectHelper.ClassInfo(AClass).GetConstructor(LTypes);
				if (LConstructorInfo != null)
				{
					ConstructorInfo @as = LConstructorInfo;
					object[] LInput = new object[0];
					// If the created object is not a Component, LComponent is null; with an owner
					// given, InsertComponent is then called with null.
					LComponent = @as.Invoke(LInput) as Component;
					// The parameterless constructor cannot take an owner, so the owner is attached
					// afterwards; without an owner the component stays unowned.
					if (AOwner != null)
						TComponentHelper.InsertComponent(AOwner, LComponent);
				}
				else
				{
					// Fails when the class has neither a Component-owner constructor nor a
					// parameterless one.
					EProxyError.ProxyErrorFactory by = EProxyError.ProxyErrorFactory.ajj;
					string cb = Elrevia.Delphi.Units.System._A_LOADSTR(typeof(Proxies), Proxies.SNoValidConstructor);
					object[] l = new object[1];
					l[0] = TObjectHelper.ClassName(AClass);
					throw EProxyError.CreateFmt(by, cb, l);
				}
			}
			else
			{
				ConstructorInfo cx = LConstructorInfo;
				object[] m = new object[1];
				// AOwner may be null and is passed on as is, so the component is built without an
				// owner.
				m[0] = AOwner;
				// A result that is not a Component comes back as null rather than raising an
				// error.
				LComponent = cx.Invoke(m) as Component;
			}
			return LComponent;
		}

		/// <summary>Destroys the subclass and isolates it from the system</summary>
		/// <param name="AInstance">The instance of the class to destroy</param>
		public static void DestroySubClass(object AInstance)
		{
			// Destroys the type of the instance, not only that one object, so every other instance
			// of the same proxy class is affected as well.
			DestroySubClass(TObjectHelper.ClassType(AInstance));
		}

		/// <summary>Destroys the subclass and isolates it from the system</summary>
		/// <param name="AClass">The class of the type to destroy</param>
		public static void DestroySubClass([TAliasType(typeof(ClassReference))] ClassReference AClass)
		{
			DelegatingProxyType.DestroySubType(DelegatingProxyType.DelphiSelf.ajk, TObjectHelper.ClassInfo(AClass));
		}

		/// <summary>Allows the renaming of the subclass, eg ClassName1 -> ClassName2</summary>
		/// <param name="AInstance">The instance of the class to rename</param>
		/// <param name="AClassName">Sets the classname to rename to</param>
		/// <param name="AUnitName">Sets the unit name to rename to</param>
		public static void RenameSubClass(object AInstance, [In]string AClassName, [In][DefaultParameterValue("")]string AUnitName)
		{
			RenameSubClass(TObjectHelper.ClassType(AInstance), AClassName, AUnitName);
		}

		/// <summary>Allows the renaming of the subclass, eg ClassName1 -> ClassName2</summary>
		/// <param name="AClass">The class of the instance of the class to rename</param>
		/// <param name="AClassName">Sets the classname to rename to</param>
		/// <param name="AUnitName">Sets the unit name to rename to</param>
		public static void RenameSubClass([TAliasType(typeof(ClassReference))] ClassReference AClass, [In]string AClassName, [In][DefaultParameterValue("")]string AUnitName)
		{
			DelegatingProxyType.RenameSubType(DelegatingProxyType.DelphiSelf.ajk, TObjectHelper.ClassInfo(AClass), AClassName, AUnitName);
		}

		/// <summary>Checks if the instance is a proxy class or not</summary>
		/// <param name="AInstance">The instance of the class</param>
		public static bool IsProxyClass(object AInstance)
		{
			bool proxyTemp = IsProxyClass(TObjectHelper.ClassType(AInstance));
			return proxyTemp;
		}

		/// <summary>Checks if the instance is a proxy class or not</summary>
		/// <param name="AClass">The class of the instance of the class</param>
		public static bool IsProxyClass([TAliasType(typeof(ClassReference))] ClassReference AClass)
		{
			bool proxyTemp = DelegatingProxyType.IsSubTyped(DelegatingProxyType.DelphiSelf.ajk, TObjectHelper.ClassInfo(AClass));
			return proxyTemp;
		}

		/// <summary>Changes a component to a proxy class if not already</summary>
		/// <param name="AInstance">The instance of the class</param>
		public static void ChangeToProxyClass(object AInstance)
		{
			ChangeToProxyClass(TObjectHelper.ClassType(AInstance));
		}

		/// <summary>Changes a component to a proxy class if not already</summary>
		/// <param name="AClass">The class of the instance of the class</param>
		public static void ChangeToProxyClass([TAliasType(typeof(ClassReference))] ClassReference AClass)
		{
			DelegatingProxyType.ChangeToProxyType(DelegatingProxyType.DelphiSelf.ajk, TObjectHelper.ClassInfo(AClass));
		}

		/// <summary>Creates a new (empty) method in the proxy class</summary>
		/// <param name="AInstance">The instance of the proxy class to add the method to</param>
		/// <param name="AMethodName">The name of the method to create</param>
		public static MemberInfo CreateSubClassMethod(object AInstance, [In]string AMethodName)
		{
			MemberInfo AMethodCode;
			// The proxy is looked up from the instance, so AInstance must belong to a proxy class,
			// for example one made by CreateSubClass or ChangeToProxyClass.
			AMethodCode = DelegatingProxyType.FindProxy(DelegatingProxyType.DelphiSelf.ajk, AInstance).CreateMethod(AMethodName);
			return AMethodCode;
		}

		/// <summary>Renames the method code in the proxy class</summary>
		/// <param name="AInstance">The instance of the proxy owning the method</param>
		/// <param name="AMethodCode">The method code to rename</param>
		/// <param name="AMethodName">The name of the method to rename to</param>
		public static void RenameSubClassMethod(object AInstance, [In]MemberInfo AMethodCode, [In]string AMethodName)
		{
			DelegatingProxyType.FindProxy(DelegatingProxyType.DelphiSelf.ajk, AInstance).RenameMethod(AMethodCode, AMethodName);
		}

		/// <summary>Destroys a method in the proxy class</summary>
		/// <param name="AInstance">The instance of the proxy owning the method</param>
		/// <param name="AMethodCode">The method code to destroy</param>
		public static void DestroySubClassMethod(object AInstance, [In]MemberInfo AMethodCode)
		{
			DelegatingProxyType.FindProxy(DelegatingProxyType.DelphiSelf.ajk, AInstance).DestroyMethod(AMethodCode);
		}

		/// <summary>handles a 'notification' of import in the names</summary>
		/// <param name="Sender">The object calling the methods</param>
		/// <param name="AComponent">The component changed to cause the notification</param>
		/// <param name="Operation">The operation invoking the notification</param>
		public static void HandleNotification(object Sender, Component AComponent, TOperation Operation)
		{
			DelegatingProxyType.HandleNotification(Sender, AComponent, Operation);
		}

		/// <summary>
		/// Passes the save request straight on to DelegatingProxyType for the current proxy state.
		/// </summary>
		public static void SaveIt()
		{
			DelegatingProxyType.SaveIt(DelegatingProxyType.DelphiSelf.ajk);
		}

		/// <summary>
		/// Runs last in the class constructor, after the dependent units are loaded; the body is
		/// empty.
		/// </summary>
		public static void InitializeProxies()
		{
		}
	}
}
