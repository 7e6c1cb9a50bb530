using System;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.CompilerServices;
using System.Globalization;
using ZaldeTix.Common;
using ZaldeTix.Design;

namespace ZaldeTix.Provider {
    /// <summary>
    /// Holds a dataset. Provides data into a dataset. Saves data from
    /// a dataset.
    /// </summary>
    [Designer(typeof(DataHubDesigner)),
    ToolboxItem(true),
    DesignerCategory("Component"),
    System.Drawing.ToolboxBitmap(typeof(DataHub), "ZaldeTix.Provider.DataHub.bmp")
    ]
    public class DataHub : Component, ISupportInitialize {

        private IDataProvider    m_DataPort=null;
        private DataSet         m_DataSet=null;
        private DataSet         m_DataSetClone;

        private bool            m_Active=false;
        private bool            m_Merge=false;
        private string          m_ProviderName;
        private bool            m_RetryReconcile=false;
        private BdpUpdateMode   m_UpdateMode;

        /// <summary>
        /// Event triggered when OnUpdateError occured
        /// </summary>
        [LocalizableCategory("Error Reconcile"),
         LocalizableDescription("DataHub.OnUpdateError")]
        public event BdpUpdateErrorEventHandler OnUpdateError=null;

        private bool            m_Initializing=false;
        private IDesignerHost   m_DesignerHost;

        private DataSet         m_oldDataSetValue=null;

        /// <summary>
        /// Delegate for DataHub event
        /// </summary>
        public delegate void DataHubEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Creates an instance of DataHub
        /// </summary>
        public DataHub() {
            m_oldDataSetValue=null;
        }

        /// <summary>
        /// Triggered before Fill is invoked.
        /// </summary>
        [LocalizableCategory("DataHub.Fill")]
        public event DataHubEventHandler BeforeFill=null;

        /// <summary>
        /// Triggered after Fill is completed.
        /// </summary>
        [LocalizableCategory("DataHub.Fill")]
        public event DataHubEventHandler AfterFill=null;

        /// <summary>
        /// Triggered before ApplyChanges are invoked.
        /// </summary>
        [LocalizableCategory("DataHub.ApplyChanges")]
        public event DataHubEventHandler BeforeApplyChanges=null;

        /// <summary>
        /// Triggered after ApplyChanges are completed.
        /// </summary>
        [LocalizableCategory("DataHub.ApplyChanges")]
        public event DataHubEventHandler AfterApplyChanges=null;

        /// <summary>
        /// Triggered before Refresh is invoked.
        /// </summary>
        [LocalizableCategory("DataHub.Refresh")]
        public event DataHubEventHandler BeforeRefresh=null;

        /// <summary>
        /// Triggered after Refresh is completed.
        /// </summary>
        [LocalizableCategory("DataHub.Refresh")]
        public event DataHubEventHandler AfterRefresh=null;

        /// <summary>
        /// Invokes the delegate(s) once for each of the BeforeFill events
        /// </summary>
        /// <param name="e">Standard EventArgs parameter</param>
        protected virtual void OnBeforeFill(EventArgs e) {
            if (BeforeFill!=null)
                BeforeFill(this, e);
        }

        /// <summary>
        /// Invokes the delegate(s) once for each of the AfterFill events
        /// </summary>
        /// <param name="e">Standard EventArgs parameter</param>
        protected virtual void OnAfterFill(EventArgs e) {
            if (AfterFill!=null)
                AfterFill(this, e);
        }

        /// <summary>
        /// Invokes the delegate(s) once for each of the BeforeApplyChanges
        /// </summary>
        /// <param name="e">Standard EventArgs parameter</param>
        protected virtual void OnBeforeApplyChanges(EventArgs e) {
            if (BeforeApplyChanges!=null)
                BeforeApplyChanges(this, e);
        }

        /// <summary>
        /// Invokes the delegate(s) once for each of the AfterApplyChanges
        /// </summary>
        /// <param name="e">Standard EventArgs parameter</param>
        protected virtual void OnAfterApplyChanges(EventArgs e) {
            if (AfterApplyChanges!=null)
                AfterApplyChanges(this, e);
        }

        /// <summary>
        /// Invokes the delegate(s) once for each of the BeforeRefresh events
        /// </summary>
        /// <param name="e">Standard EventArgs parameter</param>
        protected virtual void OnBeforeRefresh(EventArgs e) {
            if (BeforeRefresh!=null)
                BeforeRefresh(this, e);
        }

        /// <summary>
        /// Invokes the delegate(s) once for each of the AfterRefresh events
        /// </summary>
        /// <param name="e">Standard EventArgs parameter</param>
        protected virtual void OnAfterRefresh(EventArgs e) {
            if (AfterRefresh!=null)
                AfterRefresh(this, e);
        }

        /// <summary>
        /// If the DataSet is being filled (refreshed).
        /// By default this property is false, set it to true to start fill.
        /// </summary>
        [LocalizableCategory("Data"),
         LocalizableDescription("DataHub.Active"),
         RefreshProperties(RefreshProperties.All)]
        public bool Active {
            get { return m_Active; }
            set {
                try {
                    m_Active=value;
                    if (m_Active) {
                        if (m_DataSet != null && m_DataSet.Tables.Count>0) {
                          m_DataSetClone=m_DataSet.Clone();
                          DeleteConstraint(m_DataSet);
                        }
                        ClearDataSet();
                        RefreshDataSet();
                    }
                    else {
                      if (m_DataSet != null) {
                        // A schema copy is kept before relations and constraints are dropped, so
                        // ResetRelation can rebuild the relations on a later fill.
                        m_DataSetClone=m_DataSet.Clone();
                        DeleteConstraint(m_DataSet);
                      }
                      ClearDataSet();
                    }
                } catch (Exception e) {
                    // Any failure rolls the flag back to its previous value before rethrowing, so
                    // Active reflects what actually happened.
                    m_Active=!m_Active;
                    throw e;
                }
             }
        }

        /// <summary>
        /// Specifies the IDataProvider that provides the data.
        /// </summary>
        [LocalizableCategory("Data"),
         LocalizableDescription("DataHub.DataPort"),
         RefreshProperties(RefreshProperties.All)]
        public IDataProvider DataPort {
            get { return m_DataPort; }
            set { m_DataPort=value; }
        }

        /// <summary>
        /// Specifies the DataSet that holds the data.
        /// </summary>
        [LocalizableCategory("Data"),
         LocalizableDescription("DataHub.DataSet")]
        public DataSet DataSet {
            get { return m_DataSet; }
            set {
                // Assigning null clears the tables of the current DataSet first, while it is still
                // referenced, and deactivates the hub.
                if (value==null) {
                    ClearDataSet();
                    m_Active=false;
                }
                m_DataSet=value;
            }
        }

        /// <summary>
        /// Specifies the collection of DataProviders registered at the DataHub.
        /// These are the providers that the DataPort member search for to refresh
        /// the recordset used as parameter (if there is any), and to refresh the
        /// DataSet. 
        /// Usually it contains only one provider
        /// </summary>
        [Browsable(false)]
        public DataProviderCollection Providers {
            get {
                if (m_DataPort!=null) {
                    return m_DataPort.Providers;
                }
                else {
                    return null;
                }
            }
            set {
                if (m_DataPort!=null) {
                    m_DataPort.Providers=value;
                }
            }
        }

        /// <summary>
        /// Returns the value of HasChanges method of the DataSet.
        /// </summary>
        /// <returns>True, if the DataSet has changes</returns>
        public bool HasChanges() {
            if (m_DataSet==null) {
                return false;
            }
            return m_DataSet.HasChanges();
        }

        /// <summary>
        /// Cleans content and updates data
        /// </summary>
        public void Refresh() {
            if (m_DataSet!=null) {
                OnBeforeRefresh(EventArgs.Empty);

                // Constraints are suspended while tables are emptied and refilled. Re-enabling
                // them validates the new rows, so invalid data throws here and AfterRefresh is not
                // raised.
                m_DataSet.EnforceConstraints=false;

                // Clear tables
                foreach (DataTable dataTable in m_DataSet.Tables) {
                  dataTable.Rows.Clear(); 
                }

                if (m_DataPort != null) {
                    RefreshData();
                }
                
                m_DataSet.EnforceConstraints=true; 

                OnAfterRefresh(EventArgs.Empty);
            }
        }

        // Refreshes data only
        internal void RefreshData() {
          int tableIndex=0;
          DataSet newDataSet=null;

          // Get data from provider
          newDataSet=m_DataPort.GetData();
          // If there is new data to merge
          if (newDataSet!=null) {
            // Go thru all the tables of DataSet
            foreach (DataTable dataTable in newDataSet.Tables) {
              // Go thru all rows
              foreach (DataRow dataRow in dataTable.Rows) {
                // Provider tables are matched to local tables by position, not name, and columns
                // by index. The local table must have no more columns than the source row.
                DataRow newRow=m_DataSet.Tables[tableIndex].NewRow();
                // Go thru all columns
                for (int colIndex=0;colIndex<m_DataSet.Tables[tableIndex].Columns.Count;colIndex++) {
                  newRow[colIndex]=dataRow[colIndex];
                }
                m_DataSet.Tables[tableIndex].Rows.Add(newRow);
              }
              // Next table
              tableIndex++;
            }
            m_DataSet.AcceptChanges();
          }
        }

        /// <summary>
        /// Applies changes to the providers
        /// </summary>
        /// <returns>Number of changes </returns>
        public int ApplyChanges() {
          bool isFirstCall=true;
          int retVal=0;

          if (m_DataSet!=null) {
            // The first call on the stack records the DataSet in use before any error handling.
            // Nested calls find it already set, so only the outermost call clears it again at the
            // end.
            if (m_oldDataSetValue==null) {
              m_oldDataSetValue=m_DataSet;
            }
            else {
              isFirstCall=false;
            }

            // Save only if the data has changes
            if (m_DataSet.HasChanges()) {
              if (m_DataPort!=null) {
                SaveData();
              }
            }
            else {
              m_RetryReconcile=false;
            }
          }

          // If we need to start reconciling again or the dataset has changed
          if (m_RetryReconcile || m_DataSet != m_oldDataSetValue) {
            // Reconcile again
            if (!m_RetryReconcile && m_DataSet != m_oldDataSetValue) {
              // After a swapped DataSet has been saved with no retry pending, the original DataSet
              // is put back and the provider's update mode restored, then one more pass saves
              // whatever is still pending in it.
              m_DataSet=m_oldDataSetValue;
              // Change UpdateMode of provider to what it was before handling
              // errors
              if (m_ProviderName!=null) {
                Providers[m_ProviderName].UpdateMode=m_UpdateMode;
              }
            }
            try {
              ApplyChanges(); // recursive
            }
            finally {
              // Change UpdateMode of provider to what it was before handling
              // errors
              if (m_ProviderName!=null) {
                // The update mode is restored even if the recursive save throws, so a failed retry
                // does not leave the provider in Merge mode.
                Providers[m_ProviderName].UpdateMode=m_UpdateMode;
              }
            }
          }
          
          // Only the outermost call resets the saved reference. Clearing it in a nested call would
          // make the outer comparison with m_DataSet meaningless.
          if (isFirstCall) {
            m_oldDataSetValue=null;
          }

          return retVal;
        }

        // Get rid of old data
        internal void ClearDataSet() {
            if (m_DataSet!=null) {
                DestroyDataSet();
            }
        }

        // Returns the original value of the column formatted for a row filter
        private string GetFilterValue(DataRow row, int colIndex, DataColumn column) {
            if (row[colIndex]==null || Convert.IsDBNull(row[colIndex,DataRowVersion.Original])) {
                return "null";
            }
            if (column.DataType==typeof(string)) {
                // Single quotes are doubled so the value can sit inside a quoted DataView filter
                // literal, e.g. O'Hara becomes 'O''Hara'.
                return "'"+Convert.ToString(row[colIndex,DataRowVersion.Original]).Replace("'","''")+"'";
            }
            if (column.DataType==typeof(short) || column.DataType==typeof(int) ||
                column.DataType==typeof(long) || column.DataType==typeof(double) ||
                column.DataType==typeof(decimal) || column.DataType==typeof(DateTime) ||
                column.DataType==typeof(float)) {
                object original=row[colIndex,DataRowVersion.Original];
                if (original is DateTime) {
                    return "#"+((DateTime)original).ToString("yyyy-MM-dd HH:mm:ss.fffffff",CultureInfo.InvariantCulture)+"#";
                }
                return Convert.ToString(original,CultureInfo.InvariantCulture);
            }
            // Null means the column type cannot be expressed in a filter, and the caller skips the
            // column.
            return null;
        }

        // Appends the condition for the given column to the row filter
        private string AddFilterCondition(DataRow row, int colIndex, DataColumn column, string filter) {
            string value=GetFilterValue(row, colIndex, column);
            if (value==null) {
                return "";
            }
            if (filter!=null && filter!="") {
                return filter+" and "+column.ColumnName+"="+value;
            }
            return column.ColumnName+"="+value;
        }

        // Copies the values of the source row into the target row
        private void CopyRowValues(DataTable table, DataRow targetRow, DataRow sourceRow) {
            try {
                foreach (DataColumn column in table.Columns) {
                    // This is a reference comparison on boxed values, so equal values of value
                    // types still count as different and are copied. Any failure to copy, such as
                    // a read-only column, is swallowed, leaving the row partly updated.
                    if (targetRow[column.ColumnName]!=sourceRow[column.ColumnName]) {
                        targetRow[column.ColumnName]=sourceRow[column.ColumnName];
                    }
                }
            }
            catch {
            }
        }

        // Finds the modified row of the DataSet that matches the given row
        private DataRow FindRowForRefresh(DataSet dataSet, DataRow row) {
            DataTable table=dataSet.Tables[row.Table.TableName];
            string filter="";
            DataView view=new DataView(table);
            // Only modified rows are searched, compared by their original values, because the
            // error row is matched against the state the provider tried to update.
            view.RowStateFilter=DataViewRowState.ModifiedOriginal;
            // Conditions are added one column at a time until the view narrows to one row. The
            // filter is assigned before the next condition is appended, so the view is always one
            // condition behind the built string. Columns whose type GetFilterValue does not handle
            // make AddFilterCondition return an empty string, which drops the conditions built so
            // far.
            for (int colIndex=0;colIndex<table.Columns.Count && view.Count>1;colIndex++) {
                view.RowFilter=filter;
                filter=AddFilterCondition(row, colIndex, table.Columns[colIndex], filter);
            }
            // No match or more than one match gives null. SaveData then throws BaseRowNotFound.
            if (view.Count==1) {
                CopyRowValues(table, view[0].Row, row);
                return view[0].Row;
            }
            return null;
        }

        // Finds the row at the given position in the child table of a relation
        private DataRow FindRowByRelation(DataSet dataSet, string tableName, int rowIndex) {
            // This is used when the reported row index lies beyond the rows of the changes table.
            // It returns the row at that index in the first relation whose child table has the
            // name and enough rows.
            foreach (DataRelation relation in dataSet.Relations) {
                if (relation.ChildTable!=null &&
                    string.Compare(relation.ChildTable.TableName, tableName)==0 &&
                    relation.ChildTable.Rows.Count>rowIndex) {
                    return relation.ChildTable.Rows[rowIndex];
                }
            }
            return null;
        }

        // Saves data to the provider        
        internal int SaveData() {
          int retVal=0;

          // Reset first so a save with no changes, or a successful one, never leaves a stale retry
          // request for ApplyChanges.
          m_RetryReconcile=false;
          OnBeforeApplyChanges(EventArgs.Empty);
          DataSet changes=m_DataSet.GetChanges();
          if (changes!=null) {
            // Try to save
            try {
                m_DataPort.SaveData(changes);
                // Changes are accepted only after the provider saved without throwing. On failure
                // the rows keep their state for reconciling.
                m_DataSet.AcceptChanges();
                m_RetryReconcile=false;
            }
            catch (Exception exc) {
                // If error
                if (OnUpdateError!=null) {
                    DataSet errorDataSet=m_DataPort.GetError();
                    // A null error DataSet means the failure was not an update conflict, so it is
                    // rethrown without reconciling.
                    if (errorDataSet==null) {
                        m_RetryReconcile=false;
                        // It was exception another then problem with update
                        throw exc;
                    }
                    /////////////////////////////////////////////////////////////
                    // Retrieve from the error DataSet index of the table in
                    // error and then index of the row in error
                    //
                    int tableError=Convert.ToInt32(errorDataSet.Tables[0].ExtendedProperties["ErrorTableIndex"]);
                    int rowError  =Convert.ToInt32(errorDataSet.Tables[0].ExtendedProperties["ErrorRowIndex"]);
                    /////////////////////////////////////////////////////////////
                    // Convert the error DataSet to full format
                    //
                    DataTable clientColumnFormat=errorDataSet.Tables[tableError].Clone();
                    DataRow clientRow;
                    // Row 1 of the error table, when present, is loaded into the cloned schema as
                    // the client's version of the row.
                    if (errorDataSet.Tables[tableError].Rows.Count>1) {
                        BdpReconcileHelper.LoadRow(errorDataSet.Tables[tableError].Rows[1],clientColumnFormat,false);
                    }

                    if (changes.Tables[clientColumnFormat.TableName].Rows.Count>rowError) {
                      // If rowError in range of rows of that table, use it
                      clientRow=changes.Tables[clientColumnFormat.TableName].Rows[rowError];
                    }
                    else {
                      // If rowError out of range of existing tables of that
                      // record set then find the row with unknown position
                      clientRow=FindRowByRelation(changes,clientColumnFormat.TableName,rowError);
                    }

                    BdpUpdateErrorEventArgs updateErrorArgs = new BdpUpdateErrorEventArgs(
                        clientColumnFormat, clientRow, exc.Message);

                    OnUpdateError(this,updateErrorArgs);

                    // Find the error row in the dataset
                    DataRow oldChangeRow=FindRowForRefresh(m_DataSet, clientRow);

                    if (oldChangeRow==null) {
                      throw new BdpException(BdpResources.GetString("DataHub.BaseRowNotFound")+
                        exc.Message);
                    }

                    m_ProviderName=errorDataSet.Tables[tableError].ExtendedProperties["DataProvider"].ToString();
                    DataProvider dataProvider=Providers[m_ProviderName];

                    // Create a new DataSet to be used from now on or next time around
                    if (updateErrorArgs.OnErrorProcess==BdpOnErrorProcess.BreakCurrentError) {
                      // BreakCurrentError replaces the working DataSet with one built from the
                      // state held before the first save attempt and the failing row, and accepts
                      // that row in the current set so it is not sent again. Because m_DataSet now
                      // differs from m_oldDataSetValue, the outer ApplyChanges call sees the
                      // mismatch and recurses.
                      m_DataSet=BdpReconcileHelper.CloneCurrentError(m_oldDataSetValue,oldChangeRow);
                      oldChangeRow.AcceptChanges();
                    }

                    // The provider's own update mode is captured only when no merge is in
                    // progress. Otherwise the forced Merge mode would be saved as the mode to
                    // restore.
                    if (!m_Merge) {
                      m_UpdateMode=dataProvider.UpdateMode;
                    }
                    m_RetryReconcile=BdpReconcileHelper.HandleUserRequests(oldChangeRow, clientColumnFormat, updateErrorArgs, ref m_Merge);
                    if (m_Merge) {
                      dataProvider.UpdateMode=BdpUpdateMode.Merge;
                    }
                    else {
                      dataProvider.UpdateMode=m_UpdateMode;
                    }
                }
                else {
                    // There are no handlers
                    throw exc;
                }
            }
          }
          OnAfterApplyChanges(EventArgs.Empty);

          return retVal;
        }

        // Performs the refresh of the DataSet property
        internal int RefreshDataSet() {
            int retVal=0;
            if (m_DataPort!=null) {
                LoadData();
            }
            CreateDataSet();
            return retVal;
        }

        // Load data from the provider        
        internal int LoadData() {
            int retVal=0;
            if (m_DataSet!=null) {
              OnBeforeFill(EventArgs.Empty);

              // Get providers for all data
              DataSet newData=m_DataPort.GetData();

              retVal=Merge(newData);

              OnAfterFill(EventArgs.Empty);
              }
            return retVal;
        }

        internal int Merge(DataSet newData) {
          int retVal=0;

          bool isInDesignNow= ((Site!=null) && (Site.Container!=null));
          IDesignerHost designHost=(IDesignerHost)GetService(typeof(IDesignerHost));

          if (newData!=null) {
            // The schema clone is only retaken when it is missing or names a table the current
            // DataSet lacks while that DataSet still has tables, so relations captured earlier
            // survive repeated fills.
            if (m_DataSetClone==null || (m_DataSet.Tables.Count>0 && !DataSetsInSync(m_DataSetClone,m_DataSet))) {
              m_DataSetClone=m_DataSet.Clone();
            }
            // Relations and constraints must go before tables are replaced. A table referenced by
            // a relation or constraint cannot be removed from its DataSet.
            DeleteConstraint(m_DataSet);
            DeleteConstraint(newData);
            // Go thru all the tables
            while (newData.Tables.Count>0) {
              // Assign new table
              DataTable table=newData.Tables[0];
              // Each table is moved from the provider's DataSet into m_DataSet, replacing a
              // same-named table.
              if (newData.Tables.CanRemove(table)) {
                newData.Tables.Remove(table);
                DataTable tableToRemove=m_DataSet.Tables[table.TableName];
                if (m_DataSet.Tables[table.TableName]==null) {
                  m_DataSet.Tables.Add(table);
                }
                else {
                  m_DataSet.Tables.Remove(tableToRemove);
                  m_DataSet.Tables.Add(table);
                }
                // At design time both the replaced table and the incoming one are taken out of the
                // designer container and disposed as components, inside one designer transaction.
                if (isInDesignNow && designHost!=null) {
                  DesignerTransaction tableMergeTrans=designHost.CreateTransaction();
                  try {
                    if (tableToRemove!=null) {
                      Site.Container.Remove(tableToRemove);
                      designHost.DestroyComponent(tableToRemove);
                      tableToRemove.Site=null;
                      tableToRemove.Dispose();
                    }
                    if (table!=null) {
                      Site.Container.Remove(table);
                      designHost.DestroyComponent(table);
                      table.Site=null;
                      table.Dispose();
                    }
                  }
                  finally {
                    tableMergeTrans.Commit();
                  }
                }
              }
            }
            // The relations of the clone are rebuilt on the new tables by table and column name.
            // The clone's relation list is emptied as it goes, so this runs once per captured
            // schema.
            ResetRelation();
            newData=null;
          }

          return retVal;
        }

        /// <summary>
        /// Only checks that every table of the first set exists by name in the second. Columns and
        /// extra tables in the second are not compared.
        /// </summary>
        internal bool DataSetsInSync(DataSet dataSet1, DataSet dataSet2) {
          if (dataSet1==null || dataSet2==null) {
            return false;
          }
          // go thru all tables of dataSet1 to find in dataSet2
          foreach (DataTable dataTable in dataSet1.Tables) {
            if (dataSet2.Tables[dataTable.TableName]==null) {
              return false;
            }
          }
          return true;
        }

        /// <summary>
        /// Notifies the DataHub that its initialization is beginning.
        /// </summary>
        public void BeginInit() {
          m_Initializing=true;
          m_DesignerHost=(IDesignerHost)GetService(typeof(IDesignerHost));
          if (m_DesignerHost!=null) {
            if (m_DesignerHost.Loading) {
              // While the designer is still loading, the refresh is deferred to LoadComplete, and
              // m_DesignerHost stays set so EndInit skips its own refresh.
              m_DesignerHost.LoadComplete+=new EventHandler(DelayedInit);
              return;
            }
            else {
              m_DesignerHost=null;
            }
          }
        }

        private void DelayedInit(Object sender, EventArgs eventArgs) {
          // The handler unsubscribes itself so the deferred refresh runs only once per load.
          m_DesignerHost.LoadComplete-=new EventHandler(DelayedInit);
          m_DesignerHost=null;

          RefreshDataSet();
        }

        // Performs the setting of the Active property
        internal void CreateDataSet() {
            int colIndex;
            bool isInDesignNow= ((Site!=null) && (Site.Container!=null));
            // During initialization the DataSet is not activated. EndInit or DelayedInit calls
            // this again afterwards.
            if (m_DataSet!=null && !m_Initializing) {
                // Since we have GUI designer - we assume that DATASET object
                // does not have any data, because we use it here as schema
                // holder
                try {
                    if (isInDesignNow) {
                        foreach (DataTable table in m_DataSet.Tables) {
                            // At design time each table and its unsited columns are added to the
                            // container so the designer can edit them.
                            if (!Site.Container.Equals(table)) {
                                Site.Container.Add(table,table.TableName);
                                for (colIndex=0;colIndex<table.Columns.Count;colIndex++) {
                                    DataColumn column=table.Columns[colIndex];
                                    if (column.Site==null ||
                                        column.Site.Container==null) 
                                        Container.Add(column);
                                }
                            }
                        }
                    }
                    m_Active=true;
                }
                catch (Exception e) {
                    // Reset the setting, since we have failed
                    m_Active=false;
                    throw new BdpException(e.Message);
                }
            }
            else {
                m_Active=false;
            }
        }

        // Removes all tables from the DataSet
        private void DestroyDataSet() {
            bool isInDesignNow= ((Site!=null) && (Site.Container!=null));
            // GUI Designer or clean state
            if (m_DataSet!=null) {
                while (m_DataSet.Tables.Count>0) {
                  DataTable table=m_DataSet.Tables[0];
                  if (table!=null) {
                    m_DataSet.Tables.Remove(table.TableName);
                    if (isInDesignNow) {
                      DestroyTableChildren(table);
                      Site.Container.Remove(table);
                    }
                   }
                }
            }
        }

        // Deletes the specified table and underlying parts
        private void DestroyTableChildren(DataTable table) {
            bool isInDesignNow= ((Site!=null) && (Site.Container!=null));
            if (table!=null) {
                if (isInDesignNow) {
                    for (int index=0;index<table.Columns.Count;index++) {
                        DataColumn column=table.Columns[index];
                        Site.Container.Remove(column);
                    }
                }
                table.Columns.Clear();
            }
        }

        // Preserves relationships
        private void ResetRelation() {
            if (m_DataSetClone!=null) {
                while (m_DataSetClone.Relations.Count>0) {
                    DataRelation dataRelation=m_DataSetClone.Relations[0];
                    m_DataSetClone.Relations.Remove(dataRelation);
                    // Retrieve child information for relationship
                    string childTableName=dataRelation.ChildTable.TableName;
                    string parentTableName=dataRelation.ParentTable.TableName;

                    DataColumn[] childColumns=new DataColumn[dataRelation.ChildColumns.Length];
                    for (int index=0;index<dataRelation.ChildColumns.Length;index++) {
                        childColumns[index]=m_DataSet.Tables[childTableName].Columns[dataRelation.ChildColumns[index].ColumnName];
                    }
                    DataColumn[] parentColumns=new DataColumn[dataRelation.ParentColumns.Length];
                    for (int index=0;index<dataRelation.ParentColumns.Length;index++) {
                        parentColumns[index]=m_DataSet.Tables[parentTableName].Columns[dataRelation.ParentColumns[index].ColumnName];
                    }

                    // Make new relation
                    DataRelation newRelation=new DataRelation(dataRelation.RelationName, parentColumns,childColumns);
                    m_DataSet.Tables[childTableName].ParentRelations.Add(newRelation);
                }
            }
        }

        // Deletes relationships and constraints from the given DataSet
        private void DeleteConstraint(DataSet dataSet) {
            while (dataSet.Relations.Count>0) {
                DataRelation relation=dataSet.Relations[0];
                dataSet.Relations.Remove(relation);
            }
            DeleteForeignKeyConstraint(dataSet);
        }

        // Remove all constraints from tables of DataSet
        private void DeleteForeignKeyConstraint(DataSet dataSet) {
            // Remove foreign keys
            int fkCount;
            int tableIndex,fkFound,colIndex;
            int constraintIndex;
            Constraint constraint;
            foreach (DataTable table in dataSet.Tables) {
                // Find out how many Foreign Keys there are
                fkCount=0;
                for (colIndex=0;colIndex<table.Constraints.Count;colIndex++) {
                    if (table.Constraints[colIndex] is ForeignKeyConstraint) {
                        fkCount++;
                    }
                }

                // Remove Foreign keys
                fkFound=0;
                constraintIndex=0;
                // Constraints are removed in place, so the index only advances past constraints
                // that are kept. The loop stops once every counted foreign key is gone.
                while (fkCount>0 && constraintIndex<table.Constraints.Count) {
                    constraint=table.Constraints[constraintIndex];
                    if (constraint is ForeignKeyConstraint) {
                        table.Constraints.Remove(constraint);
                        fkFound++;
                    }
                    else {
                        constraintIndex++;
                    }
                    if (fkFound==fkCount) {
                        break;
                    }
                }
            }

            // Remove unique key
            Constraint uniqueKey;
            foreach (DataTable table in dataSet.Tables) {
                for(tableIndex=0;tableIndex<table.Constraints.Count;tableIndex++) {
                    uniqueKey=table.Constraints[0];
                    if (uniqueKey is UniqueConstraint && !((UniqueConstraint)uniqueKey).IsPrimaryKey) {
                        table.Constraints.Remove(uniqueKey);
                    }
                }
            }
        }

        /// <summary>
        /// Notifies the DataHub that its initialization is ending.
        /// </summary>
        public void EndInit() {
            // This runs only if BeginInit was called. The refresh is skipped when DelayedInit will
            // do it after the designer finishes loading.
            if (m_Initializing) {
                m_Initializing=false;
                if (m_DesignerHost==null) {
                    if (m_DataSet!=null) {
                      m_DataSet.EndInit();
                    }
                    RefreshDataSet();
                }
            }
        }
    }
}
