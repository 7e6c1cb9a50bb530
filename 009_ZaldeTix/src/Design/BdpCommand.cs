/*
 * Design-time support for BdpCommand: property editors, a designer verb and a toolbox item. For
 * TableDirect and StoredProcedure commands, CommandText is picked from a drop-down list box. The
 * list box fills itself in its constructor from metadata read through the command's connection,
 * which it opens and closes itself. Clicking or pressing Enter closes the drop-down, and the
 * editor then reads the selected index. For stored procedures, every selection change also
 * rebuilds the command's parameter collection from the procedure's metadata. Text commands use a
 * modal editor instead. A second editor lists schema names in the same way, and the toolbox item
 * creates an adapter with four hidden commands.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using ZaldeTix.Common;
using ZaldeTix.Provider;
using ZaldeTix.Schema;

namespace ZaldeTix.Design {
	#region TablesListBox

	/// <summary>
	/// Drop-down content for the CommandText editor. It lists tables when the command is
	/// TableDirect and procedures for any other command type.
	/// </summary>
	internal class TablesListBox : ListBox
	{
		private IServiceProvider serviceProvider;
		private IDesignerHost Host;
		private IWindowsFormsEditorService editorService;
		private BdpCommand command;
		
		internal TablesListBox(IServiceProvider serviceProvider, BdpCommand command) 
		{
			this.serviceProvider = serviceProvider;
			this.command = command;
			this.editorService = (IWindowsFormsEditorService)serviceProvider.GetService(typeof(IWindowsFormsEditorService));
			this.Host = (IDesignerHost)serviceProvider.GetService(typeof(IDesignerHost));
			this.SelectionMode = SelectionMode.One;

			// The list is filled before SelectedIndexChanged is hooked up, so neither the
			// selection of item 0 made while filling nor the reset to -1 triggers a parameter
			// lookup.
			this.InitList();

			this.SelectedIndexChanged += new EventHandler(this.OnSelectionChanged);
			this.Click += new System.EventHandler(this.OnListClick);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListKeyDown);
		}

		void InitList() 
		{			
			this.FillTables();

			// Starting at -1 means the editor sees no selection unless the user picks one, so
			// dismissing the drop-down leaves CommandText unchanged.
			this.SelectedIndex = -1;
		}

		/// <summary>
		/// The mouse has already set the selection when Click fires. Closing the drop-down returns
		/// control to EditValue, which then reads SelectedIndex.
		/// </summary>
		private void OnListClick(object sender, EventArgs e)
		{
			this.editorService.CloseDropDown();
		}

		/// <summary>
		/// Enter acts like a click, so the keyboard can confirm a choice.
		/// </summary>
		private void OnListKeyDown(object sender, KeyEventArgs args)
		{
			if (args.KeyCode == Keys.Enter)
			{
				OnListClick(sender, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Only stored procedures react. Each selection change replaces command.Parameters with the
		/// highlighted procedure's parameters, even before the drop-down closes.
		/// </summary>
		private void OnSelectionChanged(object sender, EventArgs e)
		{
			if(command.CommandType == CommandType.StoredProcedure)
			{
				String curSel = (String)this.Items[SelectedIndex];

				BdpConnection conn = command.Connection;
				if(conn.State != ConnectionState.Open)
					conn.Open();

				ISQLMetaData meta = conn.GetMetaData();

				String procName;
				String schemaName;

				// The name is split at the first dot, so "dbo.MyProc" gives schema "dbo" and
				// procedure "MyProc". With no dot, or a dot at index 0, the whole string is the
				// procedure name and the schema is empty.
				int dotIndex = curSel.IndexOf(".");

				if(dotIndex > 0)
				{
					schemaName = curSel.Substring(0, dotIndex);
					procName = curSel.Substring(dotIndex + 1, curSel.Length - (dotIndex + 1));
				}
				else
				{
					procName = curSel;
					schemaName = "";
				}

				object o = new object();
				meta.GetProperty(MetaDataProps.QuotePrefix, out o);
				String prefix = (String)o;

				// A non-empty quote prefix and its closing quote are stripped from both parts, so a
				// quoted name such as "[dbo].[proc]" becomes "dbo" and "proc" before the metadata
				// lookup; the lookup is not given the quoted names.
				if(prefix.Length > 0)
				{
					schemaName = StripQuotes(schemaName, prefix);
					procName = StripQuotes(procName, prefix);
				}

				// The schema is set on the metadata object before GetProcedureParams so that the
				// parameter lookup is scoped to it. An empty string is passed when the name had no
				// schema part.
				meta.SetProperty(MetaDataProps.SchemaName, schemaName);
				// Clearing first keeps the previous procedure's parameters from remaining in the
				// collection.
				this.command.Parameters.Clear();

				DataTable t = meta.GetProcedureParams(procName, "");
				foreach(DataRow dr in t.Rows)
				{
					BdpParameter p = 
						new BdpParameter(dr["ParamName"].ToString(), dr["ParamDataType"]);
					
					// Each column is applied only when it is not DBNull, so missing metadata
					// leaves the BdpParameter's own defaults. The casts expect short for data
					// type, subtype, parameter type and scale, and int for length and precision.
					if(dr["ParamDataType"] != System.DBNull.Value)
					{
						short val = (short)dr["ParamDataType"];
						p.BdpType = (BdpType)val;
					}
					if(dr["ParamSubType"] != System.DBNull.Value)
					{
						short val = (short)dr["ParamSubType"];
						p.BdpSubType = (BdpType)val;
					}
					if(dr["ParamLength"] != System.DBNull.Value)
					{
						p.Size =(int)dr["ParamLength"];
					}
					if(dr["ParamType"] != System.DBNull.Value)
					{
						short val = (short)dr["ParamType"];
						BdpParamType paramType = (BdpParamType)val;
						// A ParamType value outside these four cases leaves Direction as the
						// parameter already had it.
						switch(paramType)
						{
							case BdpParamType.ptInput:
								p.Direction = ParameterDirection.Input;
								break;
							
							case BdpParamType.ptOutput:
								p.Direction = ParameterDirection.Output;
								break;
							
							case BdpParamType.ptInputOutput:
								p.Direction = ParameterDirection.InputOutput;
								break;

							case BdpParamType.ptReturnValue:
								p.Direction = ParameterDirection.ReturnValue;
								break;
						}
					}
					if(dr["ParamPrecision"] != System.DBNull.Value)
					{
						p.MaxPrecision = (int)dr["ParamPrecision"];
						// Precision is the byte cast of the MaxPrecision just read.
						p.Precision = (byte)p.MaxPrecision;
					}
					if(dr["ParamScale"] != System.DBNull.Value)
					{
						short val = (short)dr["ParamScale"];
						p.Scale =(byte)val;
					}

					// Every generated parameter starts with DBNull as its value.
					p.Value = System.DBNull.Value;
					command.Parameters.Add(p);
				}
				// ParameterCount is kept equal to the collection's count, stored as a short.
				this.command.ParameterCount = (short)command.Parameters.Count;

				// The connection is closed whenever it is open here, including when it was already
				// open before this handler ran.
				if(conn.State == ConnectionState.Open)
					conn.Close();
			}
		}
			
		public int GetSelectedTableIndex()
		{
			return this.SelectedIndex;
		}

		/// <summary>
		/// When name starts with prefix and is long enough, prefix.Length characters are cut from
		/// both ends. For example, "[proc]" with prefix "[" becomes "proc", whatever the last
		/// character is. Otherwise every occurrence of prefix is removed, so "dbo" stays "dbo".
		/// </summary>
		private static String StripQuotes(String name, String prefix)
		{
			// The length test keeps Substring from getting a negative length. For example, name
			// "[" with prefix "[" fails it (1 < 2) and falls through to Replace, giving an empty
			// string.
			if(name.StartsWith(prefix) && name.Length >= 2 * prefix.Length)
				return name.Substring(prefix.Length, name.Length - 2 * prefix.Length);
			return name.Replace(prefix, null);
		}
		
		/// <summary>
		/// If the command has no connection, the first name returned by DU.GetComponentNames is
		/// looked up in the designer container and assigned to command.Connection. Merely opening
		/// the drop-down can therefore set the command's Connection property.
		/// </summary>
		private void FillTables() 
		{
			BdpConnection connect = null;
			if(command.Connection != null)
			{
				connect = command.Connection;
			}
			else 
			{
				ComponentCollection components = this.Host.Container.Components;
				object[] names = DU.GetComponentNames(components,typeof(BdpConnection), true);
				if (names.Length > 0) 
				{
					this.command.Connection = (BdpConnection)components[(string)names[0]];
					connect = command.Connection;
				}
			}
			// EndUpdate and closing the connection sit in finally, so the control repaints and the
			// connection is closed even when a metadata call throws.
			this.BeginUpdate();
			try 
			{
				this.Items.Clear();

				if (connect != null) 
				{
					if (connect.State != ConnectionState.Open)
						connect.Open() ;

					ISQLMetaData meta = connect.GetMetaData();

					// A non-empty SchemaName on the command restricts the table or procedure
					// listing to that schema.
					if(DU.NotEmpty(command.SchemaName))
						meta.SetProperty(MetaDataProps.SchemaName, command.SchemaName);

					DataTable tables = null;
					if(command.CommandType == CommandType.TableDirect)
					{
						tables = meta.GetTables("", TableType.AllTables);
					}
					else
					{
						tables = meta.GetProcedures("", ProcedureType.AllProcedures);
					}

					foreach (DataRow drow in tables.Rows) 
					{
						object tName;
						// The same CommandType test picks the column: TableName for TableDirect,
						// ProcName otherwise.
						if(command.CommandType == CommandType.TableDirect)
						{
							tName = drow["TableName"];
						}
						else
						{
							tName = drow["ProcName"];
						}

						// For rows that have a schema, the metadata object gets the schema and
						// object name. It then returns either a qualified or an unqualified name,
						// depending on ProceduresQualifiedAsSchema. A null or blank result keeps
						// the raw name from the row.
						object sName = drow["SchemaName"];
						if(DU.NotEmpty(sName.ToString()))
						{
							object newName;
							meta.SetProperty(MetaDataProps.SchemaName, sName);
							meta.SetProperty(MetaDataProps.ObjectName, tName);
							
							object proceduresQualified;
							meta.GetProperty(MetaDataProps.ProceduresQualifiedAsSchema, 
								out proceduresQualified);
							if ((bool)proceduresQualified)
							{
								meta.GetProperty(MetaDataProps.ProceduresQualified, 
									out newName);
							}
							else
							{
								meta.GetProperty(MetaDataProps.ProceduresUnqualified, 
									out newName);
							}
							if(newName != null && 
								newName.ToString().Trim() != string.Empty)
								tName = newName;
						}
						this.Items.Add(tName);
					}

					// The first item is selected here, but InitList resets the selection to -1
					// right afterwards.
					if(this.Items.Count > 0)
						this.SelectedIndex = 0;
				}
			}
			finally 
			{
				this.EndUpdate();

				if(connect != null)
				{
					if(connect.State == ConnectionState.Open)
						connect.Close();
				}
			}
		}
	}

	#endregion  // TablesListBox
		
	/// <summary>
	/// Its edit style and EditValue agree: a drop-down for TableDirect and StoredProcedure, a modal
	/// dialog otherwise.
	/// </summary>
	public class BdpCommandCommandTextEditor : UITypeEditor 
	{
		public override object EditValue(ITypeDescriptorContext context,
										 IServiceProvider provider,
										 object value) 
		{
			if ((context != null) && (context.Instance != null)) 
			{
				BdpCommand command = context.Instance as BdpCommand;
				if ((command.CommandType == CommandType.TableDirect) ||
					(command.CommandType == CommandType.StoredProcedure))
				{
					IWindowsFormsEditorService srv = 
						(IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));				
					// If OnComponentChanging returns false, the change is vetoed and nothing is
					// shown. OnComponentChanged is raised only when an item was actually selected.
					if ((srv != null) && (context.OnComponentChanging())) 
					{
						TablesListBox listBox = new TablesListBox(provider, command);
						srv.DropDownControl(listBox);

						int selIndex = listBox.GetSelectedTableIndex();
						if (selIndex >= 0) 
						{
							// The new value is the list item itself, which may be the qualified
							// name built in FillTables.
							value = listBox.Items[selIndex];
							context.OnComponentChanged();
						}
					}
				}
				else if(command.CommandType == CommandType.Text)
				{
					// The dialog gets the command's site as its service provider. After the dialog
					// closes, the command's current CommandText is returned, so the result is
					// whatever the dialog left on the command. Other command types fall through
					// and keep the value unchanged.
					BdpCommandTextEditor frm = 
						new BdpCommandTextEditor((IServiceProvider)command.Site, command);
					
					frm.ShowDialog();
					return command.CommandText;
				}
			}
			return value;
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			if ((context != null) && (context.Instance != null)) 
			{
				BdpCommand command = context.Instance as BdpCommand;
				if ((command.CommandType == CommandType.TableDirect) ||
					(command.CommandType == CommandType.StoredProcedure))
				{
					return UITypeEditorEditStyle.DropDown;
				}
			}
			// Modal is also the answer when there is no context or instance.
			return UITypeEditorEditStyle.Modal;
		}
	}
	
	#region SchemaNameListBox

	/// <summary>
	/// Drop-down content for the SchemaName editor. It is built like TablesListBox but lists the
	/// ObjectName column of the schema object list, and selecting an item has no side effects.
	/// </summary>
	internal class SchemaNameListBox : ListBox
	{
		private IServiceProvider serviceProvider;
		private IDesignerHost Host;
		private IWindowsFormsEditorService editorService;
		private BdpCommand command;
		
		internal SchemaNameListBox(IServiceProvider serviceProvider, BdpCommand command) 
		{
			this.serviceProvider = serviceProvider;
			this.command = command;
			this.editorService = (IWindowsFormsEditorService)serviceProvider.GetService(typeof(IWindowsFormsEditorService));
			this.Host = (IDesignerHost)serviceProvider.GetService(typeof(IDesignerHost));
			this.SelectionMode = SelectionMode.One;

			this.InitList();

			this.SelectedIndexChanged += new EventHandler(this.OnSelectionChanged);
			this.Click += new System.EventHandler(this.OnListClick);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListKeyDown);
		}

		void InitList() 
		{			
			this.FillSchemaNames();

			this.SelectedIndex = -1;
		}

		private void OnListClick(object sender, EventArgs e)
		{
			this.editorService.CloseDropDown();
		}

		private void OnListKeyDown(object sender, KeyEventArgs args)
		{
			if (args.KeyCode == Keys.Enter)
			{
				OnListClick(sender, EventArgs.Empty);
			}
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{

		}
			
		public int GetSelectedSchemaNameIndex()
		{
			return this.SelectedIndex;
		}
		
		/// <summary>
		/// Finds the connection the same way FillTables does, including assigning the first found
		/// connection to the command.
		/// </summary>
		private void FillSchemaNames() 
		{
			BdpConnection connect = null;
			if(command.Connection != null)
			{
				connect = command.Connection;
			}
			else 
			{
				ComponentCollection components = this.Host.Container.Components;
				object[] names = DU.GetComponentNames(components,typeof(BdpConnection), true);
				if (names.Length > 0) 
				{
					this.command.Connection = (BdpConnection)components[(string)names[0]];
					connect = command.Connection;
				}
			}
			this.BeginUpdate();
			try 
			{
				this.Items.Clear();

				if (connect != null) 
				{
					if (connect.State != ConnectionState.Open)
						connect.Open() ;

					ISQLMetaData meta = connect.GetMetaData();
					
					DataTable schemaNames = meta.GetObjectList(ObjectType.Schemas);

					foreach (DataRow drow in schemaNames.Rows) 
					{
						object sName = drow["ObjectName"];
						this.Items.Add(sName);
					}

					if(this.Items.Count > 0)
						this.SelectedIndex = 0;
				}
			}
			finally 
			{
				this.EndUpdate();

				if(connect != null)
				{
					if(connect.State == ConnectionState.Open)
						connect.Close();
				}
			}
		}
	}

	#endregion  // SchemaNameListBox
		
	/// <summary>
	/// Always a drop-down. The veto check and the commit-only-on-selection flow match the
	/// CommandText editor.
	/// </summary>
	public class BdpCommandSchemaNameEditor : UITypeEditor 
	{
		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider,
			object value) 
		{
			if ((context != null) && (context.Instance != null)) 
			{
				BdpCommand command = context.Instance as BdpCommand;
				IWindowsFormsEditorService srv = 
					(IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));				
				if ((srv != null) && (context.OnComponentChanging())) 
				{
					SchemaNameListBox listBox = new SchemaNameListBox(provider, command);
					srv.DropDownControl(listBox);

					int selIndex = listBox.GetSelectedSchemaNameIndex();
					if (selIndex >= 0) 
					{
						value = listBox.Items[selIndex];
						context.OnComponentChanged();
					}
				}
			}
			return value;
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			return UITypeEditorEditStyle.DropDown;
		}
	}
	
	public class BdpCommandDesigner : DataCommandDesigner 
	{
		/// <summary>
		/// The command's DesignTimeVisible is copied into the inherited visible field before base
		/// initialization runs.
		/// </summary>
		public override void Initialize(IComponent component) 
		{
			if (component != null) 
			{
				BdpCommand command = component as BdpCommand;
				visible = command.DesignTimeVisible;
			}
			base.Initialize(component);
		}
		
		private DesignerVerbCollection designerVerbs = null;
		
		public override DesignerVerbCollection Verbs 
		{
			get 
			{
				// The verb collection is built once on first access and cached. It holds a single
				// verb whose text comes from RM.GetString.
				if (designerVerbs == null) 
				{
					designerVerbs = new DesignerVerbCollection();
					designerVerbs.Add(new DesignerVerb(RM.GetString("CTE_DesignerVerb"), new EventHandler(this.OnCommandTextEditor)));
				}
				return designerVerbs;
			}
		}

		/// <summary>
		/// Text commands open the text editor. Stored procedures open the procedure dialog and then
		/// call TypeDescriptor.Refresh, so the property grid rereads whatever the dialog changed.
		/// Other command types do nothing.
		/// </summary>
		protected void OnCommandTextEditor(object sender, EventArgs e) 
		{
			BdpCommand comm = Component as BdpCommand;
			if(comm.CommandType == CommandType.Text)
			{
				BdpCommandTextEditor editor = 
					new BdpCommandTextEditor(Component.Site, Component as BdpCommand);
				
				editor.ShowDialog();
			}
			else if(comm.CommandType == CommandType.StoredProcedure)
			{
				BdpStoredProcDialog dlg = new BdpStoredProcDialog(Component.Site, comm);
				dlg.ShowDialog();
				TypeDescriptor.Refresh(comm);
			}
		}
	}
	
	#region Toolbox item implementation

	/// <summary>
	/// Serializable Class BdpDataAdapterToolboxItem must be implomented to allow
	/// right re-creating Type field duuring deserialization, we could not restore
	/// Type with serialization info.
	/// We are creating four instances of BdpCommand and set they to the BdpDataAdapter,
	/// and set DesignTimeVisible to false for BdpCommands.
	/// </summary>
	[Serializable()]
	[ToolboxItem(typeof(BdpDataAdapterToolboxItem))]
	public class BdpDataAdapterToolboxItem : ToolboxItem
	{
		/// <summary>
		/// Both public constructors ignore the type argument and always describe BdpDataAdapter.
		/// </summary>
		public BdpDataAdapterToolboxItem(Type type):base(typeof(BdpDataAdapter))
		{
		}

		public BdpDataAdapterToolboxItem(Type type, Bitmap icon):base(typeof(BdpDataAdapter))
		{
			DisplayName = "bdpDataAdapter";
			Bitmap = icon;
		}

		/// <summary>
		/// Used by serialization: the toolbox item state is restored through Deserialize instead of
		/// from serialization info.
		/// </summary>
		private BdpDataAdapterToolboxItem(SerializationInfo info, StreamingContext context)
		{
			Deserialize(info, context);
		}

		/// <summary>
		/// Four commands are created, hidden, and added to the container under unique names built
		/// from "bdp" plus their role, all before the adapter itself is added.
		/// </summary>
		protected override IComponent[] CreateComponentsCore(IDesignerHost host)
		{
			IContainer  container =  host.Container;
			BdpDataAdapter dataadapter = new BdpDataAdapter();
			if (dataadapter != null)
			{
				ArrayList components = new ArrayList();
				String uname = "bdp";

				dataadapter.SelectCommand = new BdpCommand();
				dataadapter.SelectCommand.DesignTimeVisible = false;
				container.Add(dataadapter.SelectCommand, 
					DataCommandDesigner.UniqueCommandName(container, uname + "SelectCommand"));

				dataadapter.InsertCommand = new BdpCommand();
				dataadapter.InsertCommand.DesignTimeVisible = false;
				container.Add(dataadapter.InsertCommand, 
					DataCommandDesigner.UniqueCommandName(container, uname + "InsertCommand"));

				dataadapter.UpdateCommand = new BdpCommand();
				dataadapter.UpdateCommand.DesignTimeVisible = false;
				container.Add(dataadapter.UpdateCommand, 
					DataCommandDesigner.UniqueCommandName(container, uname + "UpdateCommand"));

				dataadapter.DeleteCommand = new BdpCommand();
				dataadapter.DeleteCommand.DesignTimeVisible = false;
				container.Add(dataadapter.DeleteCommand, 
					DataCommandDesigner.UniqueCommandName(container, uname + "DeleteCommand"));

				// When the type resolution service is available, the adapter's assembly is added
				// as a project reference.
				ITypeResolutionService res = (ITypeResolutionService)host.GetService(typeof(ITypeResolutionService));
				Assembly assy = dataadapter.GetType().Module.Assembly;
				if(res != null)
				{
					res.ReferenceAssembly(assy.GetName());
				}

				container.Add(dataadapter);
				components.Add(dataadapter);
				// The returned array lists the adapter first, followed by whichever of the four
				// commands are non-null.
				foreach (IComponent comp in new IComponent[]{dataadapter.SelectCommand, 
						dataadapter.InsertCommand, dataadapter.UpdateCommand, dataadapter.DeleteCommand}) 
				{
					if (comp != null) 
					{
						components.Add(comp);
					}
				}
				return (IComponent[])components.ToArray(typeof(IComponent));
			}
			return null;
		}
	}

	#endregion  // Toolbox Item Implementation
}
