/*
 * Represents one assembly loaded by name, which RegisterPackageClass shares among all classes it
 * binds to that package. The constructor loads the assembly at once, so a bad name fails before
 * the item reaches the registry. FUseCount tracks how many classes use the item. Dispose releases
 * the assembly reference once.
 */
using ZaldeTix.Units;
using Elrevia.Delphi;
using System;
using System.Reflection;
using System.Runtime.InteropServices;


namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXClassRegistry")]
	public partial class TClassRegistryPackageItem : IDisposable
	{
		/// <summary>
		/// Raised once for each class that RegisterPackageClass binds to this item.
		/// </summary>
		internal int FUseCount;
		internal string FPackageName;
		internal Assembly FAssembly;
		protected internal bool Disposed_;

		/// <summary>
		/// Assembly.Load takes an assembly name and throws when the assembly cannot be found. In
		/// that case RegisterPackageClass never gets an item to store or free.
		/// </summary>
		internal TClassRegistryPackageItem(string PackageName)
		{
			FPackageName = PackageName;
			FAssembly = Assembly.Load(PackageName);
		}

		[TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			// Guards against freeing the assembly twice on repeated Dispose calls.
			if (!Disposed_) {
				if (FAssembly != null) {
					TObjectHelper.Free(FAssembly);
				}
				Disposed_ = true;
			}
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
		public static string ClassName(af Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(af Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(af Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(af Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(af Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(af Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(af Self, MemberInfo ACode)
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

		static TClassRegistryPackageItem()
		{
			// Makes sure the type initializer of ZaldeTix.Units.ClassRegistry has run before this
			// type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ClassRegistry).TypeHandle);
		}
		// End Class constructor
	}

}
