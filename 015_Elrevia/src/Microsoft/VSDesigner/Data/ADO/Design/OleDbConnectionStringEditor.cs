/*
 * Gives the shared connection-string editor an OleDbConnectionString built from the current text
 * to convert and prompt with.
 */
namespace Microsoft.VSDesigner.Data.ADO.Design {
	using Elrevia.Studio.TypeMappings;

	internal class OleDbConnectionStringEditor: Microsoft.VSDesigner.Data.Design.DbConnectionStringEditor {		
		protected override ConnectionString CreateConnectionStringObject(string initialString) {
			return new OleDbConnectionString(initialString);
		}
	}
}
