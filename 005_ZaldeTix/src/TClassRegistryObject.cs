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
		/// Base for factory classes passed to RegisterRegistryClass; it has no state of its own.
		/// </summary>
		public TClassRegistryObject()
		{
		}

		/// <summary>
		/// Frees through the shared helper used by every class in this unit.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static string ClassName(ah Self)
		{
			return TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(ah Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b ClassParent(ah Self)
		{
			return TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(ah Self)
		{
			return TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(ah Self, __na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(ah Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(ah Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);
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
			// Forces the unit's class constructor to run before this type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXClassRegistry).TypeHandle);
		}
		// End Class constructor
	}

}
