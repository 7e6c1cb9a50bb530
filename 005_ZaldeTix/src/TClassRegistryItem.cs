/*
 * Holds one registry entry: its key, the resolved Type, an optional owning package item, and the
 * class references that decide how instances are made. InitializeInstanceCreator copies these into
 * the caller's creator. The other members forward to TObjectHelper, and the static constructor
 * runs the ClassRegistry unit initializer first.
 */
using ZaldeTix.Units;
using Elrevia.Delphi;
using System;
using System.Reflection;
using System.Runtime.InteropServices;


namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXClassRegistry")]
	public partial class TClassRegistryItem
	{
		/// <summary>
		/// The key this entry is stored under in FClasses.
		/// </summary>
		internal string FClassName;
		/// <summary>
		/// Set only by RegisterPackageClass. Entries made by the other registration paths leave it
		/// null.
		/// </summary>
		internal TClassRegistryPackageItem FPackageItem;
		/// <summary>
		/// Result of Assembly.GetType. It is never null once the entry is in FClasses, because
		/// every registration path throws on null first.
		/// </summary>
		internal Type FClassType;

		/// <summary>
		/// Writes straight into the caller's struct through ref. FPackageItem is not copied, so the
		/// creator does not depend on the package item.
		/// </summary>
		internal void InitializeInstanceCreator(ref TInstanceCreator InstanceCreator)
		{
			InstanceCreator.FClassName = FClassName;
			InstanceCreator.FObjectClass = FObjectClass;
			InstanceCreator.FRegistryClass = FRegistryClass;
			InstanceCreator.FClassType = FClassType;
		}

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
		public static string ClassName(ae Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(ae Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ae Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(ae Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(ae Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(ae Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(ae Self, MemberInfo ACode)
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

		static TClassRegistryItem()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ClassRegistry).TypeHandle);
		}
		// End Class constructor
	}

}
