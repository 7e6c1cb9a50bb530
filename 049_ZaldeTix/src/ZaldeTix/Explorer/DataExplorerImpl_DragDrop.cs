/*
 * Turns a tree node dragged out of the data explorer into something the active form designer can
 * accept. Nodes under a DbxProviderRoot become form-file text for a TSQLConnection or TSQLDataSet
 * object, sent as an ASCII stream in a named clipboard format. Other nodes become a serialized
 * toolbox item carrying the connection string and options. Helpers query the IDE's module services
 * to skip a connection whose component name already exists on the current form, and to offset the
 * drop position by the form's count of non-control components.
 */
using System;
using System.Data;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using ZaldeTix.Provider;
using ZaldeTix.Common;
using Elrevia.Studio.ToolsAPI;
using ZaldeTix.Schema;
using System.IO;

namespace ZaldeTix.Explorer
{
	/// <summary>
	/// Handler signature that receives the row being changed and the value it is changing to.
	/// </summary>
	[ComVisible(false)]
	public delegate void ComboValueChanged(int changingRow, Object newValue);

	/// <summary>
	/// COM-visible implementation of IDataExplorerImpl; the owning control supplies the DBX
	/// connection manager and starts every drag.
	/// </summary>
	[ComVisible(true),ClassInterface(ClassInterfaceType.None),Guid("28ECAC8E-0E21-3EDA-9661-100C497BF8D9")]
	public class DataExplorerImpl : IDataExplorerImpl
	{
		/// <summary>
		/// Cache filled on first call to GetDataExplorerEvents.
		/// </summary>
		IDataExplorerEvents m_events;
		/// <summary>
		/// Set only by the Owner constructor; the drag helpers dereference it, so an instance built
		/// with the parameterless constructor cannot start drags.
		/// </summary>
		DataExplorerControl m_dataExplorer;

		public DataExplorerImpl()
		{
		}

		public DataExplorerImpl(DataExplorerControl Owner) : this()
		{
			m_dataExplorer = Owner;
			m_dataExplorer.HelpRequested += new HelpEventHandler(OnHelpRequested);
		}

		/// <summary>
		/// The request is marked handled even when no help service is found, so it goes no further
		/// either way.
		/// </summary>
		void OnHelpRequested(Object sender, HelpEventArgs hle)
		{
			IHelpService helpService = (IHelpService)ElreviaIDE.GetService(typeof(IHelpService));
			if (helpService != null)
			{
				helpService.ShowHelpFromKeyword("12490");
			}
			hle.Handled = true;
		}

		/// <summary>
		/// Climbs the ancestors to the nearest DbxProviderRoot or ProviderRoot and returns true
		/// only if that nearest root is a DbxProviderRoot; returns false when neither is found.
		/// Ancestors with a null Tag are skipped.
		/// </summary>
		bool IsInNetDbxProviders(TreeNode aNode)
		{
			bool BDPProviders = false;

			TreeNode parent = aNode.Parent;
			while (parent != null)
			{
				TVData d = ((TVData)parent.Tag);
				if (d != null && (d.Type == TVNodeType.DbxProviderRoot || d.Type == TVNodeType.ProviderRoot))
				{
					BDPProviders = (d.Type == TVNodeType.DbxProviderRoot);
					// Clearing parent ends the walk at the first root found.
					parent = null;
				}
				else
					parent = parent.Parent;
			}

			return BDPProviders;
		}

		/// <summary>
		/// Searches the form editors of every module the module services report and stops at the
		/// first component with this name.
		/// </summary>
		protected bool ExistsComponentInProjectGroup(string componentName)
		{
			bool bRV = false;
			IOTAModuleServices moduleServices = 
				ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
			if (moduleServices != null && moduleServices.MainProjectGroup != null)
			{
				IOTAModule module=null;
				for(int nModule=0; nModule < moduleServices.ModuleCount; nModule++)
				{
					module = moduleServices.GetModule(nModule);
					for(int moduleFile=0; moduleFile < module.ModuleFileCount; moduleFile++)
					{
						IOTAEditor editor = module.ModuleFileEditors(moduleFile);
						if( editor is IOTAFormEditor)
						{
							IOTAComponent component =
								(editor as IOTAFormEditor).FindComponent (componentName);
							if (component != null)
							{
								bRV = true;
								break;
							}
						}
					}
					// The inner break leaves only the file loop, so this check also ends the
					// module loop.
					if (bRV)
						break;
				}
			}

			return bRV;
		}

		/// <summary>
		/// Looks only at the current editor of the current module; returns false if any of the
		/// service, project group, module or form editor is missing.
		/// </summary>
		protected bool ExistsComponent(string componentName)
		{
			bool bRV = false;
			IOTAModuleServices moduleServices = 
				ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
			if (moduleServices != null && moduleServices.MainProjectGroup != null)
			{
				IOTAModule activeModule= moduleServices.CurrentModule;
				if( activeModule != null)
				{ 
					IOTAEditor affectedEditor = activeModule.CurrentEditor;
					if(affectedEditor != null && affectedEditor is IOTAFormEditor)
					{
						IOTAComponent component =
							(affectedEditor as IOTAFormEditor).FindComponent (componentName);
						bRV = (component != null);
					}
				}
			}

			return bRV;
		}

		/// <summary>
		/// Counts components directly under the form's root for which IsTControl is false; returns
		/// 0 when no form editor is active.
		/// </summary>
		internal int  GetComponentCountInForm()
		{
			int nRootComponents = 0;
			IOTAModuleServices moduleServices = 
				ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
			if (moduleServices != null && moduleServices.MainProjectGroup != null)
			{
				IOTAModule activeModule= moduleServices.CurrentModule;
				if( activeModule != null)
				{ 
					IOTAEditor affectedEditor = activeModule.CurrentEditor;
					if(affectedEditor != null && affectedEditor is IOTAFormEditor)
					{
						IOTAComponent root =
							(affectedEditor as IOTAFormEditor).GetRootComponent ();
						int _count = root.GetComponentCount();
						for( int i=0; i< _count; i++)
						{
							IOTAComponent component = root.GetComponent(i);
							if( !component.IsTControl())
								nRootComponents++;
						}
					}
				}
			}

			return nRootComponents;
		}

		/// <summary>
		/// True only when the active designer type is exactly "dfm" or "nfm".
		/// </summary>
		protected bool IsDesignerActive()
		{
			IOTAService service =  (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
			return ( service.ActiveDesignerType == "dfm" || service.ActiveDesignerType == "nfm");
		}
		
		/// <summary>
		/// Turns dots, spaces and dashes into underscores, drops double quotes, and turns any char
		/// above 122 into an underscore; e.g. "HR"."EMP" becomes "HR_EMP" and "my db-1" becomes
		/// "my_db_1".
		/// </summary>
		protected string NiceComponentName(string uglyConnectionName)
		{
			StringBuilder sb = new StringBuilder(uglyConnectionName);
			//Dots to underscores
			sb = sb.Replace('.', '_');
			//Spaces to underscores
			sb = sb.Replace(' ', '_');
			//Dashes to underscores
			sb = sb.Replace('-', '_');
			//remove quotes
			StringBuilder newname = new StringBuilder();
			for (int i = 0; i < sb.Length; i++)
				if (sb[i] != '\"') newname.Append(sb[i]);
			//remove other bad characters
			for (int i = 0; i < newname.Length; i++)
				if (newname[i] > 122) //'z'
					newname[i] = '_';
			return newname.ToString();
		}

		/// <summary>
		/// Writes each UTF-16 char as '#' plus its decimal code, e.g. "AB" gives "#65#66"; an empty
		/// input gives an empty result.
		/// </summary>
		protected string StringToPascalTextDFMFormat(string Value)
		{
			StringBuilder formatted = new StringBuilder();
			for (int i = 0; i < Value.Length; i++)
			{
				int value = Value[i];
				formatted.Append('#');
				formatted.Append((int)value);
			}
			return formatted.ToString();
		}

		/// <summary>
		/// Drops double quotes, then everything up to and including the first dot, then encodes the
		/// rest; e.g. "HR"."EMP" becomes "EMP", then "#69#77#80", and "a.b.c" keeps "b.c".
		/// </summary>
		protected string ObjectWithoutQuotesAndSchema(string objectName)
		{
			//remove quotes
			StringBuilder without_quotes = new StringBuilder();
			for (int i = 0; i < objectName.Length; i++)
				if (objectName[i] != '\"')
					without_quotes.Append(objectName[i]);

			string sl = without_quotes.ToString();
			int i_pos = sl.IndexOf('.');
			if (i_pos != -1)
			{
				return StringToPascalTextDFMFormat(sl.Substring(i_pos + 1));
			}
			else
			{
				return StringToPascalTextDFMFormat(sl);
			}

		}

		protected void StringToVCLInstance(string dfmString)
		{
			// ASCII encoding turns any non-ASCII char into '?', which the #-code form of
			// CommandText never contains.
			byte[] theBytes = Encoding.ASCII.GetBytes(dfmString);
			DataObject theDataObject = new DataObject("Delphi Components", new MemoryStream(theBytes));
			// Starts a copy drag from the explorer control carrying the form-file text as a
			// stream.
			m_dataExplorer.DoDragDrop(theDataObject, DragDropEffects.Copy);
		}

		/// <summary>
		/// Builds and drags a TSQLConnection block for the named connection, taking driver
		/// function, library and vendor library from the driver entry. Returns at once if the
		/// current form already has a component with the cleaned name.
		/// </summary>
		protected void CreateDBXConnection(TreeNode aNode)
		{
			DbxConnectionManager connnectionManager = m_dataExplorer.DbxConnectionManager;
			string connname = (aNode as TreeNode).Text as string;
			if (ExistsComponent(NiceComponentName(connname))) return;
			ConnectionItem item = connnectionManager.GetConnectionItem(connname);
			string driverName = item.NameValues["DriverName"];
			DriverItem drvItem = connnectionManager.GetDriverItem(driverName);

			StringBuilder sbInstance = new StringBuilder("object ");
			sbInstance.Append(NiceComponentName(connname));
			sbInstance.Append(": TSQLConnection\n");
			sbInstance.Append("  ConnectionName = '");
			sbInstance.Append(aNode.Text as string);
			sbInstance.Append("'\n");
			sbInstance.Append("  DriverName = '");
			sbInstance.Append(driverName);
			sbInstance.Append("'\n");
			sbInstance.Append("  GetDriverFunc = '");
			sbInstance.Append(drvItem.NameValues["GetDriverFunc"]);
			sbInstance.Append("'\n");
			sbInstance.Append("  LibraryName = '");
			sbInstance.Append(drvItem.NameValues["LibraryName"]);
			sbInstance.Append("'\n");
			string loginPrompt = item.NameValues["LoginPrompt"];
			// LoginPrompt = False is written unless the stored value is exactly "True"; when it is
			// "True" the line is left out.
			if (loginPrompt == null) sbInstance.Append("  LoginPrompt = False\n");
			else if (!loginPrompt.Equals("True")) sbInstance.Append("  LoginPrompt = False\n");
			sbInstance.Append("  Params.Strings = (\n");
			// Every stored key is copied into Params.Strings as 'key=value'.
			for (int i = 0; i < item.NameValues.AllKeys.Length; i++)
			{
				sbInstance.Append("    '");
				sbInstance.Append(item.NameValues.AllKeys[i]);
				sbInstance.Append("=");
				// A null value becomes empty, and single quotes are doubled for the quoted
				// form-file string, e.g. O'Brien becomes O''Brien.
				sbInstance.Append((item.NameValues.Get(i) ?? "").Replace("'", "''"));
				sbInstance.Append("'");
				// Newlines go only between entries, so the closing parenthesis follows the last
				// entry on the same line.
				if (i < item.NameValues.AllKeys.Length - 1)
					sbInstance.Append("\n");
			}
			sbInstance.Append(")\n");
			sbInstance.Append("  VendorLib = '");
			sbInstance.Append(drvItem.NameValues["VendorLib"]);
			sbInstance.Append("'\n");
			int count = GetComponentCountInForm();
			// Drops stagger diagonally by 11 per component: with 3 non-control components Left and
			// Top are both 43.
			int leftTopCoord = 10 + (count * 11);
			sbInstance.Append("  Left = ");
			sbInstance.Append(leftTopCoord);
			sbInstance.Append("\n");
			sbInstance.Append("  Top = ");
			sbInstance.Append(leftTopCoord);
			sbInstance.Append("\n");
			sbInstance.Append("end\n");

			// Add to VCL
			StringToVCLInstance(sbInstance.ToString());
		}

		/// <summary>
		/// Maps 1 to 4 to the parameter direction names; any other value, including 0, gives
		/// ptUnknown.
		/// </summary>
		protected string GetDBXParamTypeAsString(Int16 nBDBParamTypeValue)
		{
			short nParamType = (short)nBDBParamTypeValue;
			
			switch(nParamType)
			{
				case 1: return "ptInput";
				case 2: return "ptOutput";
				case 3: return "ptInputOutput";
				case 4: return "ptResult";
				default: return "ptUnknown";
			}
		}
		
		/// <summary>
		/// Maps a provider type and subtype to a field type name; Float and Double both map to
		/// ftFloat, and any type not listed stays ftUnknown.
		/// </summary>
		protected string GetDBXParamDataTypeAsString(BdpType ParamType, BdpType ParamSubType)
		{
			string dbxDatatype = "ftUnknown";
			
			switch(ParamType)
            {
                case BdpType.String:
					if (ParamSubType == BdpType.stUnicode)
					{
						dbxDatatype = "ftWideString";
						if (ParamSubType == BdpType.stFixed)
						{
							dbxDatatype = "ftFixedWideChar";
						}
					}
					else
					{
						// A non-Unicode string is ftString, or ftFixedChar when the subtype is
						// stFixed.
						dbxDatatype = "ftString";
						if (ParamSubType == BdpType.stFixed)
						{
							dbxDatatype = "ftFixedChar";
						}
					
					}
					break;
					
				case BdpType.Boolean:
				    dbxDatatype = "ftBoolean";
					break;
				
				case BdpType.Int16:
					dbxDatatype = "ftSmallint";
					break;
					
				case BdpType.Int32:
					dbxDatatype = "ftInteger";
					break;

				case BdpType.Int64:
					dbxDatatype = "ftLargeint";
					break;
					
				case BdpType.Float:
					dbxDatatype = "ftFloat";
					break;
					
				case BdpType.Double:
					dbxDatatype = "ftFloat";
					break;
					
				case BdpType.Decimal:
					dbxDatatype = "ftBCD";
					break;

				case BdpType.Date:
					dbxDatatype = "ftDate";
					break;
					
				case BdpType.Time:
					dbxDatatype = "ftTime";
					break;
					
				case BdpType.DateTime:
					dbxDatatype = "ftDateTime";
					break;
					
				case BdpType.Binary:
				    dbxDatatype = "ftBytes";
					break;
					
				case BdpType.VarBinary:
				    dbxDatatype = "ftVarBytes";
					break;
					
				case BdpType.Blob:
							// A blob is ftBlob unless the subtype is memo, Oracle CLOB or Oracle
							// BLOB.
							dbxDatatype = "ftBlob";
							if (ParamSubType == BdpType.stMemo)
							{
								dbxDatatype = "ftMemo";
							}
							else if (ParamSubType == BdpType.stOraClob)
							{
								dbxDatatype = "ftOraClob";
							}
							else if (ParamSubType == BdpType.stOraBlob)
							{
								dbxDatatype = "ftOraBlob";
							}
					break;
			}
			
			return dbxDatatype;
		}


		/// <summary>
		/// Builds one "item ... end" entry from a procedure-parameter schema row.
		/// </summary>
		protected string GetParamString(System.Data.DataRow row)
		{
			StringBuilder sbInstance = new StringBuilder("  item\n");
			sbInstance.Append("    Name = '");
			sbInstance.Append(row["ParamName"].ToString());
			sbInstance.Append("'\n");
			sbInstance.Append("    Size = ");
			sbInstance.Append(row["ParamLength"].ToString());
			sbInstance.Append("\n");
			sbInstance.Append("    ParamType = ");
			// A direct unbox, so ParamType must be stored as Int16 or an InvalidCastException is
			// thrown; the data type columns below go through Convert and accept other numeric
			// types.
			sbInstance.Append(GetDBXParamTypeAsString((Int16)row["ParamType"]));
			sbInstance.Append("\n");
			
			Int16 ParamType 	= Convert.ToInt16(row["ParamDataType"]);
			Int16 ParamSubType = Convert.ToInt16(row["ParamSubtype"]);

			sbInstance.Append("    DataType = ");
			sbInstance.Append(GetDBXParamDataTypeAsString((BdpType)ParamType, (BdpType)ParamSubType));
			sbInstance.Append("\n");
			sbInstance.Append("  end\n");
			
			return sbInstance.ToString();
		}



		/// <summary>
		/// Reads the procedure's parameters from the live connection's metadata and wraps one item
		/// per row in "Params = &lt; ... &gt;"; with no rows the result is "Params = &lt;" and
		/// "&gt;" on two lines.
		/// </summary>
		protected string GetParamsString(BdpConnection conn, string ProcName)
		{
			ISQLMetaData metaData = conn.GetMetaData();
			DataTable schema = metaData.GetProcedureParams(ProcName,"");
			StringBuilder sbInstance = new StringBuilder("Params = <\n");
			foreach(DataRow row in schema.Rows)
			{
				sbInstance.Append(GetParamString(row));
				
			}
			sbInstance.Append(">\n");
			return sbInstance.ToString();	
		}
				

		/// <summary>
		/// Builds and drags a TSQLDataSet block for a table, view, procedure or synonym node, whose
		/// grandparent is taken as its connection node. Only procedures get ctStoredProc; every
		/// other node type gets ctTable.
		/// </summary>
		protected void CreateDBXRegularObject(TreeNode aNode)
		{
			// Add to VCL
			StringBuilder sbInstance = new StringBuilder("object ");
			sbInstance.Append(NiceComponentName(aNode.Text));
			sbInstance.Append(": TSQLDataSet\n");
			TVNodeType treeNodeType = ((TVData)aNode.Tag).Type;
			sbInstance.Append("  CommandText = ");
			sbInstance.Append(ObjectWithoutQuotesAndSchema(aNode.Text));
			sbInstance.Append("\n");
			sbInstance.Append("  CommandType = ");
			sbInstance.Append(treeNodeType == TVNodeType.Procedure ? "ctStoredProc\n" : "ctTable\n");
			TreeNode parentNode = aNode.Parent.Parent;
			BdpConnection conn = null;
			if (parentNode != null)
			{
				// The connection is taken only for procedure nodes, so only they get a Params
				// section.
				if (treeNodeType == TVNodeType.Procedure) conn = ((TVData)parentNode.Tag).Connection;
				// Drags the connection block first, unless the current form already has it.
				CreateDBXConnection(parentNode);
				sbInstance.Append("  SQLConnection = ");
				// Uses the same cleaned name CreateDBXConnection gives the connection component,
				// so the reference matches it.
				sbInstance.Append(NiceComponentName(aNode.Parent.Parent.Text));
				sbInstance.Append("\n");
			}
			sbInstance.Append("  MaxBlobSize = -1\n");
			if(conn != null)
				 sbInstance.Append(treeNodeType == TVNodeType.Procedure ? GetParamsString(conn, aNode.Text) : "  Params = <>\n");
			int count = GetComponentCountInForm();
			int leftTopCoord = 10 + (count * 11);
			sbInstance.Append("  Left = ");
			sbInstance.Append(leftTopCoord);
			sbInstance.Append("\n");
			sbInstance.Append("  Top = ");
			sbInstance.Append(leftTopCoord);
			sbInstance.Append("\n");
			sbInstance.Append("end");

			StringToVCLInstance(sbInstance.ToString());
		}

		/// <summary>
		/// Ignores nodes without a Tag and any type other than connection, table, view, procedure
		/// or synonym. DBX-provider nodes produce form-file text, but only while a form-file
		/// designer is active; other nodes need an active designer host and are dragged as a
		/// serialized toolbox item.
		/// </summary>
		public void DragDrop(Object Sender, ItemDragEventArgs Event)
		{
			TreeNode node = (TreeNode)Event.Item;
			if (node.Tag == null) return;

			TVNodeType type = ((TVData)node.Tag).Type;
			if (!(type == TVNodeType.Connection ||
				type == TVNodeType.Table ||
				type == TVNodeType.View ||
				type == TVNodeType.Procedure ||
				type == TVNodeType.Synonym)) return;

			if (IsInNetDbxProviders(node))
			{
				if (IsDesignerActive()) {
					if (type == TVNodeType.Connection) CreateDBXConnection(node);
					else CreateDBXRegularObject(node);
				}
			}
			else
			{
				IDesignerHost host = null;
				IDesignerEventService des = 
					(IDesignerEventService) ElreviaIDE.GetService(typeof(IDesignerEventService));
				if(des != null) host = des.ActiveDesigner;

				if (host != null)
				{
					IToolboxService ITS = (IToolboxService)host.GetService(typeof(IToolboxService));

					// Object nodes sit two levels below their connection node, whose Tag holds the
					// connection string and options.
					if (type != TVNodeType.Connection) node = node.Parent.Parent;
					string connString = ((TVData)node.Tag).Connection.ConnectionString;
					string connOptions = ((TVData)node.Tag).Connection.ConnectionOptions;

					// node may now be the connection, so the dragged node's own text is read again
					// from Event.Item.
					ToolboxItem tItem = new BDPToolboxItem(connString, connOptions, ((TreeNode)Event.Item).Text, type);
					tItem.DisplayName = "Bdp Connection";
					tItem.Initialize(typeof(BdpConnection));
					m_dataExplorer.DoDragDrop(ITS.SerializeToolboxItem(tItem), DragDropEffects.Copy);;
				}
			}
		}

		/// <summary>
		/// Fetches the events service on first use and caches it; a null result is fetched again on
		/// the next call.
		/// </summary>
		public IDataExplorerEvents GetDataExplorerEvents()
		{
			if (m_events == null)
				m_events = (IDataExplorerEvents)ElreviaIDE.GetService(typeof(IDataExplorerEvents));
			return m_events;
		}
	}  // end of DataExplorerImpl class

	/// <summary>
	/// A pair of Left and Top coordinates.
	/// </summary>
	internal struct Position
	{
		public int Left, Top;
	}  // end of Position struct

}  // end of namespace
