/*
 * Holds the provider names that OleDbConnectionString.InitFrom writes as the provider value when
 * it converts from Odbc, SqlClient or Oracle strings.
 */
namespace Microsoft.VSDesigner.Data {
    class KnownOleDbProviderNames {
        public static string JET = "MICROSOFT.JET";
        public static string KAGERA = "MSDASQL";
        public static string MS_ORACLE = "MSDAORA";
        public static string ORACLE_ORACLE = "ORAOLEDB.ORACLE";
        public static string SQL_OLEDB = "SQLOLEDB";
    }


}
