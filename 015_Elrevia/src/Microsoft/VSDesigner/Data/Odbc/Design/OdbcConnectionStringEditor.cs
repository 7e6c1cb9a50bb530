/*
 * Gives the shared connection-string editor an OdbcConnectionString built from the current text to
 * convert and prompt with.
 */
namespace Microsoft.VSDesigner.Data.Odbc.Design {
	using Elrevia.Studio.TypeMappings;

	internal class OdbcConnectionStringEditor: Microsoft.VSDesigner.Data.Design.DbConnectionStringEditor {		
		protected override ConnectionString CreateConnectionStringObject(string initialString) {
			return new OdbcConnectionString(initialString);
		}
	}
}
