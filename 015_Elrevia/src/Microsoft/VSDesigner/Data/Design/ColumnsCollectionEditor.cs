/*
 * Collection editor for a DataTable's columns. EditValue edits only when the context instance is a
 * DataTable. It keeps that table and the column collection in fields for the duration of the base
 * edit and clears both afterwards, so the create, remove and destroy overrides depend on being
 * called during that edit. New columns are created as designer components with a unique name and
 * are added to the table at once. Removed columns are destroyed through the designer host, or
 * disposed when no host is available.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Elrevia.Studio.TypeMappings;

namespace Microsoft.VSDesigner.Data.Design
{
	public class ColumnsCollectionEditor : BaseDataCollectionEditor
	{
		private DataTable tableInstance;

		private OptionFlags flags = OptionFlags.Default;

		public ColumnsCollectionEditor(System.Type type)
			: base(type)
		{
		}

		protected DataColumnCollection Columns
		{
			get
			{
				return (DataColumnCollection)base.Collection;
			}
			set
			{
				base.Collection = value;
			}
		}

		protected internal override OptionFlags EditorOptions
		{
			get
			{
				return flags;
			}
		}

		protected internal override string FormCaption
		{
			get
			{
				return RM.GetString("CLCE_FormCaption");
			}
		}

		protected internal override string HelpKeyword
		{
			get
			{
				return "hc_DADONETCollectionEditorColumn";
			}
		}

		protected internal override string ItemNameProperty
		{
			get
			{
				return "ColumnName";
			}
		}
		
		protected internal override bool CanRemoveInstance(object item)
		{
			DataColumn column = (DataColumn)item;
			return this.Columns.CanRemove(column);
		}
		
		protected internal override object CreateInstance(System.Type type)
		{
			IDesignerHost host = (IDesignerHost)((System.IServiceProvider)this.Context).GetService(typeof(IDesignerHost));
			DataColumn dataColumn = (DataColumn)host.CreateComponent(typeof(DataColumn));
			// The unique name is built from the localized base name and checked against the
			// columns being edited.
			dataColumn.ColumnName = DataDesignerUtil.CreateUniqueColumnName(RM.GetString("CLCE_Column"), this.Columns);
			this.tableInstance.Columns.Add(dataColumn);
			return dataColumn;
		}
		
		protected internal override void DestroyInstance(object item)
		{
			DataColumn column = (DataColumn)item;
			this.Columns.Remove(column);
			IDesignerHost host = (IDesignerHost)((System.IServiceProvider)this.Context).GetService(typeof(IDesignerHost));
			if (host != null)
			{
				host.DestroyComponent(column);
			}
			else
			{
				((MarshalByValueComponent)column).Dispose();
			}
		}

		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			// Any other context returns the value untouched, without running the base editor.
			if ((context.Instance != null) && (context.Instance is DataTable) && ((DataTable)context.Instance).Columns != null)
			{
				this.tableInstance = (DataTable)context.Instance;
			}
			else
			{
				return value;
			}
			if (value is DataColumnCollection)
			{
				this.Columns = (DataColumnCollection)value;
			}
			else
			{
				// A value of any other type leaves Columns null for the base edit.
				this.Columns = null;
			}
			object editValue = base.EditValue(context, provider, value);
			this.Columns = null;
			this.tableInstance = null;
			return editValue;
		}
	}
}
