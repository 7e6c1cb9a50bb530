/*
 * Serves the extended metadata calls for a dbExpress connection; both queries return the table
 * that BdpMetaDataHelper builds and pass none of their arguments on.
 */
using System.Data;
using ZaldeTix.Common;
using ZaldeTix.Schema;

namespace ZaldeTix.Explorer
{
	public class DbExpressExtendedMetaData : ISQLExtendedMetaData
	{
		DbExpressConnection _connection;
		public DbExpressExtendedMetaData()
		{
			
		}

		public DbExpressExtendedMetaData(DbExpressConnection connection)
		{
			// The connection is only stored here, and neither query method reads it.
			_connection = connection;
		}

		public DataTable GetRelatedObjects(string szObjectName, ObjectType eObj, ObjectType eRelObj)
		{
			DataTable 	 myTable = BdpMetaDataHelper.GetRelatedObjects();
			return	myTable;
		}

		public DataTable GetForeignKeys(string szBaseTableName, string szFKeySchemaName, string szFKeyTableName)
		{
			DataTable myTable	=	BdpMetaDataHelper.GetForeignKeys();
			return myTable;
		}
	}
}
