/*
 * Design-time editors for ADO.NET objects: a modal table-mapping editor, drop-down selectors for
 * connections and commands, a parameter editor and a DataSet table collection editor. The
 * selectors fill their list in FillTreeWithData, which the base ObjectSelectorEditor calls during
 * EditValue. They filter the container's components by the type of the edited object's Connection
 * or SelectCommand property. The table collection editor stores the DataSet and its collection in
 * fields before calling the base EditValue and clears them afterwards. Its create and destroy
 * callbacks depend on those fields and go through the designer host.
 */
namespace Microsoft.VSDesigner.Data.Design
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Data;
	using System.Drawing.Design;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using Elrevia.Studio.TypeMappings;

	public class DataTableMappingCollectionEditor: UITypeEditor
	{
		public DataTableMappingCollectionEditor()
		{		
		}

		/// <summary>
		/// Opens the dialog only when a context, a provider and a table mapping collection are all
		/// present. Init gets the context instance cast to IDataAdapter, and the dialog shows only
		/// if Init returns true. The same value object is returned in all cases.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider,
			object value)
		{
			ITableMappingCollection aTableMappingCollection = value as ITableMappingCollection;
			if (context != null && provider != null && aTableMappingCollection != null)
			{

				DataTableMappingCollectionDialog aDialog;

				aDialog = new DataTableMappingCollectionDialog(context,
					aTableMappingCollection, provider);

				if (aDialog.Init((IDataAdapter)context.Instance))
					aDialog.ShowDialog();
			}
			
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	public sealed class DbConnectionEditor: ObjectSelectorEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			return base.EditValue (context, provider, value);
		}

		/// <summary>
		/// Leaves the list untouched unless the instance is an IDbCommand with a Connection
		/// property. Otherwise it lists sited components assignable to that property's type, then a
		/// None entry whose value is null.
		/// </summary>
		protected override void FillTreeWithData(Selector selector, ITypeDescriptorContext context, IServiceProvider provider) 
		{
			if ((selector == null) || (context == null) || (provider == null) || !(context.Instance is IDbCommand)) 
			{
				return;
			}

			PropertyInfo propInfo = context.Instance.GetType().GetProperty("Connection");
			if (propInfo == null) 
			{
				return;
			}

			selector.Clear();
			if (context.Container != null) 
			{
				// Get the names of the dbconnection objects on the form.
				Type type = propInfo.PropertyType;
				if (context.Container.Components != null) 
				{
					// Remains null, so each connection node is added at the top level rather than
					// under a group.
					ObjectSelectorEditor.SelectorNode snode = null;
					foreach (IComponent comp in context.Container.Components) 
					{
						if (type.IsInstanceOfType(comp) && comp.Site != null) 
						{
							selector.AddNode(comp.Site.Name, comp, snode);
						}
					}
					selector.AddNode(RM.GetString("STR_None"), null, null);
				}
			}
		}

		/// <summary>
		/// A node whose value is this editor is a group header, not a choice, so it is not stored.
		/// Null from the None entry is stored like any other pick.
		/// </summary>
		public override void SetValue(object value) 
		{
			if (value != this) 
			{
				currValue = value;
			}
		}
	}

	public sealed class DBCommandEditor: ObjectSelectorEditor
	{
		/// <summary>
		/// Captured in EditValue before the base call, so FillTreeWithData can read it when
		/// deciding whether to offer New.
		/// </summary>
		private IDbCommand currCmd;
		public DBCommandEditor() : base(true) 
		{
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			currCmd = value as IDbCommand;
			object command = base.EditValue(context, provider, value);
			
			if (provider != null) 
			{
				// A Type result means the New node, whose value is the command type, was chosen. A
				// new instance is created and added to the container so it gets a site, then its
				// CommandDesignTimeVisible is set to false.
				if (command is Type) 
				{
					command = Activator.CreateInstance((Type)command);
					context.Container.Add((IComponent)command);
					DesignerUtil.SetPropertyValue(command, 
						"CommandDesignTimeVisible", false);
				}
			}
			return command;
		}

		protected override void FillTreeWithData(ObjectSelectorEditor.Selector selector, ITypeDescriptorContext context, IServiceProvider provider) 
		{
			// Runs only for a DbDataAdapter with a SelectCommand property. That property's type
			// filters which components are listed.
			if ((selector == null) || (context == null) || (provider == null) || !(context.Instance is System.Data.Common.DbDataAdapter)) 
			{
				return;
			}

			PropertyInfo propInfo = context.Instance.GetType().GetProperty("SelectCommand");
			if (propInfo == null) 
			{
				return;
			}
			
			// Get the name of the type to filter with.
			Type type = propInfo.PropertyType;

			selector.Clear();
			IContainer cont = context.Container;
			if (cont != null) 
			{
				// Build the existing command list.
				//
				SelectorNode snode = 
					selector.AddNode(RM.GetString("STR_Existing"), this, null);
				foreach (IComponent comp in cont.Components) 
				{
					if (type.IsInstanceOfType(comp)) 
					{
						AttributeCollection attributes = TypeDescriptor.GetAttributes(comp);
						// Only sited components that carry DesignTimeVisible(true) appear under
						// Existing.
						if (attributes.Contains(DesignTimeVisibleAttribute.Yes) &&
							comp.Site != null)
						{
							selector.AddNode(comp.Site.Name, comp, snode);
						}
					}
				}

				// Add "New" item if the command implements IDbCommand,
				// and the CommandDeisgn property is true.
				//
				if ((!(currCmd is IDbCommand)) ||
						((bool)TypeDescriptor.
							GetProperties(currCmd).
							Find("CommandDesignTimeVisible", false).
							GetValue(currCmd))) 
				{
					selector.AddNode(RM.GetString("STR_New"), type, null);
				}

				// And finally, we add an "<Empty>" choice.
				selector.AddNode(RM.GetString("STR_None"), null, null);
			}
		}

		public override void SetValue(object value) 
		{
			if (value != this) 
			{
				currValue = value;
			}
		}
	}

	public sealed class DBParametersEditor: CollectionEditor
	{
		public DBParametersEditor(Type type) : base(type) {
			currCmd = null;
		}

		protected override String HelpTopic 
		{
			get 
			{
				return "data.collectioneditor.parameter";
			}
		}

		/// <summary>
		/// Only one parameter type can be created from the add button.
		/// </summary>
		protected override bool CanSelectMultipleInstances() 
		{
			return false;
		}

		/// <summary>
		/// Gives each new parameter a name from DataDesignerUtil.GetUniqueParameterName, with base
		/// "Parameter" and 1 as arguments, checked against the collection being edited. Returns
		/// null if the created object is not an IDataParameter.
		/// </summary>
		protected override object CreateInstance(Type type) 
		{
			IDataParameter parameter = base.CreateInstance(type) as IDataParameter;
			if (parameter != null) 
			{
				parameter.ParameterName = 
					DataDesignerUtil.GetUniqueParameterName(currCmd,
					"Parameter", 1);
			}
			return parameter;
		}

		/// <summary>
		/// Parameter collection under edit, set in EditValue before the base editor can call
		/// CreateInstance.
		/// </summary>
		private IDataParameterCollection currCmd;

		public override object EditValue(ITypeDescriptorContext context, 
			IServiceProvider provider,
			object value) 
		{
			currCmd = value as IDataParameterCollection;
			return base.EditValue(context, provider, value);
		}
	}

	public class DataTableCollectionEditor: BaseDataCollectionEditor
	{
		private DataSet dataSet;
		private OptionFlags editorOptions = OptionFlags.Default;	

		public DataTableCollectionEditor(Type type) : base(type) 
		{
	 	}

		protected internal override OptionFlags EditorOptions
		{
			get {return editorOptions;}
		}

		protected internal override String FormCaption 
		{
			get 
			{
				return RM.GetString("TCE_FormCaption");
			}
		}

		protected internal override String HelpKeyword 
		{
			get 
			{
				return "hc_DADONETCollectionEditorTable";
			}
		}

		protected internal override String ItemNameProperty 
		{
			get 
			{
				return "TableName";
			}
		}
		
		/// <summary>
		/// Views the base editor's Collection as a DataTableCollection; EditValue sets it and
		/// resets it to null.
		/// </summary>
		protected DataTableCollection Tables 
		{
			get 
			{
				return (DataTableCollection)Collection;
			}
			set 
			{
				Collection = value;
			}
		}		

		/// <summary>
		/// Defers to DataTableCollection.CanRemove, so a table the collection refuses to drop, such
		/// as one still used by a relation, can't be removed here.
		/// </summary>
		protected internal override bool CanRemoveInstance(Object item) 
		{
			DataTable dt = (DataTable)item;
			return Tables.CanRemove(dt);
		}

		protected internal override object CreateInstance(Type type) 
		{
			// Create the instance through IDesignerHost, so it will be removed
			// from the design surface when the DataSet is removed. It will also 
			// appear in the component tray.
			IDesignerHost host = (IDesignerHost)((IServiceProvider)Context).
				GetService(typeof(IDesignerHost));

			DataTable dt = (DataTable) 
				host.CreateComponent(typeof(DataTable));

			// Picks a name based on the TCE_Table resource text that is not already in Tables.
			dt.TableName = DataDesignerUtil.CreateUniqueTableName(RM.GetString("TCE_Table"), Tables);
			// Adds the table to the DataSet right away, which relies on dataSet having been set by
			// EditValue.
			dataSet.Tables.Add(dt);

			return dt;
		}

		/// <summary>
		/// Removes the table from the collection first, then destroys it through the designer host
		/// so it leaves the design surface. Without a host it is only disposed.
		/// </summary>
		protected internal override void DestroyInstance(Object item) 
		{
			DataTable dt = (DataTable)item;
			Tables.Remove(dt);
			IDesignerHost host = (IDesignerHost)((IServiceProvider)Context).
				GetService(typeof(IDesignerHost));

			if (host != null) 
			{
				host.DestroyComponent(dt);
			} 
			else 
			{
				dt.Dispose();
			}
		}

		/// <summary>
		/// Returns the value unchanged unless the edited object is a DataSet with a Tables
		/// collection. Both fields are cleared after the base editor returns, so the callbacks only
		/// work during this call.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			if (context.Instance != null && context.Instance is DataSet &&
				(context.Instance as DataSet).Tables != null)
			{
				this.dataSet = (DataSet)context.Instance;
			}
			else
			{
				return value;
			}

			if (value is DataTableCollection) 
			{
				Tables = (DataTableCollection)value;
			} 
			else 
			{
				Tables = null;
			}

			object newValue = base.EditValue(context, provider, value);
			Tables = null;
			dataSet = null;
			return newValue;
		}
	}

	/// <summary>
	/// Same behavior as DataTableCollectionEditor under a separate type name.
	/// </summary>
	public class TablesCollectionEditor : DataTableCollectionEditor
	{
		public TablesCollectionEditor(Type type)
			: base(type)
		{
		}
	}

	/// <summary>
	/// A plain CollectionEditor with no overrides of its own.
	/// </summary>
	public class DataViewSetttingsCollectionEditor: CollectionEditor
	{
		public DataViewSetttingsCollectionEditor(Type type) :
			base(type)
		{
		}
	}
}
