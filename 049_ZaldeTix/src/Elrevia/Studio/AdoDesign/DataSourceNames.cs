/*
 * Holds the names of data source kinds as static strings; each field's value matches its field
 * name except NDataStore and AdoDbx.
 */
namespace Elrevia.Studio.AdoDesign
{
    public class DataSourceNames
    {
        public static string Other           = "Other";
        public static string SqlServer = "SqlServer";
        public static string Oracle = "Oracle";
        public static string SqlServerFile = "SqlServerFile";
        public static string Access = "Access";
        public static string Odbc = "Odbc";
        public static string NDataStore = "BlackfishSQL";
        public static string AdoDbx = "dbExpress";
    }
}
