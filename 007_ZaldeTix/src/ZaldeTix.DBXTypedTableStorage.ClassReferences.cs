/*
 * Declares twenty-one storage classes, each derived from TDBXDelegateTableStorage and named after
 * a kind of database metadata such as columns, indexes or procedures. Every nested __Class
 * metaclass follows one pattern. Its static constructor stores a singleton in __ClassInfo and then
 * forces the outer type's static constructor. Its instance constructor records the outer type's
 * handle and sets FClassParent to TDBXDelegateTableStorage.__Class.__ClassInfo, so all of them are
 * direct children of one parent metaclass. Each metaclass has two factories that return new
 * instances as object: one parameterless, and one that passes a TDBXTableStorage to the outer
 * constructor.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;

namespace ZaldeTix
{
	//----------------------------------------------------------------------
	//  TDBXColumnConstraintsTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXColumnConstraintsTableStorage : TDBXDelegateTableStorage
	{
		/// <summary>
		/// Metaclass for TDBXColumnConstraintsTableStorage. The new modifier hides
		/// TDBXDelegateTableStorage.__Class, so inside this outer class the name __Class means this
		/// type. CLSCompliant(false) and ComVisible(false) leave it out of CLS checking and COM.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			/// <summary>
			/// The TDBXDelegateTableStorage.__Class constructor runs before this body. Whatever it
			/// put in the two inherited fields is replaced here.
			/// </summary>
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXColumnConstraintsTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			/// <summary>
			/// Runs once, on first use of this metaclass. __ClassInfo is assigned before the outer
			/// class's static constructor is forced, so that constructor already sees a non-null
			/// singleton.
			/// </summary>
			static __Class()
			{
				__ClassInfo = new TDBXColumnConstraintsTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXColumnConstraintsTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXColumnConstraintsTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXColumnConstraintsTableStorage(Table);
				return Result;
			}

			public static new TDBXColumnConstraintsTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXColumnsTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXColumnsTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			/// <summary>
			/// Reading TDBXDelegateTableStorage.__Class.__ClassInfo here makes the runtime run that
			/// type's static constructor first if it has not yet run. FClassParent therefore gets
			/// the parent's singleton.
			/// </summary>
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXColumnsTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXColumnsTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				// RunClassConstructor does nothing if TDBXColumnsTableStorage has already been
				// initialised. Otherwise it runs that initializer now, so touching the metaclass
				// also initialises the outer class.
				RuntimeHelpers.RunClassConstructor(typeof(TDBXColumnsTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXColumnsTableStorage();
				return Result;
			}

			/// <summary>
			/// Hands Table to the TDBXColumnsTableStorage constructor unchanged and returns the
			/// result as object, so a caller must cast it back to use its members.
			/// </summary>
			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXColumnsTableStorage(Table);
				return Result;
			}

			public static new TDBXColumnsTableStorage.__Class __ClassInfo;
		}
	}
	//----------------------------------------------------------------------
	//  TDBXDataTypesTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXDataTypesTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				// After this body, FInstanceTypeHandle equals
				// typeof(TDBXDataTypesTableStorage).TypeHandle. FClassParent is the same object
				// that every other metaclass in this file links to.
				FInstanceTypeHandle = typeof(TDBXDataTypesTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXDataTypesTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXDataTypesTableStorage).TypeHandle);
			}

			/// <summary>
			/// Each call constructs a fresh TDBXDataTypesTableStorage; nothing is cached or shared
			/// between calls.
			/// </summary>
			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXDataTypesTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXDataTypesTableStorage(Table);
				return Result;
			}

			/// <summary>
			/// Holds the metaclass created by the static constructor. The new modifier gives this
			/// level its own field, typed as this metaclass, instead of reusing the parent's.
			/// </summary>
			public static new TDBXDataTypesTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXForeignKeyColumnsTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXForeignKeyColumnsTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				// FClassParent points at TDBXDelegateTableStorage's metaclass, not at
				// TDBXForeignKeysTableStorage's. Despite the names the two metaclasses are
				// siblings, so walking up FClassParent from foreign-key columns never passes
				// through foreign keys.
				FInstanceTypeHandle = typeof(TDBXForeignKeyColumnsTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				// The object created here is the one published through __ClassInfo. A __Class
				// built later with new is a separate object and is not stored.
				__ClassInfo = new TDBXForeignKeyColumnsTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXForeignKeyColumnsTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXForeignKeyColumnsTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXForeignKeyColumnsTableStorage(Table);
				return Result;
			}

			public static new TDBXForeignKeyColumnsTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXForeignKeysTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXForeignKeysTableStorage : TDBXDelegateTableStorage
	{
		/// <summary>
		/// Metaclass for TDBXForeignKeysTableStorage, one level below
		/// TDBXDelegateTableStorage.__Class like every metaclass in this file.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXForeignKeysTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			/// <summary>
			/// If the outer type's initializer reads
			/// TDBXForeignKeysTableStorage.__Class.__ClassInfo while this constructor is still
			/// running on the same thread, it gets the instance assigned on the line before, not
			/// null.
			/// </summary>
			static __Class()
			{
				__ClassInfo = new TDBXForeignKeysTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXForeignKeysTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXForeignKeysTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXForeignKeysTableStorage(Table);
				return Result;
			}

			public static new TDBXForeignKeysTableStorage.__Class __ClassInfo;
		}
	}
	//----------------------------------------------------------------------
	//  TDBXIndexColumnsTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXIndexColumnsTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				// Like the foreign-key pair, TDBXIndexColumnsTableStorage's metaclass is a sibling
				// of TDBXIndexesTableStorage's. Both have the same FClassParent.
				FInstanceTypeHandle = typeof(TDBXIndexColumnsTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXIndexColumnsTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXIndexColumnsTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXIndexColumnsTableStorage();
				return Result;
			}

			/// <summary>
			/// Returns a new TDBXIndexColumnsTableStorage built from Table. The return type object
			/// hides the concrete type from callers.
			/// </summary>
			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXIndexColumnsTableStorage(Table);
				return Result;
			}

			public static new TDBXIndexColumnsTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXIndexesTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXIndexesTableStorage : TDBXDelegateTableStorage
	{
		/// <summary>
		/// Metaclass whose members besides construction are the two factories and the __ClassInfo
		/// singleton.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXIndexesTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXIndexesTableStorage.__Class();
				// Forces the TDBXIndexesTableStorage type initializer. Since this metaclass's
				// initializer is already running on this thread, a read of __ClassInfo from there
				// cannot re-enter it and create a second singleton.
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXIndexesTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXIndexesTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXIndexesTableStorage(Table);
				return Result;
			}

			public static new TDBXIndexesTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXPackageProcedureParametersTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXPackageProcedureParametersTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				// This metaclass and those of TDBXPackageProceduresTableStorage and
				// TDBXPackagesTableStorage all take TDBXDelegateTableStorage's metaclass as
				// FClassParent. Their chain to that parent has one level, not three.
				FInstanceTypeHandle = typeof(TDBXPackageProcedureParametersTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXPackageProcedureParametersTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXPackageProcedureParametersTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXPackageProcedureParametersTableStorage();
				return Result;
			}

			/// <summary>
			/// Table is forwarded without a null check here, so a null Table is handled only by the
			/// outer class's constructor.
			/// </summary>
			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXPackageProcedureParametersTableStorage(Table);
				return Result;
			}

			public static new TDBXPackageProcedureParametersTableStorage.__Class __ClassInfo;
		}
	}
	//----------------------------------------------------------------------
	//  TDBXPackageProceduresTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXPackageProceduresTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXPackageProceduresTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			/// <summary>
			/// Runs before the first access to any static member of this metaclass or the first
			/// creation of one. The runtime runs it only once per application domain.
			/// </summary>
			static __Class()
			{
				__ClassInfo = new TDBXPackageProceduresTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXPackageProceduresTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXPackageProceduresTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXPackageProceduresTableStorage(Table);
				return Result;
			}

			/// <summary>
			/// Accessing this field is enough to trigger the static constructor above, which both
			/// fills it and initialises the outer class.
			/// </summary>
			public static new TDBXPackageProceduresTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXPackageSourcesTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXPackageSourcesTableStorage : TDBXDelegateTableStorage
	{
		/// <summary>
		/// Metaclass for TDBXPackageSourcesTableStorage. ComVisible(false) keeps it hidden from COM
		/// even if the assembly is COM-visible.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				// The type handle is taken from the outer class, so the metaclass identifies
				// TDBXPackageSourcesTableStorage rather than itself.
				FInstanceTypeHandle = typeof(TDBXPackageSourcesTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXPackageSourcesTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXPackageSourcesTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXPackageSourcesTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXPackageSourcesTableStorage(Table);
				return Result;
			}

			public static new TDBXPackageSourcesTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXPackagesTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXPackagesTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXPackagesTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				// Creating the singleton runs the instance constructor, which reads the parent's
				// __ClassInfo. The parent metaclass is therefore initialised before this one
				// finishes.
				__ClassInfo = new TDBXPackagesTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXPackagesTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXPackagesTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				// Builds a TDBXPackagesTableStorage from the given table storage and returns it as
				// object.
				object Result = new TDBXPackagesTableStorage(Table);
				return Result;
			}

			public static new TDBXPackagesTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXProcedureParametersTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXProcedureParametersTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				// FClassParent is the shared TDBXDelegateTableStorage metaclass. It does not link
				// to TDBXProceduresTableStorage's metaclass, so the parameter and procedure
				// storages are unrelated in the chain.
				FInstanceTypeHandle = typeof(TDBXProcedureParametersTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXProcedureParametersTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXProcedureParametersTableStorage).TypeHandle);
			}

			/// <summary>
			/// Matches the outer parameterless constructor; every call yields a distinct object.
			/// </summary>
			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXProcedureParametersTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXProcedureParametersTableStorage(Table);
				return Result;
			}

			public static new TDBXProcedureParametersTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXProcedureSourcesTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXProcedureSourcesTableStorage : TDBXDelegateTableStorage
	{
		/// <summary>
		/// Metaclass for TDBXProcedureSourcesTableStorage, built like its siblings: one singleton,
		/// one link to the parent metaclass and two factories.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXProcedureSourcesTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXProcedureSourcesTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				// Forcing the outer type's initializer from here means the first use of the
				// metaclass also leaves TDBXProcedureSourcesTableStorage initialised.
				RuntimeHelpers.RunClassConstructor(typeof(TDBXProcedureSourcesTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXProcedureSourcesTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXProcedureSourcesTableStorage(Table);
				return Result;
			}

			public static new TDBXProcedureSourcesTableStorage.__Class __ClassInfo;
		}
	}
	//----------------------------------------------------------------------
	//  TDBXProceduresTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXProceduresTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				// After this body FInstanceTypeHandle holds TDBXProceduresTableStorage's handle;
				// the value set by the base constructor is overwritten.
				FInstanceTypeHandle = typeof(TDBXProceduresTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXProceduresTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXProceduresTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXProceduresTableStorage();
				return Result;
			}

			/// <summary>
			/// Passes Table through to the constructor; the factory adds no validation or
			/// conversion of its own.
			/// </summary>
			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXProceduresTableStorage(Table);
				return Result;
			}

			public static new TDBXProceduresTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXReservedWordsTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXReservedWordsTableStorage : TDBXDelegateTableStorage
	{
		/// <summary>
		/// Metaclass for TDBXReservedWordsTableStorage, a direct child of
		/// TDBXDelegateTableStorage.__Class.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXReservedWordsTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXReservedWordsTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXReservedWordsTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXReservedWordsTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXReservedWordsTableStorage(Table);
				return Result;
			}

			/// <summary>
			/// Typed as TDBXReservedWordsTableStorage.__Class, so callers reading it reach this
			/// metaclass's factories without a cast.
			/// </summary>
			public static new TDBXReservedWordsTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXRolesTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXRolesTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				// Sets the two inherited fields that make up this metaclass's identity: which type
				// it describes and which metaclass is its parent.
				FInstanceTypeHandle = typeof(TDBXRolesTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXRolesTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXRolesTableStorage).TypeHandle);
			}

			/// <summary>
			/// Returns a new TDBXRolesTableStorage as object; callers that know the type cast it.
			/// </summary>
			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXRolesTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXRolesTableStorage(Table);
				return Result;
			}

			public static new TDBXRolesTableStorage.__Class __ClassInfo;
		}
	}
	//----------------------------------------------------------------------
	//  TDBXSchemasTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXSchemasTableStorage : TDBXDelegateTableStorage
	{
		/// <summary>
		/// Metaclass for TDBXSchemasTableStorage. Its instance constructor is public, so more
		/// __Class objects can be made, but only the one from the static constructor is kept in
		/// __ClassInfo.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXSchemasTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXSchemasTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXSchemasTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXSchemasTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXSchemasTableStorage(Table);
				return Result;
			}

			public static new TDBXSchemasTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXSynonymsTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXSynonymsTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				// The handle is taken each time this constructor runs, so every metaclass
				// instance, singleton or not, describes TDBXSynonymsTableStorage.
				FInstanceTypeHandle = typeof(TDBXSynonymsTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXSynonymsTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXSynonymsTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXSynonymsTableStorage();
				return Result;
			}

			/// <summary>
			/// Returns object, not TDBXSynonymsTableStorage, so a cast to the wrong type at the
			/// call site fails only at run time.
			/// </summary>
			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXSynonymsTableStorage(Table);
				return Result;
			}

			public static new TDBXSynonymsTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXTablesTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXTablesTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXTablesTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			/// <summary>
			/// The first access to TDBXTablesTableStorage.__Class runs this once: the singleton
			/// first, then TDBXTablesTableStorage's own initializer.
			/// </summary>
			static __Class()
			{
				__ClassInfo = new TDBXTablesTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXTablesTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXTablesTableStorage();
				return Result;
			}

			/// <summary>
			/// Constructs a TDBXTablesTableStorage from Table; no state of the metaclass is used.
			/// </summary>
			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXTablesTableStorage(Table);
				return Result;
			}

			public static new TDBXTablesTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDBXUsersTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXUsersTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				// Links to TDBXDelegateTableStorage.__Class.__ClassInfo like every sibling, so
				// walking FClassParent from here reaches that metaclass in one step.
				FInstanceTypeHandle = typeof(TDBXUsersTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXUsersTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXUsersTableStorage).TypeHandle);
			}

			/// <summary>
			/// Parameterless factory; the new TDBXUsersTableStorage gets whatever its parameterless
			/// constructor sets up.
			/// </summary>
			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXUsersTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXUsersTableStorage(Table);
				return Result;
			}

			public static new TDBXUsersTableStorage.__Class __ClassInfo;
		}
	}
	//----------------------------------------------------------------------
	//  TDBXViewsTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXViewsTableStorage : TDBXDelegateTableStorage
	{
		/// <summary>
		/// Metaclass for TDBXViewsTableStorage, the last of the typed storages here and built the
		/// same way as the others.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXViewsTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXViewsTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				// Does nothing if TDBXViewsTableStorage has already been initialised. Otherwise
				// its static constructor runs now, after __ClassInfo is set.
				RuntimeHelpers.RunClassConstructor(typeof(TDBXViewsTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXViewsTableStorage();
				return Result;
			}

			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXViewsTableStorage(Table);
				return Result;
			}

			/// <summary>
			/// Singleton metaclass for TDBXViewsTableStorage, assigned once in the static
			/// constructor above.
			/// </summary>
			public static new TDBXViewsTableStorage.__Class __ClassInfo;
		}
	}
}
