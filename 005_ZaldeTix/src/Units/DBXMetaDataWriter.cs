/*
 * Forces class initialization of the units the metadata writer relies on, in a fixed order, when
 * the type is first touched, and then calls InitializeMetaDataWriter, which is empty.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	public sealed class DBXMetaDataWriter
	{
		/// <summary>
		/// RunClassConstructor runs each listed type's static constructor at most once; a type that
		/// is already initialized, or whose initialization is in progress on this thread, is not
		/// run again, so the leading self-reference does not recurse.
		/// </summary>
		static DBXMetaDataWriter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataError).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataUtil).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StrUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			// Runs only after every listed unit has been initialized.
			InitializeMetaDataWriter();
		}
		public static void InitializeMetaDataWriter()
		{
		}

		private class MetaDataWriterTypes
		{
			private TDBXAlterTableOperation TDBXAlterTableOperation;
			private TDBXMetaDataWriter TDBXMetaDataWriter;
			private TDBXBaseMetaDataWriter TDBXBaseMetaDataWriter;
			private TDBXSQL TDBXSQL;
		}
	}
}
