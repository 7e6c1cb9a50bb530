/*
 * Gives each ADO-backed table and row type, and the table factory, a nested Class object that acts
 * as a run-time class reference. Each Class records the outer type's handle and, except for the
 * factory's, a link to the parent type's class reference. Its Create overloads build an instance
 * of the outer type and return it as object. One shared instance of each Class is kept in
 * __DBX_CLASS__; it is made in the static constructor, which then forces the outer type's own
 * static constructor to run. Table references sit under TDBXADOTable's reference and row
 * references under TDBXRow's, matching the C# base classes.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXADOTable
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXADOReaders")]
	public abstract partial class TDBXADOTable : TDBXRowTable
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : TDBXRowTable.Class
		{
			/// <summary>
			/// Runs the parent reference's constructor first, then sets the two fields that
			/// identify this level of the hierarchy.
			/// </summary>
			public Class() : base()
			{
				// Assigned after base() has run, so this handle is the one the object keeps even
				// if a base constructor set a different one.
				FInstanceTypeHandle = typeof(TDBXADOTable).TypeHandle;
				// FClassParent is read from the parent reference's shared __DBX_CLASS__, so the
				// chain of references mirrors the C# chain TDBXADOTable : TDBXRowTable.
				FClassParent = TDBXRowTable.Class.__DBX_CLASS__;
			}
			/// <summary>
			/// Static constructor: runs at most once, before this Class type is first used.
			/// </summary>
			static Class()
			{
				// The shared reference is built through the instance constructor above, so it
				// already carries its type handle and parent link when stored.
				__DBX_CLASS__ = new TDBXADOTable.Class();
				// Forces TDBXADOTable's static constructor to run now. RunClassConstructor has no
				// further effect if that constructor has already run.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXADOTable).TypeHandle);
			}
			/// <summary>
			/// Summary description for Class.Create
			/// </summary>
			/// <param name="DbxContext">TDBXContext</param>
			/// <param name="Row">TDBXRow</param>
			public virtual object Create([System.Runtime.InteropServices.In] TDBXContext DbxContext, [System.Runtime.InteropServices.In] TDBXRow Row)
			{
				// TDBXADOTable is abstract and cannot be instantiated, so this base factory
				// returns null. The concrete table references below declare their own Create
				// overloads.
				object result = null;
				return result;
			}
		};
	}
	/// <summary>
	/// Summary description for TDBXDataRowTable
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXADOReaders")]
	public partial class TDBXDataRowTable : TDBXADOTable
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : TDBXADOTable.Class
		{
			public Class() : base()
			{
				// Same pattern as the TDBXADOTable reference, one level lower: the handle is
				// TDBXDataRowTable's and the parent link is TDBXADOTable's shared reference.
				FInstanceTypeHandle = typeof(TDBXDataRowTable).TypeHandle;
				FClassParent = TDBXADOTable.Class.__DBX_CLASS__;
			}
			static Class()
			{
				// Stores this level's single shared reference, which the pool and other references
				// can read as TDBXDataRowTable.Class.__DBX_CLASS__.
				__DBX_CLASS__ = new TDBXDataRowTable.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDataRowTable).TypeHandle);
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="Table">TDBXADOTable</param>
			/// <param name="Row">DataRow</param>
			/// <param name="Version">DataRowVersion</param>
			public virtual object Create([System.Runtime.InteropServices.In] TDBXADOTable Table, DataRow Row, DataRowVersion Version)
			{
				// Passes the owning table, the DataRow and the DataRowVersion (an ADO.NET value
				// such as Original or Current) straight to the constructor, unchecked.
				object result = new TDBXDataRowTable(Table, Row, Version);
				return result;
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="TableName">string</param>
			/// <param name="Row">DataRow</param>
			public virtual object Create([System.Runtime.InteropServices.In] string TableName, DataRow Row)
			{
				// Overload for a DataRow named by table name instead of an owning table object. No
				// DataRowVersion is given here.
				object result = new TDBXDataRowTable(TableName, Row);
				return result;
			}
			/// <summary>
			/// Summary description for Class.Create
			/// </summary>
			/// <param name="DbxContext">TDBXContext</param>
			/// <param name="Row">TDBXRow</param>
			public virtual object Create([System.Runtime.InteropServices.In] TDBXContext DbxContext, [System.Runtime.InteropServices.In] TDBXRow Row)
			{
				// Overload taking a DBX context and a TDBXRow instead of ADO.NET objects. It has
				// the same parameter list as the base Create that returns null.
				object result = new TDBXDataRowTable(DbxContext, Row);
				return result;
			}
		};
	}
	/// <summary>
	/// Summary description for TDBXDataRowRow
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXADOReaders")]
	public partial class TDBXDataRowRow : TDBXRow
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : TDBXRow.Class
		{
			public Class() : base()
			{
				// Row reference: the parent link goes to TDBXRow's shared reference instead of
				// TDBXADOTable's.
				FInstanceTypeHandle = typeof(TDBXDataRowRow).TypeHandle;
				FClassParent = TDBXRow.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXDataRowRow.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDataRowRow).TypeHandle);
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="Row">DataRow</param>
			/// <param name="Version">DataRowVersion</param>
			protected internal virtual object Create(DataRow Row, DataRowVersion Version)
			{
				// protected internal, so only this assembly or derived types can call it. It wraps
				// one DataRow as seen in the given version.
				object result = new TDBXDataRowRow(Row, Version);
				return result;
			}
		};
	}
	/// <summary>
	/// Summary description for TDataReaderRow
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXADOReaders")]
	public partial class TDataReaderRow : TDBXRow
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : TDBXRow.Class
		{
			public Class() : base()
			{
				// Same shape as the other row references, with TDataReaderRow's handle.
				FInstanceTypeHandle = typeof(TDataReaderRow).TypeHandle;
				FClassParent = TDBXRow.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDataReaderRow.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDataReaderRow).TypeHandle);
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="Reader">IDataReader</param>
			protected internal virtual object Create(IDataReader Reader)
			{
				// The reader goes to the constructor as is. Nothing here checks it for null or
				// moves it to a row.
				object result = new TDataReaderRow(Reader);
				return result;
			}
		};
	}
	/// <summary>
	/// Summary description for TDBXDataReaderTable
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXADOReaders")]
	public partial class TDBXDataReaderTable : TDBXADOTable
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : TDBXADOTable.Class
		{
			public Class() : base()
			{
				// Table reference for the reader-based table, linked under TDBXADOTable's shared
				// reference.
				FInstanceTypeHandle = typeof(TDBXDataReaderTable).TypeHandle;
				FClassParent = TDBXADOTable.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXDataReaderTable.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDataReaderTable).TypeHandle);
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="Command">IDBCommand</param>
			/// <param name="Reader">IDataReader</param>
			public virtual object Create(IDbCommand Command, IDataReader Reader)
			{
				// Hands both the IDbCommand and the IDataReader to the constructor, in that order.
				object result = new TDBXDataReaderTable(Command, Reader);
				return result;
			}
		};
	}
	/// <summary>
	/// Summary description for TDBXDataTableRow
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXADOReaders")]
	public partial class TDBXDataTableRow : TDBXRow
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : TDBXRow.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXDataTableRow).TypeHandle;
				FClassParent = TDBXRow.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXDataTableRow.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDataTableRow).TypeHandle);
			}
			public virtual object Create()
			{
				// Parameterless: the row is built with no table or data attached by this call.
				object result = new TDBXDataTableRow();
				return result;
			}
		};
	}
	/// <summary>
	/// Summary description for TDBXDataTableTable
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXADOReaders")]
	public partial class TDBXDataTableTable : TDBXADOTable
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : TDBXADOTable.Class
		{
			public Class() : base()
			{
				// Table reference for the DataTable-based table, linked under TDBXADOTable's
				// shared reference.
				FInstanceTypeHandle = typeof(TDBXDataTableTable).TypeHandle;
				FClassParent = TDBXADOTable.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXDataTableTable.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDataTableTable).TypeHandle);
			}
			/// <summary>
			/// constructor
			/// </summary>
			public virtual object Create()
			{
				// Parameterless overload: no DataTable or name is supplied.
				object result = new TDBXDataTableTable();
				return result;
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="DBXTableName">string</param>
			/// <param name="Table">DataTable</param>
			public virtual object Create([System.Runtime.InteropServices.In] string DBXTableName, DataTable Table)
			{
				// Pairs a DBX-side table name with an ADO.NET DataTable. Both go to the
				// constructor unchecked.
				object result = new TDBXDataTableTable(DBXTableName, Table);
				return result;
			}
			/// <summary>
			/// Summary description for Class.Create
			/// </summary>
			/// <param name="DbxContext">TDBXContext</param>
			/// <param name="Row">TDBXRow</param>
			public virtual object Create([System.Runtime.InteropServices.In] TDBXContext DbxContext, [System.Runtime.InteropServices.In] TDBXRow Row)
			{
				// DBX-context overload with the same parameter list as the base TDBXADOTable
				// Create.
				object result = new TDBXDataTableTable(DbxContext, Row);
				return result;
			}
		};
	}
	/// <summary>
	/// Summary description for TDBXDataViewTable
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXADOReaders")]
	public partial class TDBXDataViewTable : TDBXADOTable
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : TDBXADOTable.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXDataViewTable).TypeHandle;
				FClassParent = TDBXADOTable.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXDataViewTable.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDataViewTable).TypeHandle);
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="Table">DBXDataTableTable</param>
			/// <param name="View">DataView</param>
			public virtual object Create(TDBXDataTableTable Table, DataView View)
			{
				// Needs a TDBXDataTableTable, not just any TDBXADOTable, alongside the DataView.
				object result = new TDBXDataViewTable(Table, View);
				return result;
			}
		};
	}
	/// <summary>
	/// Summary description for TDBXDataViewRow
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXADOReaders")]
	public partial class TDBXDataViewRow : TDBXRow
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : TDBXRow.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXDataViewRow).TypeHandle;
				FClassParent = TDBXRow.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXDataViewRow.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDataViewRow).TypeHandle);
			}
			public virtual object Create()
			{
				// Parameterless, like the DataTable row reference.
				object result = new TDBXDataViewRow();
				return result;
			}
		};
	}
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXTableFactory")]
	public partial class TDBXTableFactory
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Derives straight from ClassReference because TDBXTableFactory has no base class of
			/// its own here, so it sets no FClassParent.
			/// </summary>
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXTableFactory).TypeHandle;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXTableFactory.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXTableFactory).TypeHandle);
			}
			public virtual object Create()
			{
				// Plain parameterless construction of the factory.
				object result = new TDBXTableFactory();
				return result;
			}
		};
	}
}
