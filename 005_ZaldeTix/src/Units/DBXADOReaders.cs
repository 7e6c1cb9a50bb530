using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	/// <summary>
	/// The DBXADOReaders unit class, which the ADO tables and rows start; in no file of this
	/// version, written as its siblings are.
	/// </summary>
	public sealed class DBXADOReaders
	{
		static DBXADOReaders()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXADOReaders).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
			InitializeADOReaders();
		}
		public static void InitializeADOReaders()
		{
		}

		private class ADOReadersTypes
		{
			private TDBXADOTable TDBXADOTable;
			private TDBXDataRowRow TDBXDataRowRow;
			private TDBXDataRowTable TDBXDataRowTable;
			private TDataReaderRow TDataReaderRow;
			private TDBXDataReaderTable TDBXDataReaderTable;
			private TDBXDataTableRow TDBXDataTableRow;
			private TDBXDataTableTable TDBXDataTableTable;
			private TDBXDataViewRow TDBXDataViewRow;
			private TDBXDataViewTable TDBXDataViewTable;
		}
	}
}
