/*
 * Provides the Oracle driver type and the property set for its connections. Every driver
 * constructor only forwards its arguments to the dynalink base class. TDBXOracleProperties keeps
 * all settings as strings in the inherited key/value store. Its context constructor seeds the
 * loader, library and default connection entries. Each typed property goes through a private
 * getter or setter that touches one key. Integers and booleans are parsed with a fallback when
 * read and formatted back to text when written. Nothing is cached, so a value written through the
 * raw indexer shows up in the typed property on the next read.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DbxOracle")]
	public partial class TDBXOracleDriver : TDBXDynalinkDriverManaged
	{
		partial class TDBXOracleDriverClass
		{
			/// <summary>The instance the DbxOracle unit registers under "Oracle" (set by the class's static constructor, in TDBXOracleDriver.cs).</summary>
			public static TDBXOracleDriverClass u;
		}

		/// <summary>A driver made by name: it keeps the definition's context and properties and, with
		/// no loader class, loads through the registered dynalink loader.</summary>
		public TDBXOracleDriver(TDBXDriverDef DBXDriverDef) : base(DBXDriverDef, (TDBXDynalinkDriverCommonLoader.hd)null)
		{
		}

		/// <summary>
		/// Wraps a driver handle and method table that the caller already holds, instead of
		/// building the driver from a definition.
		/// </summary>
		public TDBXOracleDriver([In]TDBXDriver Driver, [In]IntPtr DriverHandle, [In]TDBXMethodTable MethodTable) : base(Driver, DriverHandle, MethodTable)
		{
		}

		/// <summary>
		/// Builds from a definition with an explicit loader, unlike the by-name constructor, which
		/// passes a null loader.
		/// </summary>
		public TDBXOracleDriver([In]TDBXDriverDef DBXDriverDef, [In][TAliasTypeAttribute(typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))]TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader) : base(DBXDriverDef, DBXDriverLoader)
		{
		}

		/// <summary>
		/// Same as the loader constructor, and also hands the base a property set to use.
		/// </summary>
		public TDBXOracleDriver([In]TDBXDriverDef DBXDriverDef, [In][TAliasTypeAttribute(typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))]TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader, [In]TDBXProperties DriverProps) : base(DBXDriverDef, DBXDriverLoader, DriverProps)
		{
		}

		/// <summary>
		/// Creates the driver with no definition, loader or handle.
		/// </summary>
		public TDBXOracleDriver() : base()
		{
		}
	}

	/// <summary>
	/// Typed view over a string property bag for Oracle connections; every property reads and
	/// writes entries in the inherited store.
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DbxOracle")]
	public class TDBXOracleProperties : TDBXProperties
	{
		/// <summary>
		/// Keys read and written by the typed accessors below; the indexer receives them exactly as
		/// spelled here.
		/// </summary>
		private const string StrOSAuthentication = "OS Authentication";

		private const string StrOracleTransIsolation = "Oracle TransIsolation";

		private const string StrDecimalSeparator = "Decimal Separator";

		private const string StrTrimChar = "Trim Char";

		private const string StrMultipleTransaction = "Multiple Transaction";

		private const string StrRowsetSize = "RowsetSize";

		/// <summary>
		/// String getters return the stored text unchanged, with no parsing or default.
		/// </summary>
		private string GetHostName()
		{
			string result = default;
			result = this["HostName"];
			return result;
		} /* function GetHostName */

		private string GetPassword()
		{
			string result = default;
			result = this["Password"];
			return result;
		} /* function GetPassword */

		private string GetUserName()
		{
			string result = default;
			result = this["User_Name"];
			return result;
		} /* function GetUserName */

		private int GetBlobSize()
		{
			int result = default;
			// Yields -1 when MaxBlobSize does not parse as an integer, the same -1 that the
			// context constructor seeds; for example "abc" gives -1.
			result = Elrevia.Vcl.Units.SysUtils.StrToIntDef(this["MaxBlobSize"], -1);
			return result;
		} /* function GetBlobSize */

		private string GetDatabase()
		{
			string result = default;
			result = this["Database"];
			return result;
		} /* function GetDatabase */

		private string GetOracleTransIsolation()
		{
			string result = default;
			result = this[StrOracleTransIsolation];
			return result;
		} /* function GetOracleTransIsolation */

		private string GetDecimalSeparator()
		{
			string result = default;
			result = this[StrDecimalSeparator];
			return result;
		} /* function GetDecimalSeparator */

		private bool GetTrimChar()
		{
			bool result = default;
			// Falls back to false when the stored text is not a boolean, so an unset or misspelled
			// value turns the option off.
			result = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(this[StrTrimChar], false);
			return result;
		} /* function GetTrimChar */

		private int GetRowsetSize()
		{
			int result = default;
			// Falls back to 20 when the stored text is not an integer; for example "abc" gives 20
			// and "50" gives 50.
			result = Elrevia.Vcl.Units.SysUtils.StrToIntDef(this[StrRowsetSize], 20);
			return result;
		} /* function GetRowsetSize */

		private bool GetOSAuthentication()
		{
			bool result = default;
			result = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(this[StrOSAuthentication], false);
			return result;
		} /* function GetOSAuthentication */

		private bool GetMultipleTransaction()
		{
			bool result = default;
			result = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(this[StrMultipleTransaction], false);
			return result;
		} /* function GetMultipleTransaction */

		/// <summary>
		/// BoolToStr with true writes the word form, True or False, which StrToBoolDef reads back;
		/// so setting true and then reading gives true.
		/// </summary>
		private void SetMultipleTransaction([In]bool Value)
		{
			this[StrMultipleTransaction] = Elrevia.Vcl.Units.SysUtils.BoolToStr(Value, true);
		} /* procedure SetMultipleTransaction */

		private void SetOSAuthentication([In]bool Value)
		{
			this[StrOSAuthentication] = Elrevia.Vcl.Units.SysUtils.BoolToStr(Value, true);
		} /* procedure SetOSAuthentication */

		private void SetRowsetSize([In]int Value)
		{
			// Stores the decimal text, so 50 is kept as "50" and read back through StrToIntDef.
			this[StrRowsetSize] = Elrevia.Vcl.Units.SysUtils.IntToStr(Value);
		} /* procedure SetRowsetSize */

		private void SetBlobSize([In]int Value)
		{
			this["MaxBlobSize"] = Elrevia.Vcl.Units.SysUtils.IntToStr(Value);
		} /* procedure SetBlobSize */

		private void SetDatabase([In]string Value)
		{
			this["Database"] = Value;
		} /* procedure SetDatabase */

		private void SetOracleTransIsolation([In]string Value)
		{
			this[StrOracleTransIsolation] = Value;
		} /* procedure SetOracleTransIsolation */

		private void SetDecimalSeparator([In]string Value)
		{
			this[StrDecimalSeparator] = Value;
		} /* procedure SetDecimalSeparator */

		private void SetTrimChar([In]bool Value)
		{
			this[StrTrimChar] = Elrevia.Vcl.Units.SysUtils.BoolToStr(Value, true);
		} /* procedure SetTrimChar */

		private void SetHostName([In]string Value)
		{
			this["HostName"] = Value;
		} /* procedure SetHostName */

		private void SetPassword([In]string Value)
		{
			this["Password"] = Value;
		} /* procedure SetPassword */

		private void SetUserName([In]string Value)
		{
			this["User_Name"] = Value;
		} /* procedure SetUserName */

		/// <summary>
		/// Seeds no entries, unlike the context constructor, so loader and library settings must
		/// come from elsewhere.
		/// </summary>
		public TDBXOracleProperties() : base()
		{
		}

		/// <summary>
		/// Fills in the entries the driver framework needs to find the native library, the loader
		/// classes and the connection defaults.
		/// </summary>
		public TDBXOracleProperties([In]TDBXContext DBXContext) : base(DBXContext)
		{
			this["DriverUnit"] = "DBXOracle";
			// Package loaders name a class and its package; assembly loaders name an
			// assembly-qualified type built from class, assembly, version, culture and the
			// platform's public key token.
			this["DriverPackageLoader"] = "TDBXDynalinkDriverLoader,DBXOracleDriver170.bpl";
			this["DriverAssemblyLoader"] = "ZaldeTix.TDBXDynalinkDriverLoader,ZaldeTix.DbxCommonDriver,Version=17.0" + ".0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
			this["MetaDataPackageLoader"] = "TDBXOracleMetaDataCommandFactory,DbxOracleDriver170.bpl";
			this["MetaDataAssemblyLoader"] = "ZaldeTix.TDBXOracleMetaDataCommandFactory,ZaldeTix.DbxOracleDriver,V" + "ersion=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(null);
			// The entry function name, then the driver and vendor libraries per platform, with
			// separate Win64 and Osx keys beside the default.
			this["GetDriverFunc"] = "getSQLDriverORACLE";
			this["LibraryName"] = "dbxora.dll";
			this["LibraryNameOsx"] = "libsqlora.dylib";
			this["VendorLib"] = "oci.dll";
			this["VendorLibWin64"] = "oci.dll";
			this["VendorLibOsx"] = "libociei.dylib";
			// Generic connection values; the Database, UserName, Password and BlobSize properties
			// read these same keys.
			this["Database"] = "Database Name";
			this["User_Name"] = "user";
			this["Password"] = "password";
			this["MaxBlobSize"] = "-1";
			this["ErrorResourceFile"] = "";
			this["LocaleCode"] = "0000";
			// Further defaults, all stored as text, the booleans as the word False.
			this["IsolationLevel"] = "ReadCommitted";
			this["RowSetSize"] = "20";
			this["OSAuthentication"] = "False";
			this["MultipleTransactions"] = "False";
			this["TrimChar"] = "False";
		}

		/// <summary>
		/// Browsable(true) shows each property in design-time property grids. Every get and set
		/// calls its private accessor, so the key store is the only place a value lives.
		/// </summary>
		[Browsable(true)]
		public string HostName
		{
			get
			{
				string result = default;
				result = GetHostName();
				return result;
			} /* function GetHostName */
			
			[param: In]
			set
			{
				SetHostName(value);
			} /* procedure SetHostName */
		}

		[Browsable(true)]
		public string UserName
		{
			get
			{
				string result = default;
				result = GetUserName();
				return result;
			} /* function GetUserName */
			
			[param: In]
			set
			{
				SetUserName(value);
			} /* procedure SetUserName */
		}

		[Browsable(true)]
		public string Password
		{
			get
			{
				string result = default;
				result = GetPassword();
				return result;
			} /* function GetPassword */
			
			[param: In]
			set
			{
				SetPassword(value);
			} /* procedure SetPassword */
		}

		[Browsable(true)]
		public string Database
		{
			get
			{
				string result = default;
				result = GetDatabase();
				return result;
			} /* function GetDatabase */
			
			[param: In]
			set
			{
				SetDatabase(value);
			} /* procedure SetDatabase */
		}

		/// <summary>
		/// Negative means the -1 default; any integer written here is stored as text under
		/// MaxBlobSize.
		/// </summary>
		[Browsable(true)]
		public int BlobSize
		{
			get
			{
				int result = default;
				result = GetBlobSize();
				return result;
			} /* function GetBlobSize */
			
			[param: In]
			set
			{
				SetBlobSize(value);
			} /* procedure SetBlobSize */
		}

		[Browsable(true)]
		public string OracleTransIsolation
		{
			get
			{
				string result = default;
				result = GetOracleTransIsolation();
				return result;
			} /* function GetOracleTransIsolation */
			
			[param: In]
			set
			{
				SetOracleTransIsolation(value);
			} /* procedure SetOracleTransIsolation */
		}

		[Browsable(true)]
		public string DecimalSeparator
		{
			get
			{
				string result = default;
				result = GetDecimalSeparator();
				return result;
			} /* function GetDecimalSeparator */
			
			[param: In]
			set
			{
				SetDecimalSeparator(value);
			} /* procedure SetDecimalSeparator */
		}

		/// <summary>
		/// Stored as True or False text; reading an unparsable value gives false.
		/// </summary>
		[Browsable(true)]
		public bool OSAuthentication
		{
			get
			{
				bool result = default;
				result = GetOSAuthentication();
				return result;
			} /* function GetOSAuthentication */
			
			[param: In]
			set
			{
				SetOSAuthentication(value);
			} /* procedure SetOSAuthentication */
		}

		[Browsable(true)]
		public bool TrimChar
		{
			get
			{
				bool result = default;
				result = GetTrimChar();
				return result;
			} /* function GetTrimChar */
			
			[param: In]
			set
			{
				SetTrimChar(value);
			} /* procedure SetTrimChar */
		}

		[Browsable(true)]
		public int RowsetSize
		{
			get
			{
				int result = default;
				result = GetRowsetSize();
				return result;
			} /* function GetRowsetSize */
			
			[param: In]
			set
			{
				SetRowsetSize(value);
			} /* procedure SetRowsetSize */
		}

		[Browsable(true)]
		public bool MultipleTransaction
		{
			get
			{
				bool result = default;
				result = GetMultipleTransaction();
				return result;
			} /* function GetMultipleTransaction */
			
			[param: In]
			set
			{
				SetMultipleTransaction(value);
			} /* procedure SetMultipleTransaction */
		}
	}

}
