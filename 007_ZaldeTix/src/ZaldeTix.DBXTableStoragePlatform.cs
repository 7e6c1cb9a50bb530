/*
 * Declares storage classes for metadata collections whose constructors take an ADO.NET DataTable,
 * DataRow or DataView, or another table storage. Each class has a nested __Class metaclass. Each
 * __Class records its outer type's handle in FInstanceTypeHandle and links to its parent's
 * metaclass through FClassParent. The metaclasses therefore form a chain that mirrors inheritance,
 * for example TDBXTableStoragePlatform to TDataTableStorage to TAbstractTableStorage. A
 * metaclass's static constructor stores its singleton in __ClassInfo before forcing the outer
 * type's static constructor. Its __PInvokeCreate overloads build new instances through the
 * matching constructors and return them as object.
 */
using System;
using Elrevia.Delphi;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;

namespace ZaldeTix
{
	//----------------------------------------------------------------------
	//  TDBXTableStoragePlatform
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTableStoragePlatform")]
	public class TDBXTableStoragePlatform : TDataTableStorage
	{
		/// <summary>
		/// Hands the collection index and name to the two-argument base constructor and adds
		/// nothing of its own.
		/// </summary>
		public TDBXTableStoragePlatform(int MetaDataCollectionIndex, [In]string MetaDataCollectionName)
			:
			base(MetaDataCollectionIndex, MetaDataCollectionName)
		{
		}

		/// <summary>
		/// Storage is converted with the as operator, so an object that is not a DataTable reaches
		/// the base constructor as null rather than throwing. Columns is assigned only after the
		/// base constructor has finished, so base construction cannot see these descriptors.
		/// </summary>
		public TDBXTableStoragePlatform(int MetaDataCollectionIndex, [In]string MetaDataCollectionName, object Storage, TDBXColumnDescriptor[] Columns)
			:
			base(MetaDataCollectionIndex, MetaDataCollectionName, Storage as DataTable)
		{
			this.Columns = Columns;
		}

		/// <summary>
		/// The first use of TDBXTableStoragePlatform, whether creating an instance or touching a
		/// static member, runs _Initialize once per application domain.
		/// </summary>
		static TDBXTableStoragePlatform()
		{
			_Initialize();
		}
		private static void _Initialize()
		{
			// RunClassConstructor runs the type initializer of
			// ZaldeTix.Units.DBXTableStoragePlatform if it has not run yet. It does nothing if
			// that initializer has already run.
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTableStoragePlatform).TypeHandle);
		}

		/// <summary>
		/// Passes the caller's DataTable unchanged to the base.
		/// </summary>
		public TDBXTableStoragePlatform(int MetaDataCollectionIndex, [In]string MetaDataCollectionName, DataTable Table)
			:
			base(MetaDataCollectionIndex, MetaDataCollectionName, Table)
		{
		}

		public TDBXTableStoragePlatform()
		{
		}

		/// <summary>
		/// Metaclass for TDBXTableStoragePlatform. The new modifier hides
		/// TDataTableStorage.__Class, and CLSCompliant(false) and ComVisible(false) keep it out of
		/// CLS checks and COM exposure.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDataTableStorage.__Class
		{
			/// <summary>
			/// The TDataTableStorage.__Class constructor runs first and sets the fields to
			/// TDataTableStorage's handle and TAbstractTableStorage's metaclass. This body then
			/// overwrites both. Reading the parent's __ClassInfo triggers the parent's static
			/// constructor if needed, so the parent singleton exists before it is linked.
			/// </summary>
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXTableStoragePlatform).TypeHandle;
				FClassParent = TDataTableStorage.__Class.__ClassInfo;
			}

			/// <summary>
			/// The singleton is stored before the outer class's initializer is forced. If that
			/// initializer reads __ClassInfo on this thread, it finds the value already set.
			/// </summary>
			static __Class()
			{
				__ClassInfo = new TDBXTableStoragePlatform.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXTableStoragePlatform).TypeHandle);
			}

			/// <summary>
			/// Each call builds a new instance and returns it typed as object, so callers cast it
			/// back.
			/// </summary>
			public virtual object __PInvokeCreate(int MetaDataCollectionIndex, [In]string MetaDataCollectionName)
			{
				object Result = new TDBXTableStoragePlatform(MetaDataCollectionIndex, MetaDataCollectionName);
				return Result;
			}

			public virtual object __PInvokeCreate(int MetaDataCollectionIndex, [In]string MetaDataCollectionName, object Storage, TDBXColumnDescriptor[] Columns)
			{
				object Result = new TDBXTableStoragePlatform(MetaDataCollectionIndex, MetaDataCollectionName, Storage, Columns);
				return Result;
			}

			public virtual object __PInvokeCreate(int MetaDataCollectionIndex, [In]string MetaDataCollectionName, DataTable Table)
			{
				object Result = new TDBXTableStoragePlatform(MetaDataCollectionIndex, MetaDataCollectionName, Table);
				return Result;
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXTableStoragePlatform();
				return Result;
			}

			/// <summary>
			/// Holds the single metaclass created by the static constructor. The new modifier gives
			/// this level its own field instead of the parent's.
			/// </summary>
			public static new TDBXTableStoragePlatform.__Class __ClassInfo;
		}
	}
	//----------------------------------------------------------------------
	//  TAbstractTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.AbstractTableStorage")]
	public class TAbstractTableStorage : TDBXDefaultTableStorage
	{
		/// <summary>
		/// Metaclass for TAbstractTableStorage, linked to TDBXDefaultTableStorage's metaclass. It
		/// offers only a parameterless factory.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDefaultTableStorage.__Class
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TAbstractTableStorage).TypeHandle;
				FClassParent = TDBXDefaultTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TAbstractTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TAbstractTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TAbstractTableStorage();
				return Result;
			}

			public static new TAbstractTableStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDataRowStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DataRowStorage")]
	public class TDataRowStorage : TDBXDefaultRowStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDefaultRowStorage.__Class
		{
			/// <summary>
			/// Links to TDBXDefaultRowStorage's metaclass, so row storage has a different parent
			/// from the table storages here.
			/// </summary>
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDataRowStorage).TypeHandle;
				FClassParent = TDBXDefaultRowStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDataRowStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDataRowStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate(int MetaDataCollectionIndex, [In]string MetaDataCollectionName)
			{
				object Result = new TDataRowStorage(MetaDataCollectionIndex, MetaDataCollectionName);
				return Result;
			}

			/// <summary>
			/// Wraps a single DataRow given by the caller.
			/// </summary>
			public virtual object __PInvokeCreate(int MetaDataCollectionIndex, [In]string MetaDataCollectionName, DataRow Row)
			{
				object Result = new TDataRowStorage(MetaDataCollectionIndex, MetaDataCollectionName, Row);
				return Result;
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDataRowStorage();
				return Result;
			}

			public static new TDataRowStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDataViewStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DataViewStorage")]
	public class TDataViewStorage : TAbstractTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TAbstractTableStorage.__Class
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDataViewStorage).TypeHandle;
				FClassParent = TAbstractTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDataViewStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDataViewStorage).TypeHandle);
			}

			/// <summary>
			/// The only factory for view storage; it needs both a TDataTableStorage and a DataView,
			/// and there is no parameterless variant.
			/// </summary>
			public virtual object __PInvokeCreate(TDataTableStorage Table, DataView View)
			{
				object Result = new TDataViewStorage(Table, View);
				return Result;
			}

			public static new TDataViewStorage.__Class __ClassInfo;
		}
	}

	//----------------------------------------------------------------------
	//  TDataTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DataTableStorage")]
	public class TDataTableStorage : TAbstractTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TAbstractTableStorage.__Class
		{
			public __Class()
			{
				// After this body, FInstanceTypeHandle is TDataTableStorage's handle and
				// FClassParent is TAbstractTableStorage's singleton. That singleton's own
				// FClassParent is TDBXDefaultTableStorage's singleton.
				FInstanceTypeHandle = typeof(TDataTableStorage).TypeHandle;
				FClassParent = TAbstractTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDataTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDataTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate(int MetaDataCollectionIndex, [In]string MetaDataCollectionName)
			{
				object Result = new TDataTableStorage(MetaDataCollectionIndex, MetaDataCollectionName);
				return Result;
			}

			public virtual object __PInvokeCreate(int MetaDataCollectionIndex, [In]string MetaDataCollectionName, DataTable Table)
			{
				object Result = new TDataTableStorage(MetaDataCollectionIndex, MetaDataCollectionName, Table);
				return Result;
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDataTableStorage();
				return Result;
			}

			public static new TDataTableStorage.__Class __ClassInfo;
		}
	}
	//----------------------------------------------------------------------
	//  TDBXCatalogsTableStorage
	//----------------------------------------------------------------------
	[TUnitName("ZaldeTix.DBXTypedTableStorage")]
	public class TDBXCatalogsTableStorage : TDBXDelegateTableStorage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new class __Class : TDBXDelegateTableStorage.__Class
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TDBXCatalogsTableStorage).TypeHandle;
				FClassParent = TDBXDelegateTableStorage.__Class.__ClassInfo;
			}

			static __Class()
			{
				__ClassInfo = new TDBXCatalogsTableStorage.__Class();
				_ClassConstructor();
			}
			private static void _ClassConstructor()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TDBXCatalogsTableStorage).TypeHandle);
			}

			public virtual object __PInvokeCreate()
			{
				object Result = new TDBXCatalogsTableStorage();
				return Result;
			}

			/// <summary>
			/// Builds the catalogs storage from another TDBXTableStorage rather than from a
			/// DataTable.
			/// </summary>
			public virtual object __PInvokeCreate(TDBXTableStorage Table)
			{
				object Result = new TDBXCatalogsTableStorage(Table);
				return Result;
			}

			public static new TDBXCatalogsTableStorage.__Class __ClassInfo;
		}
	}
}
