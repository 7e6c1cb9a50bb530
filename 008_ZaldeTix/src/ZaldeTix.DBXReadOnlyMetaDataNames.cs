/*
 * Declares two classes of catalog metadata identifiers: TDBXCatalogsIndex gives the catalog-name
 * column's ordinal as a byte constant, and TDBXCatalogsColumns gives its name as a string. Each
 * class's static constructor makes sure the Units.DBXMetaDataNames type is initialized before the
 * class itself is used. Every method forwards straight to TObjectHelper, passing either the
 * instance or the Self metaclass argument, so no member shown here keeps state of its own.
 */
namespace ZaldeTix
{
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;

	#region unit ZaldeTix.DBXMetaDataNames
	[TUnitName("ZaldeTix.DBXMetaDataNames")]
	public partial class TDBXCatalogsIndex
	{
		#region constants
		/// <summary>
		/// CatalogName and Last are both 0, so the single catalog column is at once the first and
		/// the last valid index.
		/// </summary>
		public const byte CatalogName = 0;
		public const byte Last = 0;

		#endregion

		static TDBXCatalogsIndex()
		{
			// RunClassConstructor runs the unit's static constructor only if it has not already
			// run, so repeated triggers are harmless.
			RuntimeHelpers.RunClassConstructor(typeof(Units.DBXMetaDataNames).TypeHandle);
		}

		public TDBXCatalogsIndex() : base()
		{
		}

		/// <summary>
		/// Free and the members below add no logic; each returns whatever the matching
		/// TObjectHelper method returns.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(__TClass))]
		public __TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static String ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(MetaClass Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(__TClass))]
		public static __TClass ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(MetaClass Self, __TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(MetaClass Self,[In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}


		public Object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			// Message is passed by ref, so the helper can replace the caller's object.
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	[TUnitName("ZaldeTix.DBXMetaDataNames")]
	public partial class TDBXCatalogsColumns
	{
		#region constants
		/// <summary>
		/// Name counterpart of the ordinal constant TDBXCatalogsIndex.CatalogName.
		/// </summary>
		public const String CatalogName = "CatalogName";

		#endregion

		static TDBXCatalogsColumns()
		{
			// Same unit initialization as TDBXCatalogsIndex, so whichever class is touched first
			// triggers it.
			RuntimeHelpers.RunClassConstructor(typeof(Units.DBXMetaDataNames).TypeHandle);
		}

		public TDBXCatalogsColumns()
		{
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(__TClass))]
		public __TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static String ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(MetaClass Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(__TClass))]
		public static __TClass ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(MetaClass Self, __TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(MetaClass Self,[In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}


		public Object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	#endregion
}
