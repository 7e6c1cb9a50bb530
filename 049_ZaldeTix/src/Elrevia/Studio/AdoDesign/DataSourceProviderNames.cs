/*
 * Holds data provider names as static strings: four System.Data namespaces for OleDb, SqlClient,
 * OracleClient and Odbc, two client names for NDataStore (embedded and remote), and one for
 * AdoDbx.
 */
namespace Elrevia.Studio.AdoDesign
{
    public class DataSourceProviderNames
    {
        public static string OleDBProviderName = "System.Data.OleDb";
        public static string SqlDataProviderName = "System.Data.SqlClient";
        public static string OracleProviderName = "System.Data.OracleClient";
        public static string OdbcProviderName = "System.Data.Odbc";
        public static string NDataStoreEmbeddedProviderName = "ZaldeTix.BlackfishSQL.LocalClient";
        public static string NDataStoreDriverProviderName = "ZaldeTix.BlackfishSQL.RemoteClient";
        public static string AdoDbxProviderName = "ZaldeTix.AdoDbxClient";
    }
}
