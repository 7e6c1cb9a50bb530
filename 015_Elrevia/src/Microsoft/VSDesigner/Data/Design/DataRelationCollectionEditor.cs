/*
 * Collection editor for a DataSet's relations that creates and edits each relation through a
 * dialog. EditValue stores the DataSet, relation collection, service provider and editor service
 * in fields, runs the base editor, then clears them. CreateInstance and OnEditButtonClicked depend
 * on those fields. Editing is refused with a warning when the DataSet has no tables.
 */
namespace Microsoft.VSDesigner.Data.Design
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Data;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using Elrevia.Studio.TypeMappings;

	public class DataRelationCollectionEditor: BaseDataCollectionEditor 
	{
		private DataSet dataSet;
		private IServiceProvider localProvider;
		private IWindowsFormsEditorService localEdSvc;

		public DataRelationCollectionEditor(Type type): base(type) 
		{
		}

		protected internal override String ItemNameProperty 
		{
			get 
			{
				return "TableName";
			}
		}
		
		protected DataRelationCollection Relations 
		{
			get 
			{
				return (DataRelationCollection)Collection;
			}
			set 
			{
				Collection = value;
			}
		}

		/// <summary>
		/// Returns null, so nothing is added, when the collection or DataSet is unset or
		/// AddRelation returns false. The dialog is disposed either way.
		/// </summary>
		protected internal override object CreateInstance(Type type) 
		{
			DataRelation relation = null;
			DataRelationDialog dlg = new DataRelationDialog(localProvider, localEdSvc);

			try 
			{
				if (null != Relations && null != dataSet && dlg.AddRelation(dataSet)) 
				{
					relation = dlg.DataRelation;
				}
			}
			finally 
			{
				dlg.Dispose();
			}
			return relation;
		}

		protected internal override void DestroyInstance(Object item) 
		{
			Relations.Remove((DataRelation)item);
		}

		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider, object value) 
		{
			localProvider = provider;
			if (context.Instance != null && context.Instance is DataSet &&
				(context.Instance as DataSet).Tables != null) 
			{
				this.dataSet = (DataSet)context.Instance;
			}
			else
			{
				return value;
			}

			DataSet ds = (DataSet)context.Instance;
			// With no tables a relation has nothing to link, so the user is warned and the value
			// returned as is.
			if (ds.Tables.Count == 0)
			{
				DesignerUtil.ShowWarning(provider,
					RM.GetString("DRCE_NeedTables"));
				return value;
			}

			if (value is DataRelationCollection) 
			{
				Relations = (DataRelationCollection)value;
			} 
			else 
			{
				Relations = null;
			}

			if (provider != null) 
			{
				localEdSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			}

			object newValue = base.EditValue(context, provider, value);
			Relations = null;
			dataSet = null;
			localProvider = null;
			localEdSvc = null;
			return newValue;
		}

		protected internal override String FormCaption 
		{
			get 
			{
				return RM.GetString("DRCE_FormCaption");
			}
		}

		protected internal override String HelpKeyword 
		{
			get 
			{
				return "hc_DADONETCollectionEditorRelation";
			}
		}

		/// <summary>
		/// Raises OnComponentChanging before showing the dialog, and OnComponentChanged only when
		/// EditRelation reports a change. A CheckoutException means the host refused the change and
		/// is ignored silently; any other error is shown to the user.
		/// </summary>
		protected internal override void OnEditButtonClicked(Object selectedObject) 
		{
			DataRelationDialog dlg = new DataRelationDialog(localProvider, localEdSvc);
			try 
			{
				try 
				{
					Context.OnComponentChanging();

					if (dlg.EditRelation((DataRelation)selectedObject))
						Context.OnComponentChanged();
				}
				catch (CheckoutException) 
				{
				}
				catch (Exception ex) 
				{
					DesignerUtil.ShowError(Provider, ex.Message);
				}
			}
			finally 
			{
				dlg.Dispose();
			}
		}
	}
}
