/*
 * Groups a request's connection, parameter marker text, whether names include the marker, and
 * database version.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Data;
namespace ZaldeTix
{
    [StructLayout(LayoutKind.Auto)]
    internal struct DBXRequestState
    {
        public IDbConnection Connection;
        public string ParameterMarker;
        public bool MarkerIncludedInParameterName;
        public string DatabaseVersion;
    }
}
