using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	public sealed class DBXMetaDataUtil
	{
		/// <summary>
		/// StrUtils and SysUtils are initialized before InitializeMetaDataUtil, so code placed
		/// there may rely on them.
		/// </summary>
		static DBXMetaDataUtil()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataUtil).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StrUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			InitializeMetaDataUtil();
		}
		public static void InitializeMetaDataUtil()
		{
		}

		private class MetaDataUtilTypes
		{
			private TDBXMetaDataUtil TDBXMetaDataUtil;
		}
	}

	public sealed class DBXSqlScanner
	{
		static DBXSqlScanner()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXSqlScanner).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
			// Running DBXMetaDataUtil's static constructor also initializes the units that one
			// lists, StrUtils among them, which this list does not name itself.
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataUtil).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
			InitializeSqlScanner();
		}
		public static void InitializeSqlScanner()
		{
		}

		private class SqlScannerTypes
		{
			private TDBXSqlScanner TDBXSqlScanner;
		}
	}

	public sealed class DBXMetaDataError
	{
		/// <summary>
		/// This unit lists only System and DBXCommon, so DBXMetaDataWriter, which lists it, can
		/// initialize it early without pulling in further units.
		/// </summary>
		static DBXMetaDataError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataError).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			InitializeMetaDataError();
		}
		public static void InitializeMetaDataError()
		{
		}

		private class MetaDataErrorTypes
		{
			private TDBXMetaDataError TDBXMetaDataError;
		}
	}
}
