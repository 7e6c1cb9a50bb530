/*
 * Collection editor for a DataTable's constraints that creates and edits unique and foreign key
 * constraints through dedicated dialogs. EditValue stores the table, service provider and editor
 * service in fields for one base edit and clears them afterwards. CreateInstance, DestroyInstance
 * and OnEditButtonClicked read those fields, so they depend on running inside that edit. Removal
 * goes through the ConstraintCollection, except that a primary key is dropped by clearing the
 * table's PrimaryKey.
 */
using System.Data;
using System.Windows.Forms.Design;
using Elrevia.Studio.TypeMappings;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Microsoft.VSDesigner.Data.Design
{
  public class ConstraintsCollectionEditor : BaseDataCollectionEditor
	{
    private System.Data.DataTable m_table;
    private IServiceProvider m_serviceProvider;
    private IWindowsFormsEditorService m_windowsFormsEditorSvc;
    /// <summary>
    /// Fixed option set returned by EditorOptions.
    /// </summary>
    private OptionFlags m_options = OptionFlags.EditFormEnabled;

		public ConstraintsCollectionEditor( Type type ) : base(type)
		{
		}

		protected System.Data.ConstraintCollection Constraints
		{
			get { return (System.Data.ConstraintCollection)Collection;}
			set { this.Collection = value;}
		}

		#region >--------- BaseCollectionEditor extensions
		
		protected internal override OptionFlags EditorOptions
		{
			get { return m_options; }
		}
		
		protected internal override string FormCaption
		{
			get { return RM.GetString( "CNCE_FormCaption" );}
		}

		protected internal override string HelpKeyword
		{
			get { return "hc_DADONETCollectionEditorConstraint"; }
		}

		protected internal override string ItemNameProperty
		{
			get { return "ConstraintName";}
		}

		/// <summary>
		/// Labels follow the same order as the types from CreateNewItemTypes: index 0 is the unique
		/// constraint and index 1 the foreign key constraint in both lists.
		/// </summary>
		protected internal override string[] NewItemNames
		{
			get 
			{
				string[]	itemNames = new string[2];
				itemNames[0] = RM.GetString( "CNCE_UniqueConstraint" );
				itemNames[1] = RM.GetString( "CNCE_ForeignKeyConstraint" );
				return itemNames;
			}
		}

		protected internal override bool CanRemoveInstance( object item )
		{
      // Unique constraints are always reported as removable, because DestroyInstance handles
      // primary keys separately. Other constraints defer to ConstraintCollection.CanRemove.
      if( item is System.Data.UniqueConstraint )
        return true;

			//FCLIssue: Constraint don't have CanRemove prop, we reasons around with this
			Constraint constraint = (Constraint)item;
			return Constraints.CanRemove( constraint );
		}
		
		protected internal override object CreateInstance( Type type )
		{
			Constraint constraint = null;

      // The dialog's Constraint is returned only when the collection and table are set and
      // AddConstraint returns true. Otherwise, and for any other type, the result is null. Each
      // dialog is disposed even if it throws.
      if( type.Equals( typeof( System.Data.ForeignKeyConstraint ) ) )
      {
        ForeignKeyConstraintDialog dlg = new ForeignKeyConstraintDialog( m_serviceProvider, m_windowsFormsEditorSvc );
        try
        {
          if( Constraints != null && (m_table != null) && dlg.AddConstraint( m_table ) )
            constraint = dlg.Constraint;
        }
        finally
        {
          dlg.Dispose();
        }
      }
      else if( type.Equals( typeof( System.Data.UniqueConstraint ) ) )
      {
        UniqueConstraintDialog dlg = new UniqueConstraintDialog( m_serviceProvider, m_windowsFormsEditorSvc );
        try
        {
          if( Constraints != null && (m_table != null) && dlg.AddConstraint( m_table ) )
            constraint = dlg.Constraint;
        }
        finally
        {
          dlg.Dispose();
        }
      }

			return constraint;
		}

		protected internal override System.Type[] CreateNewItemTypes()
		{
			Type[] constraintTypes = new Type[] {
				typeof(System.Data.UniqueConstraint),
				typeof(System.Data.ForeignKeyConstraint)
			};
			return constraintTypes;
		}

		protected internal override void DestroyInstance( object item )
		{
      Constraint constraint = (Constraint)item;
      // Items that are not in the collection are ignored.
      if( DesignerUtil.CollectionContains( Constraints, constraint ) )
      {
        if( item is UniqueConstraint )
        {
          UniqueConstraint pkConstraint = (UniqueConstraint)item;
          // A primary key is removed by assigning an empty key array to the table rather than by
          // removing its constraint directly.
          if( pkConstraint.IsPrimaryKey )
            m_table.PrimaryKey = new DataColumn[]{};
          else
            Constraints.Remove( constraint );
        }
        else
          Constraints.Remove( constraint );
      }
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			//pull in whats needed for use in additional dialogs, not available from the current editor structure,
			m_serviceProvider = provider;
			
			// Only a DataTable context is edited; for any other context the value comes back
			// unchanged and the table and editor service are not set.
			if (context.Instance!=null && context.Instance is System.Data.DataTable && 
				(context.Instance as System.Data.DataTable).Constraints != null)
				m_table = (System.Data.DataTable)context.Instance;
			else
				return value;

			// A value that is not a ConstraintCollection leaves Constraints null, which makes
			// CreateInstance return null.
			if (value is System.Data.ConstraintCollection)	
				Constraints = (System.Data.ConstraintCollection)value;
			else
				Constraints = null;
			
			if (provider != null) 
				m_windowsFormsEditorSvc = provider.GetService(typeof (IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			
			object ret = base.EditValue(context, provider, value);
			// Cleared after the base edit so no table, provider or service is held between edits.
			Constraints = null;
			m_table = null;
			m_serviceProvider = null;
			m_windowsFormsEditorSvc = null;
			return ret;
		}
    
		protected internal override void OnEditButtonClicked( object selectedObject )
		{
			// Only exact type matches open a dialog, so subclasses of either constraint type open
			// none. Each dialog is disposed even if editing throws.
			if (selectedObject.GetType().Equals(typeof(System.Data.ForeignKeyConstraint))) 
			{
        ForeignKeyConstraintDialog dlg = new ForeignKeyConstraintDialog(m_serviceProvider, m_windowsFormsEditorSvc);
        try
        {
          dlg.EditConstraint((System.Data.ForeignKeyConstraint)selectedObject);
        }
        finally
        {
          dlg.Dispose();
        }
				return;
			}
			if (selectedObject.GetType().Equals(typeof(System.Data.UniqueConstraint))) 
			{
        UniqueConstraintDialog dlg = new UniqueConstraintDialog(m_serviceProvider, m_windowsFormsEditorSvc);
        try
        {
          dlg.EditConstraint((System.Data.UniqueConstraint)selectedObject);
        }
        finally
        {
          dlg.Dispose();
        }
				return;
			}        
		}
		#endregion
	}
}
