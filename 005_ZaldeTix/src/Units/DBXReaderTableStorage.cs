using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	public sealed class DBXReaderTableStorage
	{
		/// <summary>
		/// Same pattern as DBXDynalink. The self call returns at once, the listed units are then
		/// initialized in order, and InitializeReaderTableStorage runs last, when all of them are
		/// ready.
		/// </summary>
		static DBXReaderTableStorage()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXReaderTableStorage).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(FMTBcd).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
			InitializeReaderTableStorage();
		}
		/// <summary>
		/// Empty. Anything placed here runs once per application domain, after every unit listed in
		/// the static constructor has been initialized.
		/// </summary>
		public static void InitializeReaderTableStorage()
		{
		}

		/// <summary>
		/// Names the storage class together with TBcdObject, which it is listed beside.
		/// </summary>
		private class ReaderTableStorageTypes
		{
			private TDBXReaderTableStorage TDBXReaderTableStorage;
			private TBcdObject TBcdObject;
		}
	}
}
