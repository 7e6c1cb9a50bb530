/*
 * Connects a data explorer tree to the IDE's form designer and project services, and registers
 * IDE-backed message and application services. When a tree node is dragged, DragDrop checks the
 * node type and the nearest provider root. For DBX nodes on an active dfm or nfm designer, it
 * builds the text of a component definition and starts an OLE drag of it from the owning control.
 * Other members look up procedures across the project group, write connection strings into a web
 * project's configuration, and show errors through the IDE's UI service, falling back to
 * MessageBox. set_owner must run before any drag, because the drag source and the help hookup both
 * use the stored control.
 */
using System;
using System.ComponentModel.Design;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;


namespace ZaldeTix.Explorer
{

#region DataExplorerIDEImpl

[ClassInterface(ClassInterfaceType.None), Guid("28ECAC8E-0E21-3EDA-9661-100C497BF8D9"), ComVisible(true)]
public class DataExplorerIDEImpl : IDataExplorerImpl
{
	/// <summary>
	/// Cached result of the IDataExplorerEvents lookup, filled lazily by GetDataExplorerEvents.
	/// </summary>
	private IDataExplorerEvents m_designerEvents;

	/// <summary>
	/// The tree control that owns this instance; it is the source of every DoDragDrop call, so it
	/// must be set before DragDrop runs.
	/// </summary>
	private DataExplorerControl m_Control;
	
	public DataExplorerIDEImpl()
	{
	}

	/// <summary>
	/// Stores the owner and routes its F1/help requests to OnHelpEvent; calling it twice on the
	/// same control would attach the handler twice.
	/// </summary>
	public void set_owner(DataExplorerControl Owner) 
	{
	 	m_Control = Owner;
		m_Control.HelpRequested += new HelpEventHandler(OnHelpEvent);
	}

	/// <summary>
	/// Shows the help topic for a fixed keyword when the IDE help service exists, and marks the
	/// event handled even without that service, so the request goes no further.
	/// </summary>
	void OnHelpEvent(object sender, HelpEventArgs hlpevent) 
	{
		IHelpService hsvc = ElreviaIDE.GetService(typeof(IHelpService)) as IHelpService;
		if (hsvc != null) 
			hsvc.ShowHelpFromKeyword("12490");
		hlpevent.Handled = true;
	}

	/// <summary>
	/// Asks each project in the main project group, in order, for its find-identifier refactoring
	/// and stops at the first project whose FindIdentifier returns true; projects without the
	/// refactorable service or that refactoring are skipped.
	/// </summary>
	public void LocateProcedureImplementation(String procedureSource) 
	{
		IOTAModuleServices iotamos = ElreviaIDE.GetService(
			typeof(IOTAModuleServices)) as IOTAModuleServices;
		if (iotamos.MainProjectGroup != null) 
		{
			for (int i = 0; i < iotamos.MainProjectGroup.ProjectCount; ++i) 
			{
				IOTAProject prj = iotamos.MainProjectGroup[i];
				Elrevia.Studio.Refactoring.IRefactorable RefObj = prj.GetService(typeof(Elrevia.Studio.Refactoring.IRefactorable)) as Elrevia.Studio.Refactoring.IRefactorable;
				if (RefObj != null)
				{
					Elrevia.Studio.Refactoring.IFindIdentifierRefactoring findIdentifierRefactoring = 
					    RefObj.GetRefactoring(RefactoringKinds.FindIdentifierKind) as Elrevia.Studio.Refactoring.IFindIdentifierRefactoring;
						if (findIdentifierRefactoring != null)
						{
							if (findIdentifierRefactoring.FindIdentifier(procedureSource)) {
								break;
							}
						}
				}
			}
		}
	}

	/// <summary>
	/// Returns the active project's IWebApplication service, or null when module services or an
	/// active project are unavailable; a non-web project can also yield null here.
	/// </summary>
	private System.Web.UI.Design.IWebApplication GetWebApplication()
	{
		IOTAModuleServices iotamos = ElreviaIDE.GetService(
			typeof(IOTAModuleServices)) as IOTAModuleServices;
		if (iotamos != null && iotamos.ActiveProject != null) 
		{
			System.Web.UI.Design.IWebApplication webApplication =
				(System.Web.UI.Design.IWebApplication)((IOTAProject)iotamos.ActiveProject).GetService(typeof(System.Web.UI.Design.IWebApplication));
				return webApplication;
		}
		return null;
	}

	#region Copy connection to application configuration file

	/// <summary>
	/// Adds or replaces a named entry in the connectionStrings section of the active web project's
	/// configuration, and does nothing when there is no web application.
	/// </summary>
	public void CopyConnectionStringToConfig(string connectionName, string connectionString, string providerName)
	{
		System.Web.UI.Design.IWebApplication webApp = GetWebApplication();
		if (webApp == null)
			return;
		// The false argument opens the configuration writable, which the Save call at the end
		// needs.
		Configuration config = webApp.OpenWebConfiguration(false);
		ConnectionStringsSection connStrSection = (ConnectionStringsSection)config.GetSection("connectionStrings");
		ConnectionStringSettingsCollection connStrSettigControls = connStrSection.ConnectionStrings;

		ConnectionStringSettings stringSettings = new ConnectionStringSettings(connectionName, connectionString, providerName);
		// Removing first makes the call a replace: an entry that already has this name is dropped
		// before the new settings are added.
		connStrSettigControls.Remove(stringSettings);
		connStrSettigControls.Add(stringSettings);
		config.Save();
	}

	/// <summary>
	/// True exactly when GetWebApplication finds a web application, which is the same condition
	/// that lets CopyConnectionStringToConfig do anything.
	/// </summary>
	public bool CanCopyToConfig()
	{
		return GetWebApplication() != null;
	}

    #endregion

	/// <summary>
	/// Walks up from the node itself toward the root, and the first provider-root node it meets
	/// decides the result; if no such ancestor exists, BDP is returned.
	/// </summary>
	NodeProvider GetFirstParentProviderNode(TreeNode aNode){
		NodeProvider result = NodeProvider.BDP;
		
		TreeNode iNode = aNode;
		while (iNode != null){
			TVData data = (TVData)iNode.Tag;
			if ((data != null) && ((data.NodeType == TVNodeType.DbxProviderRoot) ||
								   (data.NodeType == TVNodeType.ProviderRoot) ||
								   (data.NodeType == TVNodeType.AdoNetProviderRoot))){
				{
					if (data.NodeType == TVNodeType.DbxProviderRoot)
						result = NodeProvider.DBX;
					else{
						if (data.NodeType == TVNodeType.AdoNetProviderRoot)
							result = NodeProvider.AdoNet;
						else
							result = NodeProvider.BDP;
					}
				}
				// Stops at the nearest provider root, so an outer provider root higher up never
				// overrides an inner one.
				break;
			}
			else
				iNode = iNode.Parent;
		}
		return result;
	}

	#region Delphi stuff

	/// <summary>
	/// Searches every form editor of every open module for a component with this name and stops at
	/// the first hit; it returns false when module services or the main project group are missing.
	/// </summary>
	protected bool ExistsComponentInProjectGroup(string componentName)
	{		
		bool exists = false;
		IOTAModuleServices iotamos = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
		if (iotamos != null && iotamos.MainProjectGroup != null)
		{
			IOTAModule module = null;
			for (int i = 0; i < iotamos.ModuleCount; i++)
			{
				module = iotamos.GetModule(i);
				for (int j = 0; j < module.ModuleFileCount; j++)
				{    
					IOTAEditor editor = module.ModuleFileEditors(j);
					if (editor is IOTAFormEditor)
					{
						IOTAComponent component = (editor as IOTAFormEditor).FindComponent(componentName);
						if (component != null)
						{
							exists = true;
							break;
						}
					}
				}
				if (exists)
					break;
			}
		}
		return exists;
	}
	
	/// <summary>
	/// Narrower than ExistsComponentInProjectGroup: only the current module's current editor is
	/// checked, and only when that editor is a form editor.
	/// </summary>
	protected bool ExistsComponent(string componentName)
	{
		bool exists = false;

		IOTAModuleServices iOTAModuleServices = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
		if (iOTAModuleServices != null && iOTAModuleServices.MainProjectGroup != null)
		{
			IOTAModule module = iOTAModuleServices.CurrentModule;
			if (module != null)
			{
				IOTAEditor editor = module.CurrentEditor;
			
				if (editor != null && (editor is IOTAFormEditor))
				{
					IOTAComponent component = (editor as IOTAFormEditor).FindComponent(componentName);
					exists = (component != null);
				}
			}
		}
		return exists;
	}

	/// <summary>
	/// Counts the root component's direct children on the current form that are not TControl
	/// instances; the result feeds the Left/Top placement of dropped components.
	/// </summary>
	internal int NumNonVCLComponents()
	{
		int result = 0;
		IOTAModuleServices iOTAModuleServices = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
		if (iOTAModuleServices != null && iOTAModuleServices.MainProjectGroup != null)
		{
			IOTAModule module = iOTAModuleServices.CurrentModule;
			if (module != null)
			{
				IOTAEditor editor = module.CurrentEditor;
			
				if (editor != null && (editor is IOTAFormEditor))
				{
					IOTAComponent rootComponent = (editor as IOTAFormEditor).GetRootComponent();
					
					int compCount = rootComponent.GetComponentCount();
					for (int i = 0; i < compCount; ++i)
					{
						IOTAComponent curComponent = rootComponent.GetComponent(i);
						if (! curComponent.IsTControl())
						{
							result += 1;
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// True only when the active designer type is exactly "dfm" or "nfm"; DragDrop creates
	/// components only in that case.
	/// </summary>
	protected bool IsDesignerActive()
	{
		const string sDFMType = "dfm";
		const string sNFMType = "nfm";
		IOTAService iOTAService = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));

		return 	iOTAService.ActiveDesignerType == sDFMType || iOTAService.ActiveDesignerType == sNFMType;
	}

	private bool IsBetween(char c, char cMin, char cMax)
	{
		return (c >= cMin && c <= cMax);
	}

	private bool IsFirstValidIdentChar(char c)
	{
		return char.IsLetter(c) || c == '_';
	}
	
	private bool IsValidIdentChar(char c)
	{
		return char.IsLetterOrDigit(c) || c == '_';
	}

	// Returns a string with valid delphi identifier chars
	// Also, the string doesn't contain any double quotes

	protected string NiceComponentName(string uglyConnectionName)
	{
		const string defaultFirstChar = "_";

		StringBuilder uglyIdentifier = new StringBuilder(uglyConnectionName);
		StringBuilder identifier = new StringBuilder();

		for (int i = 0; i < uglyIdentifier.Length; i++)
		{
			if (uglyIdentifier[i] != '\"')
				identifier.Append(uglyIdentifier[i]);
		}

		// Quotes are removed before this check, so the first character tested is the first
		// non-quote character.
		if (! IsFirstValidIdentChar(identifier[0]))
			identifier[0] = defaultFirstChar[0];

		for (int i = 1; i < identifier.Length; ++i)
			if (!IsValidIdentChar(identifier[i]))
				identifier[i] = defaultFirstChar[0];

		return identifier.ToString();
	}

	/// <summary>
	/// Writes each character as '#' followed by its decimal code, for example "AB" becomes
	/// "#65#66", so the text needs no quoting or escaping in the definition.
	/// </summary>
	protected string StringToPascalTextDFMFormat(string Value)
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < Value.Length; i++)
		{
			int ci = Value[i];
			sb.Append('#');
            sb.Append(ci.ToString());
		}

		return sb.ToString();
	}

	/// <summary>
	/// Strips double quotes, keeps only the text after the first dot when there is one, and encodes
	/// the rest in '#' form.
	/// </summary>
	protected string ObjectWithoutQuotesAndSchema(string objectName)
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < objectName.Length; i++)
		{
			if (objectName[i] != '\"')
				sb.Append(objectName[i]);
		}
		string result = sb.ToString();
		int lastPointIdx = result.IndexOf('.');

		return lastPointIdx == -1 ? StringToPascalTextDFMFormat(result) : StringToPascalTextDFMFormat(result.Substring(lastPointIdx + 1));
	}


	/// <summary>
	/// Writes the UTF-8 preamble followed by the UTF-8 bytes of the definition text into a stream,
	/// wraps it in a "Delphi Components" data object, and starts a copy drag from the owner
	/// control.
	/// </summary>
	protected void StringToVCLInstance(String dfmString)
	{
		byte[] signature = System.Text.Encoding.UTF8.GetPreamble();
		byte[] dfmContent = System.Text.Encoding.UTF8.GetBytes(dfmString);

		MemoryStream memorystream = new MemoryStream();
		memorystream.Write(signature, 0, signature.Length);
		memorystream.Write(dfmContent, 0, dfmContent.Length);

		DataObject dataObject = new DataObject("Delphi Components", memorystream);

		m_Control.DoDragDrop(dataObject, DragDropEffects.Copy);
	}

	/// <summary>
	/// Builds a TSQLConnection definition from the connection's saved parameters and its driver's
	/// settings, then drags it onto the form; nothing happens if a component with the cleaned name
	/// already exists on the current form.
	/// </summary>
	protected void CreateDBXConnection(TreeNode aNode)
	{
		DbxConnectionManager connectionManager = m_Control.DbxConnectionManager;
		string connectionName = aNode.Text;

		// This check covers only the current form, so the same connection can still be dropped
		// onto a different form.
		if (ExistsComponent(NiceComponentName(connectionName)))
			return;

		ConnectionItem connectionParamsItem = connectionManager.GetConnectionItem(connectionName);
		string driverName = connectionParamsItem.NameValues["DriverName"];
		DriverItem driverDef = connectionManager.GetDriverItem(driverName);

		StringBuilder sb = new StringBuilder("object ");
		sb.Append(NiceComponentName(connectionName));
		sb.Append(": TSQLConnection\n");	

		sb.Append("  ConnectionName = '");
		sb.Append(aNode.Text);
		sb.Append("'\n");

		sb.Append("  DriverName = '");
		sb.Append(driverName);
		sb.Append("'\n");
		
		sb.Append("  GetDriverFunc = '");
		sb.Append(driverDef.NameValues["GetDriverFunc"]);
		sb.Append("'\n");

		sb.Append("  LibraryName = '");
		sb.Append(driverDef.NameValues["LibraryName"]);
		sb.Append("'\n");

		// The LoginPrompt line is written as False unless the stored value is exactly "True"; in
		// that case the line is left out.
		string loginPromptValue = connectionParamsItem.NameValues["LoginPrompt"];

		if (loginPromptValue == null)
			sb.Append("  LoginPrompt = False\n");
		else
		{
			if (!loginPromptValue.Equals("True"))
				sb.Append("  LoginPrompt = False\n");
		}

		sb.Append("  Params.Strings = (\n");

		// Each entry becomes 'Key=Value' with single quotes in values doubled, so a value a'b is
		// written as 'Key=a''b'; a null value is written as empty.
		for (int i = 0; i < connectionParamsItem.NameValues.AllKeys.Length; ++i)
		{
			sb.Append("    '");
			sb.Append(connectionParamsItem.NameValues.AllKeys[i]);
			sb.Append("=");
			sb.Append((connectionParamsItem.NameValues.Get(i) ?? "").Replace("'", "''"));
			sb.Append("'");
			// No newline follows the last entry, so the closing parenthesis sits on that entry's
			// line.
			if (i < connectionParamsItem.NameValues.AllKeys.Length - 1) sb.Append("\n");
		}

		sb.Append(")\n");

		sb.Append("  VendorLib = '");
		sb.Append(driverDef.NameValues["VendorLib"]);
		sb.Append("'\n");

		int numNonVCL = NumNonVCLComponents();
		// Staggers new components diagonally: with 2 non-visual components already on the form,
		// Left and Top are both 10 + 2*11 = 32.
		int offset = 10 + (numNonVCL*11);
		sb.Append("  Left = ");
		sb.Append(offset);
		sb.Append("\n");
		sb.Append("  Top = ");
		sb.Append(offset);
		sb.Append("\n");

		sb.Append("end\n");

		StringToVCLInstance(sb.ToString());
	}

	/// <summary>
	/// Maps 1 through 4 to input, output, input/output and result parameter names; any other value
	/// gives ptUnknown.
	/// </summary>
	protected string GetDBXParamTypeAsString(short nBDBParamTypeValue)
	{
		switch (nBDBParamTypeValue)
		{
			case 1:
				return "ptInput";

			case 2:
				return "ptOutput";

			case 3:
				return "ptInputOutput";
				
			case 4:
				return "ptResult";
				
			default:
				return "ptUnknown";
		}
	}

	/// <summary>
	/// Matches only the exact upper-case mode strings; anything else, including a result mode,
	/// becomes ptUnknown.
	/// </summary>
	protected string MetadataParamTypeToDbxParamType(string MetadataParamType)
	{
		switch (MetadataParamType)
		{
			case "IN":
				return "ptInput";
				
			case "OUT":
				return "ptOutput";
				
			case "INOUT":
				return "ptInputOutput";
				
			default:
				return "ptUnknown";
		}
	}

	/// <summary>
	/// Produces one item block of a Params collection; Size and DataType are inserted unquoted, so
	/// callers pass a number and a type name.
	/// </summary>
	protected string GetParamString(string ParamName, string ParamLength, string ParamType, string ParamDataType)
	{
		StringBuilder sb = new StringBuilder("  item\n");
		sb.Append("    Name = '");
		sb.Append(ParamName);
		sb.Append("'\n");

		sb.Append("    Size = ");
		sb.Append(ParamLength);
		sb.Append("\n");

		sb.Append("    ParamType = ");
		sb.Append(ParamType);
		sb.Append("\n");	

		sb.Append("    DataType = ");
		sb.Append(ParamDataType);
		sb.Append("\n");
		
		sb.Append("  end\n");

		return sb.ToString();
	}

	/// <summary>
	/// Fetches the procedure's parameters by schema and name and wraps one item block per parameter
	/// in "Params = &lt;" and "&gt;".
	/// </summary>
	protected string GetParamsString(ConnWrapper conn, TableInfo tableInfo)
	{
		StringBuilder sb = new StringBuilder("Params = <\n");

		ZaldeTix.TProcedureParametersTable params_ = conn.getProcedureParams(tableInfo.schemaName, tableInfo.tableName);

		foreach (ZaldeTix.TProcedureParametersRow param in params_)
		{
			int preDefinedSize = 0;
			string dataType;

			// Translates the numeric DBX data type to a field type name; several codes share a
			// name, and unlisted codes give ftUnknown.
			switch (param.DbxDataType)
			{
				case 0:
					dataType = "ftUnknown";
					break;
				case 1:
					dataType = "ftString";
					break;
				case 2:
					dataType = "ftDate";
					break;
				case 3:
					dataType = "ftBlob";
					break;
				case 4:
					dataType = "ftBoolean";
					break;
				case 5:
					dataType = "ftSmallint";
					break;
				case 6:
					dataType = "ftInteger";
					break;
				case 7:
					dataType = "ftFloat";
					break;
				case 8:
					dataType = "ftFMTBCD";
					break;
				case 9:
					dataType = "ftBytes";
					break;
				case 10:
					dataType = "ftTime";
					break;
				case 11:
					dataType = "ftDateTime";
					break;
				case 12:
					dataType = "ftWord";
					break;
				case 13:
					dataType = "ftInteger";
					break;
				case 14:
					dataType = "ftUnknown";
					break;
				case 15:
					dataType = "ftVarBytes";
					break;
				case 16:
					dataType = "ftUnknown";
					break;
				case 17:
					dataType = "ftCursor";
					break;
				case 18:
					dataType = "ftLargeInt";
					break;
				case 19:
					dataType = "ftLargeInt";
					break;
				case 20:
					dataType = "ftADT";
					break;
				case 21:
					dataType = "ftArray";
					break;
				case 22:
					dataType = "ftReference";
					break;
				case 23:
					dataType = "ftDataSet";
					break;
				case 24:
					dataType = "ftTimeStamp";
					break;
				case 25:
					dataType = "ftBCD";
					break;
				case 26:
					dataType = "ftWideString";
					break;
				case 27:
					dataType = "ftSingle";
					break;
				case 28:
					dataType = "ftShortint";
					break;
				case 29:
					dataType = "ftByte";
					break;
				case 30:
					dataType = "ftUnknown";
					break;
				case 31:
					dataType = "ftUnknown";
					break;
				case 32:
					dataType = "ftUnknown";
					break;
				case 33:
					dataType = "ftUnknown";
					break;
				case 34:
					dataType = "ftUnknown";
					break;
				case 35:
					dataType = "ftVariant";
					break;
				case 36:
					dataType = "ftTimeStampOffset";
					break;
				case 37:
					dataType = "ftObject";
					break;
				case 38:
					dataType = "ftObject";
					break;
				default:
					dataType = "ftUnknown";
					break;
			}

			// Size is the parameter's precision when that column is set, and 0 otherwise.
			if (! param.IsPrecisionNull())
				preDefinedSize = param.Precision;
			
			sb.Append(GetParamString(param.ParameterName, preDefinedSize.ToString(), 
						MetadataParamTypeToDbxParamType(param.ParameterMode), dataType));
		}

		sb.Append(">\n");
		return sb.ToString();
	}

	/// <summary>
	/// Builds a TSQLDataSet or TSQLServerMethod definition for a table, view, procedure or synonym
	/// node, first dragging its connection component, and then drags the object itself.
	/// </summary>
	protected void CreateDBXRegularObject(TreeNode aNode)
	{
		TableInfo tableInfo = ((TVData)aNode.Tag).TableDef;
		string schemaName = tableInfo.quotedSchemaName;
		// Assumes the grandparent node is the connection, and reads its ConnWrapper and name from
		// that node.
		TreeNode connectionNode = aNode.Parent.Parent;

		ConnWrapper conn = null;
		conn = ((TVData)connectionNode.Tag).Connection;

		string connectionName = NiceComponentName(connectionNode.Text);
		string tableName = NiceComponentName(tableInfo.tableName);

		// Component names are compared case-insensitively: with table "Orders" and connection
		// "orders", the loop tries "Orders1", which differs, so that name is used.
		if (tableName.ToLower() == connectionName.ToLower())
		{
			string noConflictsName;
			int idx = 1;

			do
			{
				noConflictsName = tableName + idx.ToString();
				idx++;
			}
			while (noConflictsName.ToLower() == connectionName.ToLower());
			tableName = noConflictsName;
		}

		StringBuilder sb = new StringBuilder("object ");
		sb.Append(tableName);

		TVNodeType tableNodeType = ((TVData)aNode.Tag).NodeType;
		bool isServerMethod = ((TVData)aNode.Tag).ServerMethod;

		TSQLComponentType componentType = isServerMethod ? TSQLComponentType.ctSQLServerMethod : TSQLComponentType.ctSQLDataSet; 

		switch (componentType){
			case TSQLComponentType.ctSQLDataSet:
				sb.Append(": TSQLDataSet\n");
				sb.Append("  CommandText = ");
				sb.Append(StringToPascalTextDFMFormat(tableInfo.quotedTableName));
				sb.Append("\n");
				sb.Append("  CommandType = ");
				// Procedure nodes become server methods or stored procedures depending on the
				// ServerMethod flag; every other node type is opened as a table.
				sb.Append(tableNodeType == TVNodeType.Procedure ? (isServerMethod ? "ctServerMethod\n" : "ctStoredProc\n") : "ctTable\n");
				sb.Append("  MaxBlobSize = -1\n");
				break;

			case TSQLComponentType.ctSQLServerMethod:
				sb.Append(": TSQLServerMethod\n");
				sb.Append("  ServerMethodName = ");
				sb.Append(StringToPascalTextDFMFormat(tableInfo.quotedTableName));
				break;
		}

		// Add parameter if this is a procedure

		if (conn != null)
			sb.Append(tableNodeType == TVNodeType.Procedure ? 
							GetParamsString(conn, ((TVData)aNode.Tag).TableDef) : "  Params = <>\n");

		if (! System.String.IsNullOrEmpty(schemaName))
		{
			sb.Append("  SchemaName = ");
			sb.Append(StringToPascalTextDFMFormat(schemaName));
			sb.Append("\n");
		}

		// The connection component is dropped first, and the SQLConnection line then points at the
		// same cleaned name that CreateDBXConnection gives it.
		if (connectionNode != null)
		{
			CreateDBXConnection(connectionNode);
			sb.Append("  SQLConnection = ");
			sb.Append(connectionName);
			sb.Append("\n");
		}

		// The count is taken after the connection drop above, so it may already include that new
		// component.
		int numNonVCL = NumNonVCLComponents();
		int offset = 10 + (numNonVCL*11);
		sb.Append("  Left = ");
		sb.Append(offset);
		sb.Append("\n");
		sb.Append("  Top = ");
		sb.Append(offset);
		sb.Append("\n");

		sb.Append("end");

		StringToVCLInstance(sb.ToString());
	}

    /// <summary>
    /// Accepts only connection, table, view, procedure and synonym nodes, and nodes whose Tag is
    /// null are ignored.
    /// </summary>
    public void DragDrop(object Sender, ItemDragEventArgs Event)
    {
		TreeNode node = (TreeNode)Event.Item;
		if (node.Tag == null)
			return;
		
		TVNodeType type = ((TVData)node.Tag).NodeType;

		bool isValidComponentToDrop = false;
		switch (type)
		{
			
			case TVNodeType.Connection:
			case TVNodeType.Table:
			case TVNodeType.View:
			case TVNodeType.Procedure:
			case TVNodeType.Synonym:
				isValidComponentToDrop = true;
				break;
		}
		
		if (! isValidComponentToDrop)
			return;
		
		NodeProvider DefNodeProvider = GetFirstParentProviderNode(node);
		
		// Only DBX providers produce components, and only while a dfm or nfm designer is active;
		// ADO.NET and BDP nodes produce nothing.
		if (DefNodeProvider == NodeProvider.DBX)
		{
			if (IsDesignerActive())
			{
				if (type == TVNodeType.Connection)
					CreateDBXConnection(node);
				else
					CreateDBXRegularObject(node);
			}
		}
		else if (DefNodeProvider == NodeProvider.AdoNet)
		{		
			return;
		}
    }

	#endregion

	#region IDataExplorerImpl Members

	/// <summary>
	/// Looks the service up until a non-null result is cached, so a failed lookup is retried on the
	/// next call.
	/// </summary>
	public IDataExplorerEvents GetDataExplorerEvents()
	{
		if (m_designerEvents == null)
			m_designerEvents = ElreviaIDE.GetService(typeof(IDataExplorerEvents)) as IDataExplorerEvents;
		return m_designerEvents;
	}

	#endregion

	/// <summary>
	/// Selects which component definition CreateDBXRegularObject writes, based on the node's
	/// ServerMethod flag.
	/// </summary>
	private enum TSQLComponentType {ctSQLDataSet, ctSQLServerMethod};
}

#endregion


#region DataExplorerIDEServices

/// <summary>
/// Supplies message boxes and IDE folder and language settings to the data explorer through the
/// IDE, as one shared instance.
/// </summary>
public class DataExplorerIDEServices : IDataExplorerUIService, IDataExplorerApplicationService
{
	#region Member Variables and Methods

	/// <summary>
	/// Process-wide flag that makes Initialize take effect only once.
	/// </summary>
	private static bool m_initialized;
	private static string m_defaultCaption;

	/// <summary>
	/// Registers one instance under both service interfaces and stores the caption used by the
	/// MessageBox fallbacks; later calls are ignored, including their caption.
	/// </summary>
	public static void Initialize(string defaultCaption)
	{
		if (m_initialized)
			return;

		m_initialized = true;
		object dataExplorerIDEServices = new DataExplorerIDEServices();

		DataExplorerIDEServicesContainer.AddService(typeof(IDataExplorerUIService), dataExplorerIDEServices);
		DataExplorerIDEServicesContainer.AddService(typeof(IDataExplorerApplicationService), dataExplorerIDEServices);		
		m_defaultCaption = defaultCaption;
	}

	// For showing exceptions
	static private IUIService UIService
	{ 
		// The lookup runs at most once; a null result is cached too, so every later call uses the
		// MessageBox fallback.
		get 
		{ 
			if (!useCachedIUIService) 
			{
				useCachedIUIService = true;
				iUIServiceCached = ElreviaIDE.GetService(typeof(IUIService)) as IUIService;
			}

			return iUIServiceCached;
		}
	}

	private static System.Windows.Forms.Design.IUIService iUIServiceCached = null;
	private static bool useCachedIUIService = false;

	#endregion

	#region IDataExplorerUIService Members

	/// <summary>
	/// Each ShowError and ShowMessage overload prefers the IDE UI service and falls back to
	/// MessageBox with the stored default caption.
	/// </summary>
	void IDataExplorerUIService.ShowError(System.Exception ex)
	{
		if (UIService != null)
			UIService.ShowError(ex);
		else
			MessageBox.Show(ex.Message, m_defaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);		
	}

	void IDataExplorerUIService.ShowError(string message)
	{
		if (UIService != null)
			UIService.ShowError(message);
		else
			MessageBox.Show(message, m_defaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
	}

	void IDataExplorerUIService.ShowMessage(string message)
	{
		if (UIService != null)
			UIService.ShowMessage(message, m_defaultCaption);
		else
			MessageBox.Show(message, m_defaultCaption);
	}

	/// <summary>
	/// Returns the user's choice from whichever dialog was shown.
	/// </summary>
	DialogResult IDataExplorerUIService.ShowMessage(string message, MessageBoxButtons buttons)
	{
		if (UIService != null)
			return UIService.ShowMessage(message, m_defaultCaption, buttons);
		else
			return MessageBox.Show(message, m_defaultCaption, buttons);
	}

	#endregion

	#region IDataExplorerApplicationService Members

	/// <summary>
	/// Null when the IDE's OTA service is unavailable; the same holds for the UI languages property
	/// below.
	/// </summary>
	string IDataExplorerApplicationService.ApplicationDataDirectory
	{
		get	{ return ElreviaIDE.OTAService != null ? ElreviaIDE.OTAService.ApplicationDataDirectory : null; }
	}

	string IDataExplorerApplicationService.IDEPrefeedUILanguages
	{
		get { return ElreviaIDE.OTAService != null ? ElreviaIDE.OTAService.IDEPreferredUILanguages : null; }
	}

	#endregion
}

#endregion

}
