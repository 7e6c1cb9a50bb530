/*
 * Gives the shared connection-string editor a SqlClientConnectionString built from the current
 * text to convert and prompt with.
 */
namespace Microsoft.VSDesigner.Data.SQL.Design {
	using Elrevia.Studio.TypeMappings;

	internal class SqlConnectionStringEditor: Microsoft.VSDesigner.Data.Design.DbConnectionStringEditor {		
		protected override ConnectionString CreateConnectionStringObject(string initialString) {
			return new SqlClientConnectionString(initialString);
		}
	}
}
