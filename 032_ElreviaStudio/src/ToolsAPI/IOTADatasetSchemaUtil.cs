namespace Elrevia.Studio.ToolsAPI
{
	/// <summary>
	/// The IDE service (registered by the data designers' IDERegister) through which a project's
	/// .xsd schema is edited: a DataSet of the schema's type is placed on the active designer, or
	/// its tables or relations are edited in their collection editors and the schema saved.
	/// </summary>
	public interface IOTADatasetSchemaUtil
	{
		bool CreateDatasetInstance(string schemaFileName, string schemaNamespace, IOTAProject project);
		bool EditRelations(string schemaFileName, string schemaNamespace, IOTAProject project);
		bool EditTables(string schemaFileName, string schemaNamespace, IOTAProject project);
	}

	/// <summary>
	/// The IDE service that adds a saved .xsd schema to a project and generates its typed DataSet
	/// class.
	/// </summary>
	public interface IOTASchemaCompiler
	{
		bool AddSchemaAndGenerate(string fileName, IOTAProject project);
	}
}
