/*
 * Plugs a database driver and its metadata support into the DBX and ADO.NET layers. Each class
 * under ZaldeTix.Units has a static constructor that forces its dependency types to initialize in
 * a fixed order and then calls its Initialization method. Three of these Initialization methods
 * register something: a metadata command factory, a metadata writer and a driver class. Where a
 * unit adds a finalization handler, the handler unregisters with the same arguments. Nested
 * metaclasses each keep a singleton built in their static constructor, link it to a parent
 * metaclass, and can create instances of their outer type. The writer classes prefix DDL with a
 * quoted-identifier statement and supply dialect keywords and capability flags, the properties
 * class keeps settings as string entries, and the ADO.NET factory and connection report the same
 * driver name.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Text;
using ZaldeTix;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;


namespace ZaldeTix.Units
{
	/// <summary>
	/// Its static constructor only forces dependencies to initialize; Initialization is empty, so
	/// touching this class registers nothing.
	/// </summary>
	public sealed class DBXSybaseASEMetaDataReader
	{
  static DBXSybaseASEMetaDataReader ()
 {
  // Runs each listed type's static constructor in order. The call naming this class returns at
  // once because its own initialization is already under way on this thread, and types that are
  // already initialized are skipped.
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaDataReader).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommonTable).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
  // Runs last, so Initialization sees every dependency above already initialized.
  Initialization();

 }
  public static void Initialization()
 {

 }
	}

	/// <summary>
	/// Registers the metadata command factory on load and unregisters it through a finalization
	/// handler.
	/// </summary>
	public sealed class DBXSybaseASEReadOnlyMetaData
	{
  static DBXSybaseASEReadOnlyMetaData ()
 {
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEReadOnlyMetaData).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaDataReader).TypeHandle);
  // The handler is added before Initialization runs, so the matching unregistration is in place by
  // the time the factory is registered.
  Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
  Initialization();

 }
  public static void Finalization()
 {
  // Must pass the same class reference that Initialization registered, or the registration would
  // stay behind.
  ZaldeTix.TDBXMetaDataCommandFactory.UnRegisterMetaDataCommandFactory((Elrevia.Delphi.ClassReference)ZaldeTix.TDBXSybaseASEMetaDataCommandFactory.c.s);

 }
  public static void Initialization()
 {
  // Reading c.s first runs c's static constructor. It assigns s and then runs the outer factory's
  // static constructor, which calls back into this unit. That unit is already initializing, so the
  // call returns and registration proceeds with s set.
  ZaldeTix.TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory((Elrevia.Delphi.ClassReference)ZaldeTix.TDBXSybaseASEMetaDataCommandFactory.c.s);

 }
	}

	/// <summary>
	/// Forces the writer's dependencies to initialize; Initialization is empty, so all writer
	/// registration happens in DBXSybaseASEMetaData.
	/// </summary>
	public sealed class DBXSybaseASEMetaDataWriter
	{
  static DBXSybaseASEMetaDataWriter ()
 {
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaDataWriter).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommonTable).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataWriter).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaDataReader).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
  Initialization();

 }
  public static void Initialization()
 {

 }
	}

	/// <summary>
	/// Registers the metadata writer under the name "Sybase SQL Server" and unregisters it during
	/// finalization.
	/// </summary>
	public sealed class DBXSybaseASEMetaData
	{
  static DBXSybaseASEMetaData ()
 {
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaData).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataWriterFactory).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaDataWriter).TypeHandle);
  // Adding the handler before registering pairs each successful registration with its removal.
  Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
  Initialization();

 }
  public static void Finalization()
 {
  // The null first argument, the name string and the class reference must match the RegisterWriter
  // call exactly, or the unregistration would target a different entry.
  ZaldeTix.TDBXMetaDataWriterFactory.UnRegisterWriter(null, "Sybase SQL Server", (Elrevia.Delphi.ClassReference)ZaldeTix.TDBXSybaseASEMetaDataWriter.e.u);

 }
  public static void Initialization()
 {
  // Initializing DBXSybaseASEMetaDataWriter first, in the constructor above, means the writer's
  // own unit is ready before its class reference is read here.
  ZaldeTix.TDBXMetaDataWriterFactory.RegisterWriter(null, "Sybase SQL Server", (Elrevia.Delphi.ClassReference)ZaldeTix.TDBXSybaseASEMetaDataWriter.e.u);

 }
	}

	/// <summary>
	/// Registers the driver class when the unit loads; no finalization handler is added, so the
	/// registration is never removed here.
	/// </summary>
	public sealed class DbxSybaseASE
	{
  static DbxSybaseASE ()
 {
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxSybaseASE).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalink).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalinkManaged).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEReadOnlyMetaData).TypeHandle);
  // Loading DBXSybaseASEReadOnlyMetaData and DBXSybaseASEMetaData here also registers the command
  // factory and the writer, so loading the driver unit brings all three registrations with it.
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaData).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommonResStrs).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
  Initialization();

 }
  public static void Initialization()
 {
  // "ASE" is the key the driver class is registered under. The second argument is cast to the
  // parameter type RegisterDriverClass declares.
  ZaldeTix.TDBXDriverRegistry.RegisterDriverClass(@"ASE", (ZaldeTix.TDBXDriver.__n0f6cf03f8611a672d5555a24)ZaldeTix.TDBXSybaseASEDriver.f.v);

 }
	}

	/// <summary>
	/// Its only effect is ordering: initializing DbxSybaseASE here registers the driver before the
	/// client provider types are used.
	/// </summary>
	public sealed class AdoDbxSybaseASEClientProvider
	{
  static AdoDbxSybaseASEClientProvider ()
 {
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxSybaseASEClientProvider).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxSybaseASE).TypeHandle);
  Initialization();

 }
  public static void Initialization()
 {

 }
	}
}

namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXSybaseASEReadOnlyMetaData")]
	public partial class TDBXSybaseASEMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		#region c
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class c : TDBXMetaDataCommandFactory.MetaTDBXMetaDataCommandFactory
		{
			/// <summary>
			/// Records which type this metaclass describes and chains it to the parent metaclass's
			/// Instance, so inherited class-level lookups can walk up the chain.
			/// </summary>
			public c ()
			{
				base.FInstanceTypeHandle = typeof(ZaldeTix.TDBXSybaseASEMetaDataCommandFactory).TypeHandle;
				base.FClassParent = (TDBXMetaDataCommandFactory.MetaTDBXMetaDataCommandFactory.Instance);
			}
  static c ()
 {
  // s is assigned before the outer class's static constructor runs, so anything reached through
  // that chain that reads s gets this instance rather than null.
  s = new ZaldeTix.TDBXSybaseASEMetaDataCommandFactory.c();
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.TDBXSybaseASEMetaDataCommandFactory).TypeHandle);

 }

			
			/// <summary>
			/// Builds a fresh command factory on every call; nothing is cached.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307 ()
			{
				object result = default(object);
				
				result = new ZaldeTix.TDBXSybaseASEMetaDataCommandFactory();
				return result;
			}

		}
		#endregion c

  static TDBXSybaseASEMetaDataCommandFactory ()
 {
  // The first touch of this class initializes its unit, whose Initialization registers this
  // factory.
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEReadOnlyMetaData).TypeHandle);

 }

		/// <summary>
		/// Returns a new reader on each call; no reader is shared between calls.
		/// </summary>
		public override TDBXMetaDataReader CreateMetaDataReader ()
		{
			TDBXMetaDataReader result = default(TDBXMetaDataReader);
			
			result = new ZaldeTix.TDBXSybaseASEMetaDataReader();
			return result;
		}
		
	}

}

namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXSybaseASEMetaDataWriter")]
	public partial class TDBXSybaseASECustomMetaDataWriter : TDBXBaseMetaDataWriter
	{
		#region d
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class d : TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter
		{
			/// <summary>
			/// Same pattern as c: chains to the base writer's metaclass, and t holds the singleton
			/// that the static constructor creates.
			/// </summary>
			public d ()
			{
				base.FInstanceTypeHandle = typeof(ZaldeTix.TDBXSybaseASECustomMetaDataWriter).TypeHandle;
				base.FClassParent = (TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter.Instance);
			}
  static d ()
 {
  t = new ZaldeTix.TDBXSybaseASECustomMetaDataWriter.d();
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.TDBXSybaseASECustomMetaDataWriter).TypeHandle);

 }

			
			public virtual object __n44d8890f883820620ec58307 ()
			{
				object result = default(object);
				
				result = new ZaldeTix.TDBXSybaseASECustomMetaDataWriter();
				return result;
			}

		}
		#endregion d
		/// <summary>
		/// Prefix added ahead of every create, alter and drop script this writer builds.
		/// </summary>
		internal const string SetQuotedIdentifiersOn = "SET QUOTED_IDENTIFIER ON;\n";
		
		/// <summary>
		/// The prefix is appended before base.MakeSqlCreate so the setting comes before the
		/// generated statements in the same buffer.
		/// </summary>
		public override void MakeSqlCreate (
			[In] StringBuilder Buffer,
			[In] TDBXTableRow Item,
			[In] TDBXTable Parts)
		{
			Buffer.Append(TDBXSybaseASECustomMetaDataWriter.SetQuotedIdentifiersOn);
			base.MakeSqlCreate(Buffer, Item, Parts);
		}
		
		/// <summary>
		/// Same ordering as MakeSqlCreate: the setting is emitted first, then the base ALTER text.
		/// </summary>
		public override void MakeSqlAlter (
			[In] StringBuilder Buffer,
			[In] TDBXTableRow Item,
			[In] TDBXTable Parts)
		{
			Buffer.Append(TDBXSybaseASECustomMetaDataWriter.SetQuotedIdentifiersOn);
			base.MakeSqlAlter(Buffer, Item, Parts);
		}
		
		/// <summary>
		/// Same ordering as MakeSqlCreate: the setting is emitted first, then the base DROP text.
		/// </summary>
		public override void MakeSqlDrop (
			[In] StringBuilder Buffer,
			[In] TDBXTableRow Item)
		{
			Buffer.Append(TDBXSybaseASECustomMetaDataWriter.SetQuotedIdentifiersOn);
			base.MakeSqlDrop(Buffer, Item);
		}
		
		/// <summary>
		/// Writes CONVERT(&lt;type&gt;, &lt;name&gt;). The type comes from MakeSqlDataType, fed
		/// with the string in column 4 of the column row. The name is taken from column 3 of
		/// OriginalRow, not the row itself, and passed through MakeSqlIdentifier.
		/// </summary>
		protected internal override void MakeSqlColumnTypeCast (
			[In] StringBuilder Buffer,
			[In] TDBXTable Column)
		{
			TDBXTableRow ColInfo = ((TDBXTableRow)(Column)).OriginalRow;
			Buffer.Append("CONVERT");
			Buffer.Append('(');
			// If column 4 held int and column 3 of the original row held Qty, the buffer would
			// receive CONVERT(int, Qty), with Qty formatted by MakeSqlIdentifier.
			MakeSqlDataType(Buffer, Column[4].AsString, ((TDBXTableRow)(Column)));
			Buffer.Append(',');
			Buffer.Append(' ');
			MakeSqlIdentifier(Buffer, ((TDBXValue)(ColInfo[3])).GetWideString(null));
			Buffer.Append(')');
		}
		
		/// <summary>
		/// Writes DROP INDEX &lt;a&gt;.&lt;b&gt;; and a newline, reading both names from
		/// OriginalRow.
		/// </summary>
		protected internal override void MakeSqlDropSecondaryIndex (
			[In] StringBuilder Buffer,
			[In] TDBXTableRow Index)
		{
			TDBXTableRow ColInfo = Index.OriginalRow;
			Buffer.Append("DROP");
			Buffer.Append(' ');
			Buffer.Append("INDEX");
			Buffer.Append(' ');
			// With column 2 holding Orders and column 3 holding IX1, the output is DROP INDEX
			// Orders.IX1; followed by a newline, with each part formatted by MakeSqlIdentifier.
			MakeSqlIdentifier(Buffer, ((TDBXValue)(ColInfo[2])).GetWideString(null));
			Buffer.Append('.');
			MakeSqlIdentifier(Buffer, ((TDBXValue)(ColInfo[3])).GetWideString(null));
			Buffer.Append(';');
			Buffer.Append('\n');
		}

  static TDBXSybaseASECustomMetaDataWriter ()
 {
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaDataWriter).TypeHandle);

 }

	}

}

namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXSybaseASEMetaDataWriter")]
	public partial class TDBXSybaseASEMetaDataWriter : TDBXSybaseASECustomMetaDataWriter
	{
		/// <summary>
		/// Calls the virtual Open from the constructor, so a reader is available before any other
		/// writer method runs.
		/// </summary>
		public TDBXSybaseASEMetaDataWriter ()
		{
			this.Open();
		}
		
		public override void Open ()
		{
			// The null check makes Open idempotent: repeated calls keep the first reader instead
			// of replacing it.
			if (FReader == null)
			{
				FReader = new ZaldeTix.TDBXSybaseASEMetaDataReader();
			}
		}
		
		/// <summary>
		/// Keyword the base writer uses for auto-increment columns in this dialect.
		/// </summary>
		protected internal override string GetSqlAutoIncrementKeyword ()
		{
			string result = default(string);
			
			result = "IDENTITY";
			return result;
		}
		
		/// <summary>
		/// Name used for the setting that allows explicit values in auto-increment columns.
		/// </summary>
		protected internal override string GetSqlAutoIncrementInserts ()
		{
			string result = default(string);
			
			result = "IDENTITY_INSERT";
			return result;
		}
		
		/// <summary>
		/// Catalogs are reported as unsupported and schemas as supported, so identifiers are
		/// qualified by schema only.
		/// </summary>
		protected internal override bool IsCatalogsSupported ()
		{
			bool result = default(bool);
			
			result = false;
			return result;
		}
		
		protected internal override bool IsSchemasSupported ()
		{
			bool result = default(bool);
			
			result = true;
			return result;
		}
		
		/// <summary>
		/// The next three flags all report false: serialized isolation, multiple statements per
		/// batch, and DDL inside transactions.
		/// </summary>
		protected internal override bool IsSerializedIsolationSupported ()
		{
			bool result = default(bool);
			
			result = false;
			return result;
		}
		
		protected internal override bool IsMultipleStatementsSupported ()
		{
			bool result = default(bool);
			
			result = false;
			return result;
		}
		
		protected internal override bool IsDDLTransactionsSupported ()
		{
			bool result = default(bool);
			
			result = false;
			return result;
		}
		
		/// <summary>
		/// Returns a template with colon-prefixed placeholders; no substitution happens in this
		/// method.
		/// </summary>
		protected internal override string GetSqlRenameTable ()
		{
			string result = default(string);
			
			result = "EXEC sp_rename ':SCHEMA_NAME.:TABLE_NAME', ':NEW_TABLE_NAME', 'OBJECT'";
			return result;
		}

  static TDBXSybaseASEMetaDataWriter ()
 {
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaDataWriter).TypeHandle);

 }

	}

}

namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXSybaseASEMetaDataReader")]
	public abstract partial class TDBXSybaseASECustomMetaDataReader : TDBXBaseMetaDataReader
	{
		#region a
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class a : TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader
		{
			/// <summary>
			/// Metaclass for the abstract custom reader; q is its singleton, and the derived
			/// metaclass b uses it as its parent.
			/// </summary>
			public a ()
			{
				base.FInstanceTypeHandle = typeof(ZaldeTix.TDBXSybaseASECustomMetaDataReader).TypeHandle;
				base.FClassParent = (TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader.Instance);
			}
  static a ()
 {
  q = new ZaldeTix.TDBXSybaseASECustomMetaDataReader.a();
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.TDBXSybaseASECustomMetaDataReader).TypeHandle);

 }

			
			/// <summary>
			/// Returns null instead of creating an object, because the outer reader class is
			/// abstract.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307 ()
			{
				object result = default(object);
				return result;
			}

		}
		#endregion a

		#region TDBXSybaseASEForeignKeyColumnsCursor
		public partial class TDBXSybaseASEForeignKeyColumnsCursor : TDBXCustomMetaDataTable
		{
			#region j
			[CLSCompliant(false)]
			[ComVisible(false)]
			public partial class j : TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable
			{
				/// <summary>
				/// Metaclass for the foreign-key column cursor; z holds its singleton.
				/// </summary>
				public j ()
				{
					base.FInstanceTypeHandle = typeof(ZaldeTix.TDBXSybaseASECustomMetaDataReader.TDBXSybaseASEForeignKeyColumnsCursor).TypeHandle;
					base.FClassParent = (TDBXCustomMetaDataTable.MetaTDBXCustomMetaDataTable.Instance);
				}
  static j ()
 {
  z = new ZaldeTix.TDBXSybaseASECustomMetaDataReader.TDBXSybaseASEForeignKeyColumnsCursor.j();
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.TDBXSybaseASECustomMetaDataReader.TDBXSybaseASEForeignKeyColumnsCursor).TypeHandle);

 }

				
				/// <summary>
				/// Creates a cursor that takes the provider, the column types and two source tables
				/// in the order given.
				/// </summary>
				protected internal virtual object __n44d8890f883820620ec58307 (
					[In] TDBXSybaseASECustomMetaDataReader Provider,
					[In] TDBXValueType[] Columns,
					[In] TDBXTable Cursor1,
					[In] TDBXTable Cursor2)
				{
					object result = default(object);
					
					result = new ZaldeTix.TDBXSybaseASECustomMetaDataReader.TDBXSybaseASEForeignKeyColumnsCursor(Provider, Columns, Cursor1, Cursor2);
					return result;
				}

			}
			#endregion j

		}
		#endregion TDBXSybaseASEForeignKeyColumnsCursor

	}

}

namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXSybaseASEMetaDataReader")]
	public partial class TDBXSybaseASEMetaDataReader : TDBXSybaseASECustomMetaDataReader
	{
		#region b
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class b : TDBXSybaseASECustomMetaDataReader.a
		{
			public b ()
			{
				base.FInstanceTypeHandle = typeof(ZaldeTix.TDBXSybaseASEMetaDataReader).TypeHandle;
				// Chains to the custom reader's metaclass through a.q; reading q runs a's static
				// constructor first if needed, so the parent is set before it is stored.
				base.FClassParent = (ZaldeTix.TDBXSybaseASECustomMetaDataReader.a.q);
			}
  static b ()
 {
  r = new ZaldeTix.TDBXSybaseASEMetaDataReader.b();
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.TDBXSybaseASEMetaDataReader).TypeHandle);

 }

			
			/// <summary>
			/// Each call creates a new concrete reader, unlike the abstract parent's version, which
			/// returns null.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307 ()
			{
				object result = default(object);
				
				result = new ZaldeTix.TDBXSybaseASEMetaDataReader();
				return result;
			}

		}
		#endregion b
	}

}

namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DbxSybaseASE")]
	public partial class TDBXSybaseASEDriver : TDBXDynalinkDriverManaged
	{
  static TDBXSybaseASEDriver ()
 {
  // Touching the driver class first initializes DbxSybaseASE, which registers the driver.
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxSybaseASE).TypeHandle);

 }

		/// <summary>
		/// Each constructor only forwards its arguments to the matching base constructor; no
		/// driver-specific setup happens here.
		/// </summary>
		public TDBXSybaseASEDriver (
			TDBXDriver Driver,
			IntPtr DriverHandle,
			TDBXMethodTable MethodTable)
		: base (Driver, DriverHandle, MethodTable)
		{
		}
		
		public TDBXSybaseASEDriver (
			TDBXDriverDef DBXDriverDef,
			[TAliasTypeAttribute(typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))] TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader)
		: base (DBXDriverDef, DBXDriverLoader)
		{
		}
		
		public TDBXSybaseASEDriver (
			TDBXDriverDef DBXDriverDef,
			[TAliasTypeAttribute(typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))] TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader,
			TDBXProperties DriverProps)
		: base (DBXDriverDef, DBXDriverLoader, DriverProps)
		{
		}

		/// <summary>
		/// The parameterless constructor leaves all state to the base class defaults.
		/// </summary>
		public TDBXSybaseASEDriver ()
		{
		}

	}

}

namespace ZaldeTix
{
	/// <summary>
	/// Stores connection settings as string entries keyed by name; the typed properties convert on
	/// every read and write.
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DbxSybaseASE")]
	public class TDBXSybaseASEProperties : TDBXProperties
	{
		private const string StrASETransIsolation = @"ASE TransIsolation";
		private const string StrTDSPacketSize = @"TDS Packet Size";
		private const string StrClientHostName = @"Client HostName";
		private const string StrClientAppName = @"Client AppName";
		
		private string GetHostName ()
		{
			string result = default(string);
			
			result = this["HostName"];
			return result;
		}
		
		private string GetPassword ()
		{
			string result = default(string);
			
			result = this["Password"];
			return result;
		}
		
		private string GetUserName ()
		{
			string result = default(string);
			
			result = this["User_Name"];
			return result;
		}
		
		private int GetBlobSize ()
		{
			int result = default(int);
			
			// Parses MaxBlobSize and falls back to -1 when the entry can't be parsed: "1024" gives
			// 1024, while "abc" gives -1.
			result = SysUtils.StrToIntDef(this["MaxBlobSize"], -1);
			return result;
		}
		
		private string GetDatabase ()
		{
			string result = default(string);
			
			result = this["Database"];
			return result;
		}
		
		private int GetTDSPacketSize ()
		{
			int result = default(int);
			
			// Falls back to 512 when the TDS Packet Size entry can't be parsed as an integer.
			result = SysUtils.StrToIntDef(this[@"TDS Packet Size"], 512);
			return result;
		}
		
		private string GetSybaseASETransIsolation ()
		{
			string result = default(string);
			
			result = this[@"ASE TransIsolation"];
			return result;
		}
		
		private string GetClientAppName ()
		{
			string result = default(string);
			
			result = this[@"Client AppName"];
			return result;
		}
		
		private string GetClientHostName ()
		{
			string result = default(string);
			
			result = this[@"Client HostName"];
			return result;
		}
		
		private void SetClientAppName ([In] string Value)
		{
			this[@"Client AppName"] = Value;
		}
		
		private void SetClientHostName ([In] string Value)
		{
			this[@"Client HostName"] = Value;
		}
		
		private void SetTDSPacketSize ([In] int Value)
		{
			// Stores the number as text, so setting 2048 writes "2048" and a later get parses it
			// back to 2048.
			this[@"TDS Packet Size"] = SysUtils.IntToStr(Value);
		}
		
		private void SetBlobSize ([In] int Value)
		{
			// Stores the number as text, so a value set here reads back through GetBlobSize
			// unchanged.
			this["MaxBlobSize"] = SysUtils.IntToStr(Value);
		}
		
		private void SetDatabase ([In] string Value)
		{
			this["Database"] = Value;
		}
		
		private void SetSybaseASETransIsolation ([In] string Value)
		{
			this[@"ASE TransIsolation"] = Value;
		}
		
		private void SetHostName ([In] string Value)
		{
			this["HostName"] = Value;
		}
		
		private void SetPassword ([In] string Value)
		{
			this["Password"] = Value;
		}
		
		private void SetUserName ([In] string Value)
		{
			this["User_Name"] = Value;
		}

  static TDBXSybaseASEProperties ()
 {
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DbxSybaseASE).TypeHandle);

 }

		
		/// <summary>
		/// Fills the default entries for this driver, including the loader names, library names and
		/// connection fields, before the instance is used.
		/// </summary>
		public TDBXSybaseASEProperties(TDBXContext DBXContext) : base(DBXContext)
		{
			this["DriverUnit"] = "DbxSybaseASE";
			this["DriverPackageLoader"] = "TDBXDynalinkDriverLoader,DBXSybaseASEDriver170.bpl";
			// The public key token part of the assembly name comes from
			// TDBXPlatform.GetPublicKeyToken at construction time, not from a constant.
			this["DriverAssemblyLoader"] = "ZaldeTix.TDBXDynalinkDriverLoader,ZaldeTix.DbxCommonDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken="+ TDBXPlatform.GetPublicKeyToken(null);
			this["MetaDataPackageLoader"] = "TDBXSybaseASEMetaDataCommandFactory,DbxSybaseASEDriver170.bpl";
			this["MetaDataAssemblyLoader"] = "ZaldeTix.TDBXSybaseASEMetaDataCommandFactory,ZaldeTix.DbxSybaseASEDriver,Version=17.0.0.0,Culture=neutral,PublicKeyToken="+ TDBXPlatform.GetPublicKeyToken(null);
			this["GetDriverFunc"] = "getSQLDriverASE";
			this["LibraryName"] = "dbxase.dll";
			this["VendorLib"] = "libct.dll;libcs.dll";
			this["VendorLibWin64"] = "libct64.dll;libcs64.dll";
			this["HostName"] = "ServerName";
			this["Database"] = "Database Name";
			this["User_Name"] = "user";
			this["Password"] = "password";
			// "-1" is what GetBlobSize also returns when MaxBlobSize can't be parsed.
			this["MaxBlobSize"] = "-1";
			this["ErrorResourceFile"] = "";
			this["LocaleCode"] = "0000";
			this["IsolationLevel"] = "ReadCommitted";
			this["TDSPacketSize"] = "512";
			this["ClientHostName"] = "";
			this["ClientAppName"] = "";
			return;
		}

		/// <summary>
		/// Sets no default entries, so typed getters return whatever the empty collection yields,
		/// and numeric getters fall back to -1 or 512.
		/// </summary>
		public TDBXSybaseASEProperties ()
		{
		}
		
		/// <summary>
		/// Each browsable property delegates to its private getter and setter, which read and write
		/// the named entry directly.
		/// </summary>
		[Browsable(true)]
		public string HostName
		{
			get
			{
				string result = default(string);
				
				result = this.GetHostName();
				return result;
			}
			set
			{
				this.SetHostName(value);
			}
		}
		
		[Browsable(true)]
		public string UserName
		{
			get
			{
				string result = default(string);
				
				result = this.GetUserName();
				return result;
			}
			set
			{
				this.SetUserName(value);
			}
		}
		
		[Browsable(true)]
		public string Password
		{
			get
			{
				string result = default(string);
				
				result = this.GetPassword();
				return result;
			}
			set
			{
				this.SetPassword(value);
			}
		}
		
		[Browsable(true)]
		public string Database
		{
			get
			{
				string result = default(string);
				
				result = this.GetDatabase();
				return result;
			}
			set
			{
				this.SetDatabase(value);
			}
		}
		
		/// <summary>
		/// Reads and writes MaxBlobSize through GetBlobSize and SetBlobSize, so the -1 fallback
		/// applies to this property.
		/// </summary>
		[Browsable(true)]
		public int BlobSize
		{
			get
			{
				int result = default(int);
				
				result = this.GetBlobSize();
				return result;
			}
			set
			{
				this.SetBlobSize(value);
			}
		}
		
		[Browsable(true)]
		public string SybaseASETransIsolation
		{
			get
			{
				string result = default(string);
				
				result = this.GetSybaseASETransIsolation();
				return result;
			}
			set
			{
				this.SetSybaseASETransIsolation(value);
			}
		}
		
		/// <summary>
		/// Reads and writes TDS Packet Size through GetTDSPacketSize and SetTDSPacketSize, so the
		/// 512 fallback applies to this property.
		/// </summary>
		[Browsable(true)]
		public int TDSPacketSize
		{
			get
			{
				int result = default(int);
				
				result = this.GetTDSPacketSize();
				return result;
			}
			set
			{
				this.SetTDSPacketSize(value);
			}
		}
		
		[Browsable(true)]
		public string ClientHostName
		{
			get
			{
				string result = default(string);
				
				result = this.GetClientHostName();
				return result;
			}
			set
			{
				this.SetClientHostName(value);
			}
		}
		
		[Browsable(true)]
		public string ClientAppName
		{
			get
			{
				string result = default(string);
				
				result = this.GetClientAppName();
				return result;
			}
			set
			{
				this.SetClientAppName(value);
			}
		}
	}

}

namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.AdoDbxSybaseASEClientProvider")]
	public class TAdoDbxSybaseASEProviderFactory : TAdoDbxProviderFactory
	{
		/// <summary>
		/// Shared factory created once, in the static constructor.
		/// </summary>
		public static TAdoDbxProviderFactory Instance;
		
  static TAdoDbxSybaseASEProviderFactory ()
 {
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxSybaseASEClientProvider).TypeHandle);
  // Created only after the client provider unit is initialized, which in turn registers the driver
  // through DbxSybaseASE.
  Instance = new ZaldeTix.TAdoDbxSybaseASEProviderFactory(TDBXDriverHelp.CreateTDBXContext());

 }

		
		/// <summary>
		/// Must return the same name as TAdoDbxSybaseASEConnection.GetDriverName.
		/// </summary>
		public override string GetDriverName ()
		{
			string result = default(string);
			
			result = "SybaseASE";
			return result;
		}
		
		/// <summary>
		/// Passes this factory to each new connection; a new connection object is returned on every
		/// call.
		/// </summary>
		public override DbConnection CreateConnection ()
		{
			DbConnection result = default(DbConnection);
			
			result = new ZaldeTix.TAdoDbxSybaseASEConnection(this);
			return result;
		}
		
		protected internal TAdoDbxSybaseASEProviderFactory(TDBXContext DbxContext) : base(DbxContext)
		{
		}
	}

}

namespace ZaldeTix
{
	/// <summary>
	/// Connection type the factory creates; each constructor forwards to the base class, and only
	/// the driver name is specific to this type.
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.AdoDbxSybaseASEClientProvider")]
	public class TAdoDbxSybaseASEConnection : TAdoDbxConnection
	{
  static TAdoDbxSybaseASEConnection ()
 {
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxSybaseASEClientProvider).TypeHandle);

 }

		
		public TAdoDbxSybaseASEConnection ()
		{
			return;
		}
		
		/// <summary>
		/// Must return the same name as TAdoDbxSybaseASEProviderFactory.GetDriverName.
		/// </summary>
		protected override string GetDriverName ()
		{
			string result = default(string);
			
			result = "SybaseASE";
			return result;
		}
		
		/// <summary>
		/// Leaves parsing of the connection string to the base constructor.
		/// </summary>
		public TAdoDbxSybaseASEConnection ([In] string ConnectionString) : base (ConnectionString)
		{
			return;
		}
		
		/// <summary>
		/// Used by the factory's CreateConnection, which passes itself as the argument.
		/// </summary>
		public TAdoDbxSybaseASEConnection ([In] TAdoDbxProviderFactory ConnectionFactory) : base (ConnectionFactory)
		{
			return;
		}

	}

}
