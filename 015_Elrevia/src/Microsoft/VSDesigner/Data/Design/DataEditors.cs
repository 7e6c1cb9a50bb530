namespace Microsoft.VSDesigner.Data.Design
{
	using System;
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Data;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Resources;
	using Elrevia.Studio.TypeMappings;
	using System.Runtime.Remoting.Messaging;

	/// DataTableEditor provides a ListBox of all data objects in the Control - editor UITypeEditor.
	/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
	public class DataTableEditor : ObjectSelectorEditor
	{
		public DataTableEditor() : base(true) { }

		/// Add all valid data objects to the <see cref='System.ComponentModel.Design.ObjectSelectorEditor'/>.
		/// <seealso cref='System.ComponentModel.Design.ObjectSelectorEditor'/>
		/// <seealso cref='FullTrust'/>
		protected override void FillTreeWithData(Selector selector, ITypeDescriptorContext context, IServiceProvider provider)
		{
			// Without a container there is nothing to list, and the selector is left untouched.
			if (selector == null || context == null || context.Container == null) 
			{
				return;
			}

			selector.Clear();

			foreach (IComponent comp in context.Container.Components) 
			{ // Get the object from the Container.
				DataSet ds = comp as DataSet;
				if(ds != null) 
				{ // We've got a data object. Add all its columns to the field list.
					// Note - have to add column to Dataset node first, null is parent here

					SelectorNode dsNode = selector.AddNode( ((System.ComponentModel.MarshalByValueComponent)ds).Site.Name , ds, null);

					foreach(DataTable comp1 in ds.Tables)
					{
						// Don't add <none> columns
						// We are just creating regular nodes.
						selector.AddNode(comp1.TableName, comp1, dsNode);
					}
				}
			}
			// The "none" entry is added last, with a null value, so the user can clear the
			// property.
			selector.AddNode(RM.GetString("STR_None"), null, null);
		}

		/// Stores a new value for this UI Type Editor. In the DataTableEditor, this is the name of 
		/// the DataTable object selected.
		/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
		/// <seealso cref='FullTrust'/>
		public override void SetValue(object value) 
		{
			// Reference equality: picking the current object again changes nothing.
			if(value == currValue) 
			{ // Doing nothing has no impact.
				return;
			}

			// Values other than null or a DataTable are ignored silently.
			if(value == null || value is DataTable) 
			{ // We just change it, so long as it is the right kind of object.
				base.SetValue(value);
			}
		}
	}

	/// DataTableEditor provides a ListBox of all valid data objects in the Control - editor
	/// shows composite columns of DataTable objects - UITypeEditor.
	/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
	public class DataColumnEditor : ObjectSelectorEditor 
	{
		public DataColumnEditor() 
			: 
			base(true) 
			{ 		
			}
		private void AddTableAndColumnsNode(Selector selector, DataTable table, SelectorNode parent) 
		{
			SelectorNode tableNode;
			// Note - need to save tableNode (the root reference), and name it the same
			// as the DataTable.
			tableNode = selector.AddNode(table.TableName, table, parent);

			foreach(DataColumn col in table.Columns) 
			{
				// We want to add the novice columns of all the data tables in the Dataset.

				// Note - Pass in the root as a reference to this object, so that the combos are grouped
				// by table. Can supply null.
				selector.AddNode(col.ColumnName, col, tableNode);
			}
		}
		/// Add all valid data objects to the <see cref='System.ComponentModel.Design.ObjectSelectorEditor'/>.
		/// <seealso cref='System.ComponentModel.Design.ObjectSelectorEditor'/>
		/// <seealso cref='FullTrust'/>
		protected override void FillTreeWithData(Selector selector, ITypeDescriptorContext context, IServiceProvider provider)
		{
			if (selector == null || context == null || context.Container == null) 
			{
				return;
			}

			selector.Clear();

			foreach (IComponent comp in context.Container.Components) 
			{ // Get the component from the container's list of components
				DataSet ds = comp as DataSet;
				if(ds != null) 
				{ // We've got a dataset,

					// Hold on to the root node in the tree for this DataSet
					SelectorNode rootNode = selector.AddNode( ((System.ComponentModel.MarshalByValueComponent)ds).Site.Name , ds, null);

					// Then add whole table hierarchies each DataTable in this dataset
					// (along with all their columns) to the tree
					foreach(DataTable table in ds.Tables)
					{
						// Don't add <none> columns
						// We are just creating regular nodes, we don't need to 
						// add them to any newly created composite field lists.
						AddTableAndColumnsNode(selector, table, rootNode);
					}
				}
				else 
				{
					// Standalone tables with no owning dataset in the container are listed at the
					// root level.
					DataTable table = comp as DataTable;
					if(table != null) 
					{
						// We are called by the DataGridView Editor, so we need
						// to add DataTables to the list, if this has been instantiated
						// standalone and does not have a parent Dataset.
						AddTableAndColumnsNode(selector, table, null);
					}
				}
			}
			selector.AddNode(RM.GetString("STR_None"), null, null);
		}

		/// Stores a new value for this UI Type Editor. In the DataTableEditor, this is the name of 
		/// the DataTable object selected.
		/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
		/// <seealso cref='FullTrust'/>
		public override void SetValue(object value) 
		{
			if(value == currValue) 
			{ // Doing nothing has no impact.
				return;
			}

			// Only null or a DataColumn is accepted; other selections are dropped.
			if(value == null || value is DataColumn) 
			{ // We just change it, so long as it is the right kind of object.
				base.SetValue(value);
			}
		}
	}

	/// DataRelationEditor provides dialog for a DataRelation object editing - UITypeEditor.
	/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
	public class DataRelationEditor : UITypeEditor
	{
		public DataRelationEditor() {}

		/// Specifies the desired editor for Classic NET data relations.
		/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			DataRelation relation = value as DataRelation;
			// A null provider or a value that is not a DataRelation returns the value unchanged.
			if((provider != null) && (relation != null))
			{			
				IWindowsFormsEditorService service =
					(IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
					
				DataRelationDialog ccd = new DataRelationDialog(provider, service);
				// The edited relation replaces the value only when the dialog reports success.
				if((ccd != null) && ccd.EditRelation(relation))
				{
					value = ccd.DataRelation;
				}
			}
			return value;
		}

		/// Specifies the type of UITypeEditor that is Classic NET DataRelationUI.
		/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	/// ForeignKeyConstraintEditor provides dialog for Key Columns editing - UITypeEditor.
	/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
	public class ForeignKeyConstraintEditor : UITypeEditor
	{
		public ForeignKeyConstraintEditor() {}

		/// Specifies the desired editor for Classic NET data relations.
		/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			ForeignKeyConstraint relation = value as ForeignKeyConstraint;
			if((provider != null) && (relation != null))
			{			
				IWindowsFormsEditorService service =
					(IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
					
				ForeignKeyConstraintDialog ccd = new ForeignKeyConstraintDialog(provider, service);
				// Returns the edited constraint only on success, otherwise the original value.
				if((ccd != null) && ccd.EditConstraint(relation))
				{
					value = ccd.Constraint;
				}
			}
			return value;
		}

		/// Specifies the type of UITypeEditor that is Classic NET DataRelationUI.
		/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	/// DataSourceEditor is an empty D#-like replacement for an editor invented by .NET
	/// it does not provide anything useful, thus it is just a stub
	/// <seealso cref='System.Drawing.Design.UITypeEditor'/>
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
	public class DataSourceEditor : UITypeEditor
	{
		/// <summary>
		/// Adds no behaviour, so the base UITypeEditor defaults apply.
		/// </summary>
		public DataSourceEditor() {}
	}
}
