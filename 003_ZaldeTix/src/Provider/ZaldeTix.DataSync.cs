using System;
using System.Runtime.Remoting.Lifetime;

using System.Data;
using System.Data.Common;

using ZaldeTix.Common;
using ZaldeTix.Schema;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

namespace ZaldeTix.Provider 
{
    /// <summary>
    /// DataSync.
    /// </summary>
	[
	DesignerCategory("Component"),
    ToolboxItem(true),
    ToolboxBitmap(typeof(ZaldeTix.Provider.DataSync), "ZaldeTix.Provider.DataSync.bmp")
	]
    public class DataSync: System.ComponentModel.Component, IDataProvider, ICloneable
    {
        
        #region methods

		/// <summary>
		/// Standard lease initialisation using the configured lease times. Part of the Ilease interface in .net.		
		/// </summary>
		public override System.Object InitializeLifetimeService()
		{
			System.Runtime.Remoting.Lifetime.ILease lease = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
			if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial) 
			{
				// Lease times are held in minutes and are applied only while the lease is still in
				// its initial state, because they cannot be changed once the lease is active.
				lease.InitialLeaseTime = System.TimeSpan.FromMinutes(InitialLeaseTime);
				lease.SponsorshipTimeout = System.TimeSpan.FromMinutes(SponsorShipTimeout);
				lease.RenewOnCallTime = System.TimeSpan.FromMinutes(RenewOnCallTime);
			}
			return lease;
		}

		internal DataSet FillDataSet( bool isNative )
		{
			//put all of the tables of all of the dataprovider's in teh providers collection into a dataset
			DataSet ds = new DataSet();

			if (Providers != null)
			{
				foreach(DataProvider dp in Providers)
				{
					if (dp.DataAdapter != null)
					{
                        dp.DataAdapter.Fill(ds, dp.TableName);
						// The provider name is stored on the table so a failed save can later find
						// which provider, and so which connection, owns the table.
						ds.Tables[dp.TableName].ExtendedProperties.Add("DataProvider", dp.Name);

						//setup the dataprovider the the correct schema information..
						//need to do it after a fill so that we can get the key information
						dp.BuildSchemaTable();

					}

				}

			}
			return ds;
		}

        /// <summary>
        /// Used to get data into a dataset, either via the control or via and external event..
        /// </summary>
        /// <returns></returns>
        public DataSet GetData()
        {
            DataSet ds = new DataSet();

            if (Providers != null)
            {
                foreach(DataProvider dp in Providers)
                {
					string tableName = dp.TableName;
                    if (dp.DataAdapter != null)
                    {
                        dp.DataAdapter.Fill(ds, tableName);
                        ds.Tables[dp.TableName].ExtendedProperties.Add("DataProvider", dp.Name);

						//setup the dataprovider the the correct schema information..
						//need to do it after a fill so that we can get the key information
                        dp.BuildSchemaTable();

                    }

                }
            }

			// Handlers get the dataset after every provider has filled it, and they can change it
			// before it is returned.
			GetDataRequest(new DataRequestEventArgs(ds));
			return ds;
        }


        #endregion
        
        #region member variables
        /// <summary>
        /// Collection of data providers.
        /// </summary>
        private DataProviderCollection providers = new DataProviderCollection();
        /// <summary>
        /// CommitBehavior.
        /// </summary>
        private CommitBehaviorType commitBehavior;
        private DataSet DataStoreErrorStore;
        #endregion
        
        #region properties

        /// <summary>
        /// Collection of data providers.
        /// </summary>
        [
        LocalizableCategory("Data"),
        LocalizableDescription("DataSync.Providers"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Editor(typeof(CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public DataProviderCollection Providers
        {
            get{ return providers;}
            set{ providers = value;}
        }
        /// <summary>
        /// Shows if the DataProvider should commit to the database..
        /// </summary>
        [LocalizableCategory("Data"), LocalizableDescription("DataSync.CommitBehaviour")]
        public CommitBehaviorType CommitBehavior
        {
            get{ return commitBehavior;}
            set{ commitBehavior = value;}
        }
        [LocalizableCategory("Error"), LocalizableDescription("DataSync.Reconcile")]
        public bool Reconcile
        {
            get{ return reconcileError;}
            set{ reconcileError = value;}
        }
        /// <summary>
        /// Standard lease in minutes for using the dataprovider object as a singleton. Part of the Ilease interface in .net.
        /// </summary>
		[Browsable(false)]
		public int InitialLeaseTime
		{
			get{return initialLeaseTime;}
			set{initialLeaseTime = value;}
		}
        /// <summary>
        /// Standard lease in minutes for using the dataprovider object as a singleton. Part of the Ilease interface in .net.
        /// </summary>
        [Browsable(false)]
        public int SponsorShipTimeout
        {
            get{ return sponsorShipTimeout;}
            set{ sponsorShipTimeout = value;}
        }
        /// <summary>
        /// Standard property in minutes for using the dataprovider object as a singleton. Part of the Ilease interface in .net.
        /// </summary>
        [Browsable(false)]
        public int RenewOnCallTime
        {
            get{ return renewOnCallTime;}
            set{ renewOnCallTime = value;}
        }
        #endregion

        #region member variables

		/// <summary>
		/// Default lease times in minutes: 5 for the first lease, 2 for the sponsorship timeout and
		/// 2 for renewal on each call.
		/// </summary>
		private int initialLeaseTime = 5;
        private int sponsorShipTimeout = 2;
        private int renewOnCallTime = 2;
        private bool reconcileError = false;

		#endregion
		#region EventHandlers
		public delegate void DataRequestEventHandler(object sender, DataRequestEventArgs e);
		event DataRequestEventHandler onGetData;
		public event DataRequestEventHandler OnGetData
		{
			add
			{
				// Subscribers are added and removed under the instance lock, so handlers
				// registered from several threads are not lost.
				lock(this)
				{
					onGetData =(DataRequestEventHandler)System.Delegate.Combine(onGetData, value);
				}
			}
			remove
			{
				lock(this)
				{
					 onGetData = (DataRequestEventHandler)System.Delegate.Remove(onGetData, value);
				}
			}
		}
		event DataRequestEventHandler onSaveData;
		public event DataRequestEventHandler OnSaveData
		{
			add
			{
				lock(this)
				{
					onSaveData =(DataRequestEventHandler)System.Delegate.Combine(onSaveData, value);
				}
			}
			remove
			{
				lock(this)
				{
					onSaveData = (DataRequestEventHandler)System.Delegate.Remove(onSaveData, value);
				}
			}
		}
		event DataRequestEventHandler onError;
		public event DataRequestEventHandler OnError
		{
			add
			{
				lock(this)
				{
					onError =(DataRequestEventHandler)System.Delegate.Combine(onError, value);
				}
			}
			remove
			{
				lock(this)
				{
					onError = (DataRequestEventHandler)System.Delegate.Remove(onError, value);
				}
			}
		}
		#endregion
	
		#region custom event handlers

		protected virtual void GetDataRequest(DataRequestEventArgs e)
		{
			if (this.onGetData != null)
			{
				onGetData(this,e);
			}
		}

		protected virtual void SaveDataRequest(DataRequestEventArgs e)
		{
			if (this.onSaveData != null)
			{
				onSaveData(this,e);
			}
		}
		
		protected virtual void Error(DataRequestEventArgs e)
		{
			if (this.onError != null)
			{
				onError(this,e);
			}
		}

		#endregion

		#region Error handling and reconcile methods

		/// <summary>
		/// this method returns the first datarow with errors, and copys that datarow to the returned datatable (using the supplied dataset to make a datatable)
		/// and tells the user where in both datasets (index wise) the row is
		/// </summary>
		/// <param name="table"></param>
		/// <param name="errorRow"></param>
		/// <param name="source"></param>
		/// <param name="target"></param>
		/// <param name="tableIndex"></param>
		/// <param name="rowIndex"></param>
		protected void LoadErrorRow(ref DataTable table, 
									ref DataRow errorRow, 
									DataSet source, 
									DataSet target, 
									out int tableIndex, 
									out int rowIndex)
		{
			// Both indexes stay at -1 when no table in the source has an error row, and callers
			// store them as they are.
			tableIndex = -1;
			rowIndex = -1;
			for (int i = 0; i < source.Tables.Count; i++)
			{
				// Stops at the first table that has an error row, so only one failing row is
				// captured per save even when several tables have errors.
				errorRow = BdpReconcileHelper.GetErrorRow(source.Tables[i], out rowIndex);
				// Tables are matched by position, so the target dataset must have its tables in
				// the same order as the source; if the target has fewer tables, the error row is
				// skipped and the search goes on.
				if ((errorRow != null) && (target.Tables.Count > i))
				{
					table = target.Tables[i];
					BdpReconcileHelper.LoadRow(errorRow, table, false);
					tableIndex = i;
					return;
				}
			}
		}

		/// <summary>
		/// This method loads the server's copy of the row into the errorTable recieved. using the dataprovider associtaed with the table, we query the server
		/// for the row, and if there is a match (it is requried that the datarowstate == modified) then we return that row
		/// </summary>
		/// <param name="errorTable"></param>
		/// <param name="errorRow"></param>
		/// <param name="source"></param>
		/// <param name="target"></param>
		protected void LoadServerRow(	DataTable errorTable,
										DataRow errorRow, 
										DataSet source, 
										DataSet target)
		{
			//we need to reselect the rows
			string providerName =  (errorTable.ExtendedProperties["DataProvider"] == null) ? null : errorTable.ExtendedProperties["DataProvider"].ToString();
			DataTable serverTable = null;
			// The error table's provider name comes from the "DataProvider" property set when the
			// dataset was filled, so tables that were not filled by this component have no
			// provider to look up.
			if (providerName != null)
			{
				 IDataReader dr = null;
				{
					DataProvider dataProvider =  Providers[providerName];
					// Reselecting from the server works only for Bdp adapters; for other adapters
					// the error table keeps just the failing row.
					if (dataProvider.DataAdapter is BdpDataAdapter)
					{
						BdpCommand mySelectCommand = (dataProvider.DataAdapter as BdpDataAdapter).SelectCommand;

						BdpConnection conn = mySelectCommand.Connection;
						// The connection is opened here only if it was closed, and the finally
						// block closes it only in that case, so a connection the caller opened is
						// left open.
						bool bWasClosed = (conn.State  == ConnectionState.Open) ? false : true;
   
						if (bWasClosed)
						{
							conn.Open() ;
						}
						BdpCommand cmd = new BdpCommand(mySelectCommand.CommandText, conn);	
						try
						{
							ISQLResolver resolver = conn.GetResolver();
							BdpCommand oldCmd = new BdpCommand("", conn);

							cmd = new BdpCommand(mySelectCommand.CommandText,conn);
							DataTable metaData = null;
							BdpResolverHelper.BuildSchemaTable(cmd, BdpUpdateMode.UpdateChanged, out metaData);
							string tableName = BdpMetaDataHelper.GetTableName(cmd.CommandText, cmd.CommandType);
							// The server query is built from the metadata of the adapter's select
							// command together with the failing row.
							serverTable = BdpReconcileHelper.GetServerData(conn,  oldCmd, source, metaData, errorRow, resolver, tableName, dr);
							if (dr != null)
								dr.Close();
						} 
						finally
						{
							 cmd.Close();
							if (bWasClosed)
							{
								conn.Close();
							}
						}
						
					}
				}
			}
			//use the return value of loadserverrow for the check on the ErrorRow
			if (serverTable != null)
			{
				// Only the first row the server returns is added next to the error row.
				BdpReconcileHelper.LoadRow(serverTable.Rows[0], errorTable, false);
			}

		}

		protected void LoadErrorTable(DataSet source, DataSet target)
		{
			DataTable errorTable = null;
			DataRow errorRow = null;
			int tableIndex;
			int rowIndex;

			LoadErrorRow(ref errorTable, ref errorRow, source, target, out tableIndex, out rowIndex);
			// These indexes are always stored on the first table of the error dataset, even when
			// the error row came from a later table.
			target.Tables[0].ExtendedProperties.Add("ErrorRowIndex", rowIndex);
			target.Tables[0].ExtendedProperties.Add("ErrorTableIndex", tableIndex);
			// Without an error row there is no table to hold the server copy, so the server lookup
			// is skipped.
			if (errorTable != null)
				LoadServerRow(errorTable, errorRow, source, target);

		}

		/// <summary>
		/// this method returns a dataset that has no values, but is made to the requirements of the ds passed in
		/// </summary>
		/// <param name="ds"></param>
		/// <returns></returns>
		private DataSet CloneDataSet(DataSet ds)
		{
			DataSet tempDataSet = new DataSet();
			for (int x = 0; x < ds.Tables.Count; x++)
			{
				tempDataSet.Tables.Add(ds.Tables[x].Clone());
				for (int y = 0; y < tempDataSet.Tables[x].Columns.Count; y++)
				{
					// Unique is turned off on every column so the failing row and the server copy
					// of the same row can both be loaded into the table without a constraint
					// violation.
					tempDataSet.Tables[x].Columns[y].Unique = false;
				}
			}
			return tempDataSet;
		}
		#endregion
		#region Save method

		public int SaveData(DataSet ds)
		{



			// The save event is raised before the no-change check, so handlers run even when
			// nothing is written.
			SaveDataRequest(new DataRequestEventArgs(ds));
			if (ds.HasChanges() == false)
				return 0;
			if (providers == null)
				return 0;

			// This stays null if GetChanges throws, and the reconcile step then gets a null
			// source.
			DataSet tempDataSet = null;
			try
			{
				tempDataSet = ds.GetChanges();

				UpdateTree tree = new UpdateTree(ds);
				ZaldeTix.Provider.BdpResolver resolve = new BdpResolver(this, tree, tempDataSet);
				resolve.Resolve();
				
				//accept the changes after for no update and after the save..
				ds.AcceptChanges();

			}
			catch (Exception update)
			{
				if (Reconcile)
				{
					// The error dataset is built from the full dataset's schema, while the error
					// row is searched for in the change set, which has the same tables in the same
					// order.
					DataStoreErrorStore = CloneDataSet(ds);
					// A dataset with no tables has no first table to carry the error indexes, so
					// the reconcile step is skipped.
					if (DataStoreErrorStore.Tables.Count >0 )
					{
						LoadErrorTable(tempDataSet, DataStoreErrorStore);
					}
				}
				// The save exception is always rethrown after reconciling, so callers still see
				// the failure and then call GetError for the captured rows.
				throw update;
			}
			return 0;

		}
		#endregion

		#region Reconcile
		/// <summary>
		/// used to return the dataset related to the error
		/// </summary>
		/// <returns></returns>
		public DataSet GetError()
		{
			// The error dataset is returned only when Reconcile is on; before the first failed
			// save it is null.
			if (Reconcile)
			{
				return DataStoreErrorStore;
			}
			else
			{
				throw new BdpException(BdpResources.GetString("DataSync.ReconcileNotRequested"));
			}
		}
		#endregion
		#region ICloneable Members

		object ICloneable.Clone()
		{
			DataSync dataSync = (DataSync) Activator.CreateInstance(this.GetType());

			if (dataSync != null)
			{
				dataSync.CommitBehavior = CommitBehavior;
				dataSync.InitialLeaseTime = InitialLeaseTime;
				dataSync.SponsorShipTimeout = SponsorShipTimeout;
				dataSync.RenewOnCallTime = RenewOnCallTime;
				// The clone shares the same event subscribers, while each provider gets its own
				// clone.
				dataSync.onGetData = onGetData;
				dataSync.onSaveData = onSaveData;
				dataSync.onError = onError;
				dataSync.Reconcile = Reconcile;
				if (Providers != null)
				{
					foreach(DataProvider dp in Providers)
					{
						ICloneable clone = dp;
						dataSync.Providers.Add(clone.Clone());
					}
				}

				return dataSync;
			}
			return null;
		}

		#endregion
		#region Bdp methods
		internal bool IsBdpAdapter(DbDataAdapter dataAdapter)
		{
			return (dataAdapter is ZaldeTix.Provider.BdpDataAdapter);
		}
		#endregion


    }

	public class DataRequestEventArgs : EventArgs
	{
		DataSet ds = null;
		public DataRequestEventArgs(DataSet ds)
		{
			this.ds = ds;
		}
		public DataSet DataSet
		{
			get{return ds; }
			set{ds = value; }
		}
	}

}
