/*
 * Shows a database's administrative properties in a PropertyGrid and sends the edited ones back.
 * On load it calls a stored procedure and reads its first row. Through reflection, it copies every
 * column named by a FieldNameAttribute on a BlackfishDatabaseProps property into two instances:
 * one kept as the original and one bound to the grid. On OK it compares the two instances property
 * by property. It then passes only the changed values to a second stored procedure as one text
 * argument. The attribute subclasses decide how each column is read.
 */
namespace ZaldeTix.Explorer
{
	using System;
	using System.ComponentModel;
    using System.Drawing.Imaging;
	using System.Windows.Forms;
    using System.Data;
    using System.Data.Common;

	/// <summary>
	/// Summary description for DatabasePropertiesDialog.
	/// </summary>
    public class DatabasePropertiesDialog
    : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Panel panel1;
        private ConnWrapper _conn;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Snapshot of the values as loaded, compared with changedValues on OK to find what the
        /// user edited.
        /// </summary>
        private BlackfishDatabaseProps originalValues = new BlackfishDatabaseProps();
        private BlackfishDatabaseProps changedValues = new BlackfishDatabaseProps();

        public DatabasePropertiesDialog(ConnWrapper conn)
        {
            //
            // Required for Windows Form Designer support
            //
            _conn = conn;
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows initialized code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabasePropertiesDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseCompatibleTextRendering = true;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Tag = "";
            this.btnOK.UseCompatibleTextRendering = true;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.UseCompatibleTextRendering = true;
            // 
            // DatabasePropertiesDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.panel1);
            this.Name = "DatabasePropertiesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DatabasePropertiesDialog_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void DatabasePropertiesDialog_Load(object sender, EventArgs e)
        {
            DbCommand cmd = _conn.AdoNetConnection.CreateCommand();
            cmd.CommandText =
                "CALL DB_ADMIN.GET_DATABASE_PROPS()";
            using (DbDataReader dr = cmd.ExecuteReader())
            {
                dr.Read();
                foreach (System.Reflection.PropertyInfo prop in changedValues.GetType().GetProperties())
                {
                    object[] attrs = prop.GetCustomAttributes(false);
                    for (int i = 0; i < attrs.Length; i++)
                    {
                        if (attrs[i] is FieldNameAttribute)
                        {
                            // Columns are looked up by the attribute's FieldName, so each
                            // attributed property must match a column name the procedure returns.
                            int index = dr.GetOrdinal(((FieldNameAttribute)attrs[i]).FieldName);
                            if (index != -1)
                            {
                                object value = null;
                                // The attribute subclass picks the typed getter. Any
                                // FieldNameAttribute that is neither the string nor the bool kind
                                // is read as a 32-bit integer, IntegerFieldNameAttribute included.
                                if (attrs[i] is StringFieldNameAttribute)
                                {
                                    value = dr.GetString(index);
                                }
                                else if (attrs[i] is BoolFieldNameAttribute)
                                {
                                    value = dr.GetBoolean(index);
                                }
                                else
                                {
                                    value = dr.GetInt32(index);
                                }
                                // The same value goes into both instances, so right after loading
                                // nothing counts as changed.
                                prop.SetValue(changedValues, value, null);
                                prop.SetValue(originalValues, value, null);
                            }
                        }
                    }
                }
                // The grid is bound only after both instances are filled, so it shows the loaded
                // values.
                propertyGrid1.SelectedObject = changedValues;
                dr.Close();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder updateStr = new System.Text.StringBuilder();
            foreach (System.Reflection.PropertyInfo prop in changedValues.GetType().GetProperties())
            {
                object[] attrs = prop.GetCustomAttributes(false);
                for (int i = 0; i < attrs.Length; i++)
                {
                    if (attrs[i] is FieldNameAttribute)
                    {
                        object origValue = prop.GetValue(originalValues, null);
                        object newValue = prop.GetValue(changedValues, null);
                        // Properties that are null on either side are skipped, so a field the
                        // procedure did not return is never sent.
                        if (origValue != null && newValue != null && !(origValue.Equals(newValue)))
                        {
                            if (updateStr.Length > 0)
                            {
                                updateStr.Append(",");
                            }
                            // Pairs are joined as FIELD=value with commas, in property order; for
                            // example, changing A from 10 to 20 and B from False to True gives
                            // "A=20,B=True".
                            updateStr.Append(((FieldNameAttribute)attrs[i]).FieldName);
                            updateStr.Append("=");
                            updateStr.Append(newValue.ToString());
                        }
                    }
                }
            }

            DbCommand cmd = _conn.AdoNetConnection.CreateCommand();
            cmd.CommandText =
                "CALL DB_ADMIN.ALTER_DATABASE('" + updateStr.ToString().Replace("'", "''") + "')";
            // btnOK has DialogResult OK, so the dialog closes once the click is handled; a failed
            // update only shows the error message.
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                DEUtils.ShowErrorMessage(ex.Message);
            }
        }
    }
	/// <summary>
	/// Field name attributes are used to define the field names. This avoids a lot of un-maintainable tightly coupled code
	/// </summary>
	class FieldNameAttribute : Attribute
	{
		/// <summary>
		/// Column name in the procedure's result set that a property maps to; the same name is used
		/// as the key in the update string.
		/// </summary>
		string fieldName;

		public FieldNameAttribute(string FieldName)
		{
			fieldName = FieldName;
		}
		public string FieldName
		{
			get
			{
				return fieldName;
			}
		}
	}

	/// <summary>
	/// Marker subclass; the loader reads these columns with GetInt32 through its default branch.
	/// </summary>
	class IntegerFieldNameAttribute : FieldNameAttribute
	{
		public IntegerFieldNameAttribute(string FieldName) : base (FieldName)
		{
		}
	}

	/// <summary>
	/// Marker subclass that tells the loader to read the column with GetString.
	/// </summary>
	class StringFieldNameAttribute : FieldNameAttribute
	{
		public StringFieldNameAttribute(string FieldName) : base (FieldName)
		{
		}
	}

	/// <summary>
	/// Marker subclass that tells the loader to read the column with GetBoolean; ToString then
	/// sends the value back as True or False.
	/// </summary>
	class BoolFieldNameAttribute : FieldNameAttribute
	{
		public BoolFieldNameAttribute(string FieldName) : base (FieldName)
		{
		}
	}
}
