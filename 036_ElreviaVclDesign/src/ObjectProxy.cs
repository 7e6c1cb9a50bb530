/*
 * ObjectProxy implements the proxy system and type-info support interfaces by forwarding each call
 * to a static method of q. Each forwarded call passes q.fo.afq as the first argument and returns
 * the result unchanged. Its nested class-reference type, ObjectProxyClass, records ObjectProxy as
 * its instance type and creates new ObjectProxy objects on request. The remaining members mirror
 * TObject operations by delegating to TObjectHelper, and the class-level ones take the class
 * reference as an explicit Self argument. Static construction makes the Proxies unit's static
 * constructor run first.
 */
namespace Elrevia.Vcl.Design
{
	using Elrevia.Delphi;
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	internal class ObjectProxy : IProxySystemSupport, IProxyTypInfoSupport
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		protected internal class ObjectProxyClass : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Stores a new class reference in afr, then forces ObjectProxy's static constructor to
			/// run, so touching the class reference type also initializes the Proxies unit.
			/// </summary>
			static ObjectProxyClass()
			{
				afr = new ObjectProxy.ObjectProxyClass();
				RuntimeHelpers.RunClassConstructor(typeof(ObjectProxy).TypeHandle);
			}
			public ObjectProxyClass() : base()
			{
				// Records ObjectProxy's type handle as the instance type that this class reference
				// describes.
				FInstanceTypeHandle = typeof (ObjectProxy).TypeHandle;
			}
			public virtual object CreateObject()
			{
				object result;
				object tmp;
				tmp = new Elrevia.Vcl.Design.ObjectProxy();
				result = tmp;
				return result;
			}
		}
		bool IProxySystemSupport.GetMethodAddress(Elrevia.Delphi.ClassReference AClass, [In] string AName, out MemberInfo ACode)
		{
			return q.GetMethodAddress(q.fo.afq, AClass, AName, out ACode);
		}
		bool IProxyTypInfoSupport.GetMethodProp(object AInstance, MemberInfo APropInfo, out Elrevia.Delphi.TMethod AMethod)
		{
			return q.GetMethodProp(q.fo.afq, AInstance, APropInfo, out AMethod);
		}
		bool IProxyTypInfoSupport.SetMethodProp(object AInstance, MemberInfo APropInfo, [In] Elrevia.Delphi.TMethod AMethod)
		{
			return q.SetMethodProp(q.fo.afq, AInstance, APropInfo, AMethod);
		}
		bool IProxyTypInfoSupport.GetUnitName(Type ATypeInfo, out string AUnitName)
		{
			return q.GetUnitName(q.fo.afq, ATypeInfo, out AUnitName);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// The class-level members are static and receive the class reference as Self rather than
		/// acting on an instance.
		/// </summary>
		public static string ClassName(ObjectProxyClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(ObjectProxyClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static Elrevia.Delphi.ClassReference ClassParent(ObjectProxyClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(ObjectProxyClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(ObjectProxyClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(ObjectProxyClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(ObjectProxyClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static ObjectProxy()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Proxies).TypeHandle);
		}

		public ObjectProxy()
		{
		}
	}
}
