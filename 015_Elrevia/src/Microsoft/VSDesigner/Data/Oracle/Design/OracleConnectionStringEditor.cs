/*
 * Gives the shared connection-string editor an OracleConnectionString built from the current text
 * to convert and prompt with.
 */
namespace Microsoft.VSDesigner.Data.Oracle.Design {
	using Elrevia.Studio.TypeMappings;

	internal class OracleConnectionStringEditor: Microsoft.VSDesigner.Data.Design.DbConnectionStringEditor {		
		protected override ConnectionString CreateConnectionStringObject(string initialString) {
			return new OracleConnectionString(initialString);
		}
	}
}
