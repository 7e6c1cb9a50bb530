using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	/// <summary>
	/// The DBXFirebirdMetaDataReader unit class, which TDBXFirebirdMetaDataReader starts; in no file
	/// of this version, written as the Db2 reader's unit is.
	/// </summary>
	public sealed class DBXFirebirdMetaDataReader
	{
		static DBXFirebirdMetaDataReader()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXFirebirdMetaDataReader).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
		}
	}
}
