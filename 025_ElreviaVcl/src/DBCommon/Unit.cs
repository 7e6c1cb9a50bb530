using System;
using System.Text.RegularExpressions;

namespace Elrevia.Vcl.DBCommon
{
    /// <summary>
    /// The DBCommon unit, in no file; written from its callers (063's SQL and field editors): the
    /// table a SELECT statement reads.
    /// </summary>
    public class Unit
    {
        static readonly Regex FromClause = new Regex(@"\bFROM\s+(?<tables>.+?)(\s+(WHERE|GROUP|HAVING|ORDER|UNION)\b|;|$)",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>The first table the statement's FROM names, unquoted; empty when there is none.</summary>
        public static string GetTableNameFromSQL(string SQL)
        {
            Match M = FromClause.Match(SQL);
            if (!M.Success) return "";
            string First = Regex.Split(M.Groups["tables"].Value.Trim(), @"\s*,\s*|\s+")[0];
            return First.Trim('"', '`', '[', ']');
        }

        /// <summary>The table of a query that reads one table only; empty for a join or none.</summary>
        public static string GetTableNameFromQuery(string SQL)
        {
            Match M = FromClause.Match(SQL);
            if (!M.Success || Regex.IsMatch(M.Groups["tables"].Value, @",|\bJOIN\b", RegexOptions.IgnoreCase)) return "";
            return GetTableNameFromSQL(SQL);
        }
    }
}
