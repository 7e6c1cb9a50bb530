using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DbxOracle")]
	public class TDBXOracleDriver : TDBXDynalinkDriverManaged
	{
		public TDBXOracleDriver([In]TDBXDriver Driver, [In]IntPtr DriverHandle, [In]TDBXMethodTable MethodTable) : base(Driver, DriverHandle, MethodTable)
		{
		}

		public TDBXOracleDriver([In]TDBXDriverDef DBXDriverDef, [In][TAliasTypeAttribute(typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))]TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader) : base(DBXDriverDef, DBXDriverLoader)
		{
		}

		public TDBXOracleDriver([In]TDBXDriverDef DBXDriverDef, [In][TAliasTypeAttribute(typeof(TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398))]TDBXDynalinkDriverCommonLoader.__ne69360483d052a550e2ed398 DBXDriverLoader, [In]TDBXProperties DriverProps) : base(DBXDriverDef, DBXDriverLoader, DriverProps)
		{
		}

		public TDBXOracleDriver() : base()
		{
		}
	}

	/// <summary>
	/// Typed accessors over the string property bag; each getter parses the stored text and falls
	/// back to a default on failure.
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DbxOracle")]
	public class TDBXOracleProperties : TDBXProperties
	{
		private const string StrOSAuthentication = "OS Authentication";

		private const string StrOracleTransIsolation = "Oracle TransIsolation";

		private const string StrDecimalSeparator = "Decimal Separator";

		private const string StrTrimChar = "Trim Char";

		private const string StrMultipleTransaction = "Multiple Transaction";

		private const string StrRowsetSize = "RowsetSize";

		private string GetHostName()
		{
			string result = default;
			result = get_Values("HostName");
			return result;
		} /* function GetHostName */

		private string GetPassword()
		{
			string result = default;
			result = get_Values("Password");
			return result;
		} /* function GetPassword */

		private string GetUserName()
		{
			string result = default;
			result = get_Values("User_Name");
			return result;
		} /* function GetUserName */

		private int GetBlobSize()
		{
			int result = default;
			// A missing or non-numeric value yields -1, the same value the constructor writes as
			// the default.
			result = Elrevia.Vcl.Units.SysUtils.StrToIntDef(get_Values("MaxBlobSize"), -1);
			return result;
		} /* function GetBlobSize */

		private string GetDatabase()
		{
			string result = default;
			result = get_Values("Database");
			return result;
		} /* function GetDatabase */

		private string GetOracleTransIsolation()
		{
			string result = default;
			result = get_Values(StrOracleTransIsolation);
			return result;
		} /* function GetOracleTransIsolation */

		private string GetDecimalSeparator()
		{
			string result = default;
			result = get_Values(StrDecimalSeparator);
			return result;
		} /* function GetDecimalSeparator */

		private bool GetTrimChar()
		{
			bool result = default;
			// Anything StrToBoolDef cannot parse reads as false.
			result = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(get_Values(StrTrimChar), false, false);
			return result;
		} /* function GetTrimChar */

		private int GetRowsetSize()
		{
			int result = default;
			// A missing or unparsable value falls back to 20 rows.
			result = Elrevia.Vcl.Units.SysUtils.StrToIntDef(get_Values(StrRowsetSize), 20);
			return result;
		} /* function GetRowsetSize */

		private bool GetOSAuthentication()
		{
			bool result = default;
			result = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(get_Values(StrOSAuthentication), false, false);
			return result;
		} /* function GetOSAuthentication */

		private bool GetMultipleTransaction()
		{
			bool result = default;
			result = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(get_Values(StrMultipleTransaction), false, false);
			return result;
		} /* function GetMultipleTransaction */

		private void SetMultipleTransaction([In]bool Value)
		{
			// BoolToStr with true writes "True"/"False" instead of "-1"/"0", matching the
			// constructor's defaults.
			set_Values(StrMultipleTransaction, Elrevia.Vcl.Units.SysUtils.BoolToStr(Value, true));
		} /* procedure SetMultipleTransaction */

		private void SetOSAuthentication([In]bool Value)
		{
			set_Values(StrOSAuthentication, Elrevia.Vcl.Units.SysUtils.BoolToStr(Value, true));
		} /* procedure SetOSAuthentication */

		private void SetRowsetSize([In]int Value)
		{
			set_Values(StrRowsetSize, Elrevia.Vcl.Units.SysUtils.IntToStr(Value));
		} /* procedure SetRowsetSize */

		private void SetBlobSize([In]int Value)
		{
			set_Values("MaxBlobSize", Elrevia.Vcl.Units.SysUtils.IntToStr(Value));
		} /* procedure SetBlobSize */

		private void SetDatabase([In]string Value)
		{
			set_Values("Database", Value);
		} /* procedure SetDatabase */

		private void SetOracleTransIsolation([In]string Value)
		{
			set_Values(StrOracleTransIsolation, Value);
		} /* procedure SetOracleTransIsolation */

		private void SetDecimalSeparator([In]string Value)
		{
			set_Values(StrDecimalSeparator, Value);
		} /* procedure SetDecimalSeparator */

		private void SetTrimChar([In]bool Value)
		{
			set_Values(StrTrimChar, Elrevia.Vcl.Units.SysUtils.BoolToStr(Value, true));
		} /* procedure SetTrimChar */

		private void SetHostName([In]string Value)
		{
			set_Values("HostName", Value);
		} /* procedure SetHostName */

		private void SetPassword([In]string Value)
		{
			set_Values("Password", Value);
		} /* procedure SetPassword */

		private void SetUserName([In]string Value)
		{
			set_Values("User_Name", Value);
		} /* procedure SetUserName */

		public TDBXOracleProperties() : base()
		{
		}

		/// <summary>
		/// Only this constructor fills in the defaults; the parameterless one leaves the bag empty.
		/// </summary>
		public TDBXOracleProperties([In]TDBXContext DBXContext) : base(DBXContext)
		{
			set_Values("DriverUnit", "DBXOracle");
			set_Values("DriverPackageLoader", "TDBXDynalinkDriverLoader,DBXOracleDriver170.bpl");
			// The public key token comes from TDBXPlatform at run time, so the assembly reference
			// matches the signing key of the platform.
			set_Values("DriverAssemblyLoader", "ZaldeTix.TDBXDynalinkDriverLoader,ZaldeTix.DbxCommonDriver,Version=17.0" + ".0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(TDBXPlatform.__na88ae764fd6be8f3717dcb05.__nb235c1e93c71e7796b98d39c));
			set_Values("MetaDataPackageLoader", "TDBXOracleMetaDataCommandFactory,DbxOracleDriver170.bpl");
			set_Values("MetaDataAssemblyLoader", "ZaldeTix.TDBXOracleMetaDataCommandFactory,ZaldeTix.DbxOracleDriver,V" + "ersion=17.0.0.0,Culture=neutral,PublicKeyToken=" + TDBXPlatform.GetPublicKeyToken(TDBXPlatform.__na88ae764fd6be8f3717dcb05.__nb235c1e93c71e7796b98d39c));
			set_Values("GetDriverFunc", "getSQLDriverORACLE");
			set_Values("LibraryName", "dbxora.dll");
			set_Values("LibraryNameOsx", "libsqlora.dylib");
			set_Values("VendorLib", "oci.dll");
			set_Values("VendorLibWin64", "oci.dll");
			set_Values("VendorLibOsx", "libociei.dylib");
			set_Values("Database", "Database Name");
			set_Values("User_Name", "user");
			set_Values("Password", "password");
			set_Values("MaxBlobSize", "-1");
			set_Values("ErrorResourceFile", "");
			set_Values("LocaleCode", "0000");
			set_Values("IsolationLevel", "ReadCommitted");
			// These defaults are written under "RowSetSize", "OSAuthentication",
			// "MultipleTransactions" and "TrimChar", but the accessors read "RowsetSize", "OS
			// Authentication", "Multiple Transaction" and "Trim Char". On a fresh instance the
			// properties therefore return their coded fallbacks, not these values.
			set_Values("RowSetSize", "20");
			set_Values("OSAuthentication", "False");
			set_Values("MultipleTransactions", "False");
			set_Values("TrimChar", "False");
		}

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
