using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using ZaldeTix;

namespace ZaldeTix.Units
{
	/// <summary>
	/// The DBXDb2MetaDataReader unit class, which TDBXDb2MetaDataReader starts; in no file of this
	/// version, written as the other units are.
	/// </summary>
	public sealed class DBXDb2MetaDataReader
	{
		static DBXDb2MetaDataReader()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXDb2MetaDataReader).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
		}

		private static class UnitVariables
		{
			private static TDBXDb2MetaDataReader TDBXDb2MetaDataReader;
		}
	}
}
