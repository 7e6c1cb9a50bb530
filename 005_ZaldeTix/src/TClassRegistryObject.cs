/*
 * Base type whose class references, as TClassRegistryObject.ah, are what RegisterRegistryClass
 * accepts. The registry stores such a reference in an entry's FRegistryClass and copies it into
 * the instance creator. Its members only forward to TObjectHelper, and its static constructor
 * first runs the ClassRegistry unit initializer.
 */
using ZaldeTix.Units;
using Elrevia.Delphi;
using System;
using System.Reflection;
using System.Runtime.InteropServices;


namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXClassRegistry")]
	public partial class TClassRegistryObject
	{
		/// <summary>
		/// Parameterless and empty, so building an instance sets no state.
		/// </summary>
		public TClassRegistryObject()
		{
		}

		/// <summary>
		/// Free and the members below forward to TObjectHelper, passing either this instance or
		/// Self cast to ClassReference.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static string ClassName(ah Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(ah Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ah Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(ah Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(ah Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(ah Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(ah Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		// Class constructor

		static TClassRegistryObject()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ClassRegistry).TypeHandle);
		}
		// End Class constructor
	}

}
