using System;
using System.Data.Common;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using ZaldeTix.Common;
using ZaldeTix.Schema;
using ZaldeTix.Provider;

namespace ZaldeTix.Design
{
	/// <summary>
	/// Summary description for BdpDataAdapterDesigner.
	/// </summary>
	public class BdpDataAdapterDesigner : ComponentDesigner, IExtenderProvider
	{
		private const string SchemaGenDialogType = "Elrevia.Studio.TypeMappings.GenerateDatasetDialog, Elrevia.Studio.TypeMappings";
		private IComponentChangeService componentChangeService = null;
        private ComponentEventHandler componentRemovedHandler = null;
        private ComponentChangedEventHandler componentChangedHandler = null;
        private DesignerVerbCollection designerVerbs = null;
        private BdpDataAdapter dataAdapter = null;
		private Type schemaGeneratorDialogType = null;
		private string associatedDataSetName = null;


		#region Constructor, Destructor, and Initializer

		/// <summary>
		/// Override the default Initialize method to hook up change services
		/// </summary>
		/// <param name="component">The component being designed</param>
		public override void Initialize(IComponent component)
        {
			base.Initialize(component);
            dataAdapter = component as BdpDataAdapter;
			// Resolves to null when the dialog assembly cannot be loaded; in that case the
			// generate-dataset verb is not offered.
			schemaGeneratorDialogType = Type.GetType(SchemaGenDialogType);

            // subscribe to the services we need
            componentChangeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
            // Without the change service no handlers are attached; Dispose checks for the same
            // null before it detaches them.
            if (componentChangeService != null)
            {
                componentRemovedHandler += new ComponentEventHandler(OnComponentRemoved);
                componentChangeService.ComponentRemoved += componentRemovedHandler;

                componentChangedHandler +=new ComponentChangedEventHandler(OnComponentChanged);
                componentChangeService.ComponentChanged += componentChangedHandler;
            }
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.componentChangeService != null)
				{
					this.componentChangeService.ComponentRemoved -= this.componentRemovedHandler;
					this.componentRemovedHandler = null;
					this.componentChangeService.ComponentChanged -= this.componentChangedHandler;
					this.componentChangedHandler = null;
				}

				// Each command is cleared from the adapter before RemoveUnReferencedCommand runs,
				// so the adapter holds no reference to a component that is leaving the container.
				IComponent	component = dataAdapter.SelectCommand;
				if (component != null)
				{
					this.dataAdapter.SelectCommand = null;
					this.RemoveUnReferencedCommand(component);
				}

				component = dataAdapter.InsertCommand;
				if (component != null)
				{
					this.dataAdapter.InsertCommand = null;
					this.RemoveUnReferencedCommand(component);
				}
				component = dataAdapter.UpdateCommand;
				if (component != null)
				{
					this.dataAdapter.UpdateCommand = null;
					this.RemoveUnReferencedCommand(component);
				}
				component = dataAdapter.DeleteCommand;
				if (component != null)
				{
					this.dataAdapter.DeleteCommand = null;
					this.RemoveUnReferencedCommand(component);
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Design Time Verbs

		/// <summary>
		/// Returns the list of designer verbs (menu items)
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				// The verb list is built on first access and then cached. The generate verb is
				// added only when the dialog type resolved.
				if ( designerVerbs == null )
				{
					designerVerbs = new DesignerVerbCollection();
					designerVerbs.Add(new DesignerVerb(RM.GetString("DAD_ConfigureVerb"), new EventHandler(this.OnConfigureDataAdapter)));

					if (schemaGeneratorDialogType != null)
					{
						designerVerbs.Add(new DesignerVerb(RM.GetString("DAD_GenDataSetVerb"), new EventHandler(this.OnGenerateTypedDataset)));
					}
				}
                return designerVerbs;
            }
        }
		
		/// <summary>
		/// Launches the BdpDataAdapter designer.
		/// </summary>
		protected void OnConfigureDataAdapter( object sender, EventArgs e )
		{
			new BdpDataAdapterEditor(this.Component.Site, this.Component as BdpDataAdapter).ShowDialog();
		}

		/// <summary>
		/// Launches the schema generator dialog
		/// </summary>
		protected void OnGenerateTypedDataset(object sender, EventArgs e)
		{
			Form genDialog = null;
			try
			{
				// If the dialog cannot be created, the error is discarded and genDialog stays
				// null, so nothing is shown. The outer catch covers only errors raised while the
				// dialog runs.
				try
				{
					object[] args = new object[] {Component.Site};
					genDialog = (Form)Activator.CreateInstance(schemaGeneratorDialogType,args);
				}
				catch {}
		
				if (genDialog != null)
				{
					genDialog.ShowDialog();
				}
			}
			catch (Exception  ex)
			{
				// DDisplay exceptions in a message box
				DU.ShowException(ex);
			}
        }
		#endregion
		
		#region Properties

		/// <summary>
		/// Gets/Sets the AdapterName property.
		/// It really just sets the site name.
		/// </summary>
		public string AdapterName
		{
			get {return Component.Site.Name;}
			set {Component.Site.Name = value;}
		}


		/// <summary>
		/// Provide associated components - we need it primarily to support copy/paste
		/// We don't want to store information about connection and datatable, since it eventually will cause the
		/// same data to be replicated in both, the DataAdapter and the generated DataSet.
		/// We want to store only information about components we created here. By doing so we don't have to worry
		/// when a connection and/or a datatable gets renamed.
		/// </summary>
		/// <returns>the collection of associated components to the one being designed - presumably it's set
		/// of commands and the DataSet</returns>
		public override ICollection AssociatedComponents
		{
            get
            {
                // Gives the commands and the DataSet in a fixed order. If none are set, the base
                // collection is returned in place of an empty list.
                if (dataAdapter != null)
                {
                    ArrayList commandList = new ArrayList();
                    if (dataAdapter.SelectCommand != null)
                    {
                        commandList.Add(dataAdapter.SelectCommand);
                    }
                    if (dataAdapter.InsertCommand != null)
                    {
                        commandList.Add(dataAdapter.InsertCommand);
                    }
                    if (dataAdapter.UpdateCommand != null)
                    {
                        commandList.Add(dataAdapter.UpdateCommand);
                    }
                    if (dataAdapter.DeleteCommand != null)
                    {
                        commandList.Add(dataAdapter.DeleteCommand);
                    }
                    if (dataAdapter.DataSet != null)
                    {
                        commandList.Add(dataAdapter.DataSet);
                    }
                    if (commandList.Count > 0)
                    {
                        return commandList;
                    }
                }
                return base.AssociatedComponents;
            }
		}

		/// <summary>
		/// Gets/Sets the name of the associated DataSet.
		/// </summary>
		[DesignOnly(true)]
		public string AssociatedDataSetName
		{
			get {return associatedDataSetName;}
			set {associatedDataSetName = value;}
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// ComponentRemoved event handler. Cheks whether or not it is one of the component
		/// associated with BdpDataCommands and clears associated properties.
		/// This is mostly to handle deletion using UI features.
		/// </summary>
		internal void OnComponentRemoved( object sender, ComponentEventArgs e )
		{
			if (this.Component != null && e.Component != null)
			{
				// A command that is removed, or whose addition is undone, is cleared from every
				// adapter slot that refers to it. The same command may fill more than one slot.
				if (e.Component is IDbCommand)   // removed or undone an associated command
				{
					if (this.dataAdapter.SelectCommand == e.Component)
					{
						DU.SetPropertyValue(this.dataAdapter,"SelectCommand", null);
					}
					if (this.dataAdapter.InsertCommand == e.Component)
					{
						DU.SetPropertyValue(this.dataAdapter,"InsertCommand", null);
					}
					if (this.dataAdapter.UpdateCommand == e.Component)
					{
						DU.SetPropertyValue(this.dataAdapter,"UpdateCommand", null);
					}
					if (this.dataAdapter.DeleteCommand == e.Component)
					{
						DU.SetPropertyValue(this.dataAdapter,"DeleteCommand", null);
					}
				}
				if (this.dataAdapter.DataSet == e.Component)
				{
					DU.SetPropertyValue(this.dataAdapter.DataSet, "Relations", null);
					this.dataAdapter.DataSet.Relations.Clear();
					// Uses Tables.Count-1 as the bound, so the last table in the DataSet is
					// skipped here; the reverse loop below clears its constraints anyway.
					for (int t=0 ; t < this.dataAdapter.DataSet.Tables.Count-1 ; t++)
					{
						DataTable aTable = this.dataAdapter.DataSet.Tables[t];
						// Walks backwards so that removing a constraint does not shift the ones
						// still to be visited; index 0 is never visited by this loop.
						for (int c=aTable.Constraints.Count-1 ; c > 0 ; c--)
						{
							Constraint cons = aTable.Constraints[c];
							if (cons is ForeignKeyConstraint)
							{
								aTable.Constraints.Remove(cons);
							}
						}
					}
					// We need to remove any child relation to the table before 
					// removing the table - otherwise Constraint gets messed up
					for (int t= this.dataAdapter.DataSet.Tables.Count-1 ; t >= 0 ; t--)
					{
						DataTable aTable = this.dataAdapter.DataSet.Tables[t];
						aTable.ChildRelations.Clear();
						aTable.ParentRelations.Clear();
						aTable.PrimaryKey = null;
						aTable.Constraints.Clear();
					}

					// Detaches the DataSet and sets Active to false through DU.SetPropertyValue,
					// so the change goes through the designer rather than a direct assignment.
					DU.SetPropertyValue(this.dataAdapter, "DataSet", null);
					DU.SetPropertyValue(this.dataAdapter, "Active", false);
				}
			}
		}

		/// <summary>
		/// ComponentChanged event handler. Cheks whether or not it is one of the component associated with BdpConnections,
		/// BdpDataCommands, or BdpParameters.
		/// This is mostly to handle undo/redo action - by checking all our referenced components during each "change event"
		/// we can avoid a lot of trouble
		/// </summary>
		internal void OnComponentChanged(object source, ComponentChangedEventArgs eventArgs)
		{
			// Only changes to this adapter's own members are handled in this block.
			if (eventArgs.Member != null && eventArgs.Component != null && eventArgs.Component == this.Component)
			{
				if (eventArgs.Member.Name == "SelectCommand" || 
					eventArgs.Member.Name == "InsertCommand" || 
					eventArgs.Member.Name == "UpdateCommand" || 
					eventArgs.Member.Name == "DeleteCommand")
				{
					IComponent oldCommand = eventArgs.OldValue as IComponent;
					IComponent newCommand = eventArgs.NewValue as IComponent;
					// The old command is removed only when it was actually replaced, not when the
					// same command is assigned again.
					if (oldCommand != null && oldCommand != newCommand)
					{
						this.RemoveUnReferencedCommand(oldCommand);
					}
				}
				if (eventArgs.Member.Name == "TableMappings")
				{
					// A mapping change deactivates the adapter and removes its first table, so a
					// later fill starts with no table of the old shape.
					dataAdapter.Active = false;
					if (dataAdapter.DataSet != null && dataAdapter.DataSet.Tables.Count > 0)
					{
						// Only table 0 is removed, together with its columns. Each column is
						// removed from the site container before its table, and the table leaves
						// the container before it leaves DataSet.Tables.
						DataTable oldTable = dataAdapter.DataSet.Tables[0];
						for (int i = 0; i < oldTable.Columns.Count; i ++)
						{
							DataColumn	dataColumn = oldTable.Columns[i];
							Component.Site.Container.Remove(dataColumn);				
						}
						Component.Site.Container.Remove(oldTable);
						dataAdapter.DataSet.Tables.RemoveAt(0);
					}
				}
				// When Active turns true, an error is shown if there is no DataSet, no
				// SelectCommand, or only blank command text. The value itself is left as set.
				if (eventArgs.Member.Name == "Active" && (bool)eventArgs.NewValue)
				{
					if (dataAdapter.DataSet == null)
					{
						DU.ShowError(null, RM.GetString("NoDataSet"));
					}
					else if (dataAdapter.SelectCommand != null)
					{
						if (dataAdapter.SelectCommand.CommandText == null ||
							dataAdapter.SelectCommand.CommandText.Trim().Length <= 0)
						{
							DU.ShowError(null, RM.GetString("NoSelectCommandText"));
						}
					}
					else
					{
						DU.ShowError(null, RM.GetString("NoSelectCommand"));
					}
				}
			}

			if (eventArgs.Member != null && eventArgs.Component != null && dataAdapter != null &&
				eventArgs.Component == dataAdapter.SelectCommand &&
				eventArgs.Member.Name == "CommandText" && eventArgs.NewValue != eventArgs.OldValue)
			{
				IDbCommand	command = eventArgs.Component as IDbCommand;
				if (command != null && command.Connection != null)
				{
					// A stored procedure gets no table name or column list from this path, so the
					// mappings are cleared instead of rebuilt.
					if (command.CommandType == CommandType.StoredProcedure)
					{
						this.ClearAdapterTableMappings();
					}
					else
					{
						try
						{
							// Records whether the connection was already open, so that only a
							// connection opened here is closed again afterwards.
							bool isOpen = (command.Connection.State == ConnectionState.Open);
                            if (!isOpen)
                            {
                                command.Connection.Open();
                            }
							string tableName = GetTableName(command);
							// The mapping goes from the source table "Table" to the bare table
							// name from GetTableName. Each column maps to itself, with its name
							// trimmed.
							DataTableMapping tableMapping = new DataTableMapping("Table", tableName);
							DataTable tableDescriptor = null;
							BdpResolverHelper.BuildSchemaTable(command, BdpUpdateMode.upWhereKeyOnly, out tableDescriptor);
							if (command is BdpCommand)
							{
								((BdpCommand)command).Close();
							}

							if (tableDescriptor != null)
							{
								for (int i = 0; i < tableDescriptor.Rows.Count; i++)
								{
									string columnName = tableDescriptor.Rows[i]["ColumnName"].ToString().Trim();
									tableMapping.ColumnMappings.Add(new DataColumnMapping(columnName, columnName));
								}
							}
							this.SetAdapterTableMappings(tableMapping);
							// This close is skipped if any step above throws; in that case the
							// catch only shows a warning, and a connection opened here stays open.
							if (!isOpen)
							{
								command.Connection.Close();
							}
						}
						catch (Exception ex)
						{
							DU.ShowWarning(null, string.Format("{0} {1}",BdpResources.GetString("BdpDataAdapter.TableMappingUpdate"), ex.Message));
						}
					}
				}
			}

			if (eventArgs.Member != null && eventArgs.Component != null && eventArgs.Component is DataSet)
			{
				DataSet ds = (DataSet)eventArgs.Component;
				if (eventArgs.Member.Name == "Relations")
				{
					// Each adapter in the container that fills the child or the parent table of a
					// relation is set inactive.
					foreach (System.Data.DataRelation rel in ds.Relations)
					{
						if (rel.ChildTable != null)
						{
							foreach(object comp in ds.Container.Components)
							{
								if (comp is BdpDataAdapter && ((BdpDataAdapter)comp).DataSet == ds && ((BdpDataAdapter)comp).DataTable == rel.ChildTable)
								{
									((BdpDataAdapter)comp).Active = false;
								}
							}
						}
						if (rel.ParentTable != null)
						{
							foreach(object comp in ds.Container.Components)
							{
								if (comp is BdpDataAdapter && ((BdpDataAdapter)comp).DataSet == ds &&  ((BdpDataAdapter)comp).DataSet == ds && ((BdpDataAdapter)comp).DataTable == rel.ParentTable)
								{
									((BdpDataAdapter)comp).Active = false;
								}
							}
						}
					}
				}
			}
		}
		#endregion

		#region Helper Methods
		/*
		 * GetTableName
		 * Contract: It is assumed the SelectCommand is valid and has a valid connection
		 */
		internal string GetTableName(IDbCommand SelectCommand)
		{
			string	tableName = "";		
			tableName = BdpMetaDataHelper.GetTableName(SelectCommand.CommandText, SelectCommand.CommandType);

			// Now strip-away Catalog and Schema name if any
			string[] names = tableName.Split('.');
			switch (names.Length)
			{
				case 2:
					tableName = names[1];
					break;
				case 3:
					tableName = names[2];
					break;
			}
			// Removes every double quote, so "\"Orders\"" becomes Orders.
			tableName = tableName.Replace("\"", null);

			return tableName;
		}
	
		/*
		 * Clears whatever is in the TableMappings of the DataTableMapping
		 * (fortunately we don't have to worry about NULLing the property - once the property is set it
		 * doesn't have to be NULL'ed.
		 */
		private void ClearAdapterTableMappings()
		{
			PropertyDescriptor	tableMappings = TypeDescriptor.GetProperties(this.Component)["TableMappings"];
			if (tableMappings != null)
			{
				DataTableMappingCollection	tableColumnMappings = tableMappings.GetValue(this.Component) as DataTableMappingCollection;
				if (tableColumnMappings != null)
				{
					tableColumnMappings.Clear();
				}
				// Writes the same cleared collection back through DU.SetPropertyValue, so the
				// designer sees a change on TableMappings.
				DU.SetPropertyValue(this.Component, "TableMappings", tableColumnMappings);
			}
		}


		/*
		 * Replaces whatever is in the TableMappings with the given DataTableMapping
		 */
		private void SetAdapterTableMappings(DataTableMapping aTableMapping)
		{
			PropertyDescriptor	tableMappings = TypeDescriptor.GetProperties(this.Component)["TableMappings"];
			if (tableMappings != null)
			{
				DataTableMappingCollection	tableColumnMappings = tableMappings.GetValue(this.Component) as DataTableMappingCollection;
				// A null mapping leaves the collection as it is, but it is still written back
				// below.
				if (tableColumnMappings != null && aTableMapping != null)
				{
					tableColumnMappings.Clear();
					tableColumnMappings.Add(aTableMapping);
				}
				DU.SetPropertyValue(this.Component, "TableMappings", tableColumnMappings);
			}
		}

		/// <summary>
		/// Check whether or not we should be removing any components from the designe tray.
		/// We don't remove the command if they are designable components (since the user have
		/// to previously place them in the tray by hand).
		/// </summary>
		/// <param name="command">the command component the user removed
		/// from one of the command properties</param>
		private void RemoveUnReferencedCommand(IComponent command)
		{
			// Only components without DesignTimeVisibleAttribute.Yes are removed from the
			// container, so a command the user placed in the tray stays.
			if (!TypeDescriptor.GetAttributes(command).Contains(DesignTimeVisibleAttribute.Yes))
			{
				// We only "remove" components which we have previously placed in the tray
				this.Component.Site.Container.Remove(command);
			}
		}
		#endregion

		#region IExtenderProvider Implementation
		/// <summary>
		/// Checks whether or not this IExtenderProvider can extend the component passed to it
		/// </summary>
		/// <param name="extendee">An object which may or may not be extended by this
		/// IExtenderProvider, extender provider should check whether or not it can extend the object</param>
		/// <returns>true if this provider can extend the provided object, false otherwise</returns>
		public virtual bool CanExtend(Object extendee)
		{
			// Any DataAdapter is accepted here, not only BdpDataAdapter.
			if(extendee is DataAdapter)
				return true;
			return false;

		}
		#endregion

    } // BdpDataAdpaterDesigner
}
