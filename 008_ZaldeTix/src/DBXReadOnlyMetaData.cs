/*
 * Nine command factory types, each deriving from TDBXMetaDataCommandFactory, get a nested __Class
 * metaclass object that stands for the type at run time. Each metaclass's static constructor
 * builds one shared instance of itself, then forces the outer factory type's static constructor to
 * run. The instance constructor records the outer type's handle and links to the base factory's
 * metaclass instance as its parent. Code holding a metaclass can call __ObjFactory to get a new
 * factory of the matching type without naming it. The nine blocks differ only in the type they
 * name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ZaldeTix
{
	
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXSybaseASEReadOnlyMetaData")]
	public partial class TDBXSybaseASEMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : TDBXMetaDataCommandFactory.__Class
		{
			/// <summary>
			/// Runs when the static constructor below creates the shared instance, and ties this
			/// metaclass to the Sybase ASE factory type it describes.
			/// </summary>
			public __Class()
			{
				// Stores the handle of the outer factory type, not of __Class itself, so the
				// handle names the type that __ObjFactory builds.
				this.FInstanceTypeHandle = typeof(TDBXSybaseASEMetaDataCommandFactory).TypeHandle;
				// Reading this static field makes the runtime initialize the type that declares it
				// before the read, so the parent link is taken after that type's static
				// constructor has run.
				this.FClassParent = TDBXMetaDataCommandFactory.__Class.__ClassInstance;
			}
			
			static __Class()
			{
				// The shared instance is assigned before the next line runs, so the outer type's
				// static constructor can already find it set.
				TDBXSybaseASEMetaDataCommandFactory.__Class.__ClassInstance = new TDBXSybaseASEMetaDataCommandFactory.__Class();
				// Runs the outer factory type's static constructor now if it has not run yet; the
				// runtime runs a type initializer at most once, so calling this again has no
				// further effect.
				RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASEMetaDataCommandFactory).TypeHandle);
			}
			
			/// <summary>
			/// Creates the factory through its parameterless constructor and returns it typed as
			/// object, so callers must cast it; it is virtual so a derived metaclass can build a
			/// different type.
			/// </summary>
			public virtual object __ObjFactory()
			{
				object result = new TDBXSybaseASEMetaDataCommandFactory();
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDataStoreReadOnlyMetaData")]
	public partial class TDBXDataStoreMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : TDBXMetaDataCommandFactory.__Class
		{
			public __Class()
			{
				// As in the other blocks, the handle names TDBXDataStoreMetaDataCommandFactory,
				// the type this metaclass creates.
				this.FInstanceTypeHandle = typeof(TDBXDataStoreMetaDataCommandFactory).TypeHandle;
				// Every metaclass in this file uses the same parent, the base factory's metaclass,
				// so none of these factories sits above another in the chain.
				this.FClassParent = TDBXMetaDataCommandFactory.__Class.__ClassInstance;
			}
			
			static __Class()
			{
				TDBXDataStoreMetaDataCommandFactory.__Class.__ClassInstance = new TDBXDataStoreMetaDataCommandFactory.__Class();
				RuntimeHelpers.RunClassConstructor(typeof(TDBXDataStoreMetaDataCommandFactory).TypeHandle);
			}
			
			public virtual object __ObjFactory()
			{
				// Each call returns a new object; only the metaclass instance is shared.
				object result = new TDBXDataStoreMetaDataCommandFactory();
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDb2ReadOnlyMetaData")]
	public partial class TDBXDb2MetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : TDBXMetaDataCommandFactory.__Class
		{
			public __Class()
			{
				this.FInstanceTypeHandle = typeof(TDBXDb2MetaDataCommandFactory).TypeHandle;
				this.FClassParent = TDBXMetaDataCommandFactory.__Class.__ClassInstance;
			}
			
			static __Class()
			{
				// The Db2 metaclass follows the same order: the instance is created first, then
				// the outer type is initialized.
				TDBXDb2MetaDataCommandFactory.__Class.__ClassInstance = new TDBXDb2MetaDataCommandFactory.__Class();
				RuntimeHelpers.RunClassConstructor(typeof(TDBXDb2MetaDataCommandFactory).TypeHandle);
			}
			
			public virtual object __ObjFactory()
			{
				object result = new TDBXDb2MetaDataCommandFactory();
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXInformixReadOnlyMetaData")]
	public partial class TDBXInformixMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : TDBXMetaDataCommandFactory.__Class
		{
			public __Class()
			{
				this.FInstanceTypeHandle = typeof(TDBXInformixMetaDataCommandFactory).TypeHandle;
				this.FClassParent = TDBXMetaDataCommandFactory.__Class.__ClassInstance;
			}
			
			static __Class()
			{
				// The assignment to the shared instance happens inside the type initializer, which
				// the runtime runs once per type.
				TDBXInformixMetaDataCommandFactory.__Class.__ClassInstance = new TDBXInformixMetaDataCommandFactory.__Class();
				RuntimeHelpers.RunClassConstructor(typeof(TDBXInformixMetaDataCommandFactory).TypeHandle);
			}
			
			public virtual object __ObjFactory()
			{
				object result = new TDBXInformixMetaDataCommandFactory();
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXInterbaseReadOnlyMetaData")]
	public partial class TDBXInterbaseMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : TDBXMetaDataCommandFactory.__Class
		{
			public __Class()
			{
				this.FInstanceTypeHandle = typeof(TDBXInterbaseMetaDataCommandFactory).TypeHandle;
				this.FClassParent = TDBXMetaDataCommandFactory.__Class.__ClassInstance;
			}
			
			static __Class()
			{
				TDBXInterbaseMetaDataCommandFactory.__Class.__ClassInstance = new TDBXInterbaseMetaDataCommandFactory.__Class();
				RuntimeHelpers.RunClassConstructor(typeof(TDBXInterbaseMetaDataCommandFactory).TypeHandle);
			}
			
			public virtual object __ObjFactory()
			{
				// Returns a new Interbase factory each time; nothing from the metaclass is copied
				// into it.
				object result = new TDBXInterbaseMetaDataCommandFactory();
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMsSqlReadOnlyMetaData")]
	public partial class TDBXMsSqlMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : TDBXMetaDataCommandFactory.__Class
		{
			public __Class()
			{
				this.FInstanceTypeHandle = typeof(TDBXMsSqlMetaDataCommandFactory).TypeHandle;
				this.FClassParent = TDBXMetaDataCommandFactory.__Class.__ClassInstance;
			}
			
			static __Class()
			{
				TDBXMsSqlMetaDataCommandFactory.__Class.__ClassInstance = new TDBXMsSqlMetaDataCommandFactory.__Class();
				// Forces the MS SQL factory's static constructor to run after the metaclass
				// instance exists.
				RuntimeHelpers.RunClassConstructor(typeof(TDBXMsSqlMetaDataCommandFactory).TypeHandle);
			}
			
			public virtual object __ObjFactory()
			{
				object result = new TDBXMsSqlMetaDataCommandFactory();
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMySqlReadOnlyMetaData")]
	public partial class TDBXMySqlMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : TDBXMetaDataCommandFactory.__Class
		{
			public __Class()
			{
				this.FInstanceTypeHandle = typeof(TDBXMySqlMetaDataCommandFactory).TypeHandle;
				this.FClassParent = TDBXMetaDataCommandFactory.__Class.__ClassInstance;
			}
			
			static __Class()
			{
				// The MySQL block repeats the same pattern; only the type named changes.
				TDBXMySqlMetaDataCommandFactory.__Class.__ClassInstance = new TDBXMySqlMetaDataCommandFactory.__Class();
				RuntimeHelpers.RunClassConstructor(typeof(TDBXMySqlMetaDataCommandFactory).TypeHandle);
			}
			
			public virtual object __ObjFactory()
			{
				object result = new TDBXMySqlMetaDataCommandFactory();
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXOracleReadOnlyMetaData")]
	public partial class TDBXOracleMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : TDBXMetaDataCommandFactory.__Class
		{
			public __Class()
			{
				this.FInstanceTypeHandle = typeof(TDBXOracleMetaDataCommandFactory).TypeHandle;
				this.FClassParent = TDBXMetaDataCommandFactory.__Class.__ClassInstance;
			}
			
			static __Class()
			{
				TDBXOracleMetaDataCommandFactory.__Class.__ClassInstance = new TDBXOracleMetaDataCommandFactory.__Class();
				// The Oracle factory's static constructor is run here rather than waiting for its
				// first use.
				RuntimeHelpers.RunClassConstructor(typeof(TDBXOracleMetaDataCommandFactory).TypeHandle);
			}
			
			public virtual object __ObjFactory()
			{
				object result = new TDBXOracleMetaDataCommandFactory();
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXSybaseASAReadOnlyMetaData")]
	public partial class TDBXSybaseASAMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : TDBXMetaDataCommandFactory.__Class
		{
			public __Class()
			{
				// The handle recorded for the Sybase ASA metaclass is separate from the one
				// recorded for the Sybase ASE metaclass at the top of the file.
				this.FInstanceTypeHandle = typeof(TDBXSybaseASAMetaDataCommandFactory).TypeHandle;
				this.FClassParent = TDBXMetaDataCommandFactory.__Class.__ClassInstance;
			}
			
			static __Class()
			{
				TDBXSybaseASAMetaDataCommandFactory.__Class.__ClassInstance = new TDBXSybaseASAMetaDataCommandFactory.__Class();
				RuntimeHelpers.RunClassConstructor(typeof(TDBXSybaseASAMetaDataCommandFactory).TypeHandle);
			}
			
			public virtual object __ObjFactory()
			{
				// The result is typed as object, so callers cast it back to
				// TDBXSybaseASAMetaDataCommandFactory or to its base type.
				object result = new TDBXSybaseASAMetaDataCommandFactory();
				return result;
			}
		}
		
	}
	
}
