/*
 * Writes a DataSet's pending changes back to its data providers, walking a tree of master and
 * detail tables. Parent rows are inserted before their children, and children are deleted before
 * their parents. Resolve opens a transaction on each master table's connection and calls
 * DoUpdates, which makes three full passes over that master's subtree: updates, then inserts, then
 * deletes. Each table in a pass gets a new ResolveItem bound to its provider. A BdpDataAdapter
 * builds its SQL row by row in the item's RowUpdating handler, while any other adapter type is
 * cloned and given a matching command builder. The DataSync commit behavior decides how a failure
 * under one master affects the others.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using ZaldeTix.Common;
using ZaldeTix.Provider;
using ZaldeTix.Schema;

namespace ZaldeTix.Provider
{
	internal class BdpResolver
	{
		internal DataSet CurDataSet;
		internal DataSync CurSync;
		internal UpdateTree CurTree;
		internal BdpTransaction CurTransaction;
		
		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='BdpResolver']/Constructor[@name='BdpResolver()']/*"/>
		public BdpResolver()
		{
		}

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='BdpResolver']/Constructor[@name='BdpResolver(DataSync, UpdateTree, DataSet)']/*"/>
		public BdpResolver( DataSync sync, UpdateTree tree, System.Data.DataSet ds)
		{
			CurSync			= sync;
			CurTree			= tree;
			CurDataSet		= ds;
		}

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='BdpResolver']/Method[@name='Resolve()']/*"/>
		public DataSet Resolve( )
		{
			// Each root of the tree, meaning a table with no parent relation, is resolved together
			// with its whole subtree under the transaction begun on that root's connection.
			foreach (UpdateTreeNode Node in CurTree.Masters)
			{
				ResolveItem Item;

				Item = new ResolveItem(this,CurSync.Providers[Node.ProviderName]);
				TransactionManager.BeginTransaction(Item.Connection);
				try
				{
					this.DoUpdates(Node, Item);
					// Non-atomic behaviors commit each master as soon as its subtree succeeds. In
					// atomic mode all work stays open until CommitAll after the loop.
					if (CurSync.CommitBehavior != CommitBehaviorType.Atomic)
						TransactionManager.Commit(Item.Connection);
				}
				catch (System.Exception e)
				{
					// Atomic: any failure rolls back every open transaction and stops. Otherwise
					// only this master's connection is rolled back. Individual then rethrows,
					// while any other non-atomic behavior moves on to the next master and leaves
					// earlier commits in place.
					if (CurSync.CommitBehavior == CommitBehaviorType.Atomic)
					{
						TransactionManager.RollbackAll();
						throw e;
					}
					else
					{
						TransactionManager.Rollback(Item.Connection);
						if (CurSync.CommitBehavior == CommitBehaviorType.Individual)
							throw e;
					}
				}
			}
			TransactionManager.CommitAll();
			return CurDataSet;
		}
		/// <summary>
		/// Each of the three passes recurses through the children itself, so every table sees all
		/// of its updates before any insert, and all of its inserts before any delete.
		/// RemoveDelegates runs on the master's item after all three passes.
		/// </summary>
		protected void DoUpdates(UpdateTreeNode node, ResolveItem item)
		{
			this.ProcessUpdates(node, item);
			this.ProcessInserts(node, item);
			this.ProcessDeletes(node, item);
			item.RemoveDelegates();
		}
		protected void ProcessUpdates(UpdateTreeNode node, ResolveItem item)
		{
			// BDP adapters receive only rows in ModifiedCurrent state, and OnRowUpdating supplies
			// their command text. Other adapters go through ResolveItem.Update with the
			// transaction TransactionManager holds for this item's connection.
			if (item.IsBDP)
				item.DataAdapter.Update(item.Table.Select("", "", DataViewRowState.ModifiedCurrent));
			else
				item.Update(CurDataSet, item.Provider, TransactionManager.GetTransaction(item.Connection), ResolveItem.UpdateType.Update);
			if (node.HasChildren)
			{
				foreach(UpdateTreeNode node2 in node.Children)
				{
					ResolveItem item2;
					item2 = new ResolveItem(this, CurSync.Providers[node2.ProviderName]);
					this.ProcessUpdates(node2, item2);
				}
			}
		}
		/// <summary>
		/// The node is handled before its children, so a detail row's foreign key refers to a
		/// master row that already exists in the database.
		/// </summary>
		protected void ProcessInserts(UpdateTreeNode node, ResolveItem item)
		{
			if (item.IsBDP)
				item.DataAdapter.Update(item.Table.Select("", "", DataViewRowState.Added));
			else
				item.Update(CurDataSet, item.Provider, TransactionManager.GetTransaction(item.Connection), ResolveItem.UpdateType.Insert);
			if (node.HasChildren)
			{
				foreach(UpdateTreeNode node2 in node.Children)
				{
					ResolveItem item2;
					item2 = new ResolveItem(this, CurSync.Providers[node2.ProviderName]);
					this.ProcessInserts(node2, item2);
				}
			}
		}
		/// <summary>
		/// Reverse order: children are deleted first and this node last, so no detail row still
		/// points at a removed master.
		/// </summary>
		protected void ProcessDeletes(UpdateTreeNode node, ResolveItem item)
		{
			if (node.HasChildren)
			{
				foreach(UpdateTreeNode node2 in node.Children)
				{
					ResolveItem item2;
					item2 = new ResolveItem(this, CurSync.Providers[node2.ProviderName]);
					this.ProcessDeletes(node2, item2);
				}
			}
			if (item.IsBDP)
				item.DataAdapter.Update(item.Table.Select("", "", DataViewRowState.Deleted));
			else
				item.Update(CurDataSet, item.Provider, TransactionManager.GetTransaction(item.Connection), ResolveItem.UpdateType.Delete);
		}
	}
	/// <summary>
	/// Binds one table of the resolved DataSet to its DataProvider for a single pass. A BDP item
	/// owns a private BdpDataAdapter whose commands are rewritten for each row.
	/// </summary>
	internal class ResolveItem
	{
		internal enum UpdateType 
		{
			Insert,
			Update,
			Delete,
			All
		}
		private BdpResolver CurParent;
		private DataProvider CurProvider;
		private BdpDataAdapter CurAdapter;
		public ResolveItem()
		{
		}
		public ResolveItem(BdpResolver resolver, DataProvider dp)
		{
			CurParent = resolver;
			CurProvider = dp;
			// Only the select command copies the provider's text and type. The insert, update and
			// delete commands start empty, and OnRowUpdating fills them for each row.
			if (this.IsBDP)
			{
				CurAdapter = new BdpDataAdapter();
				CurAdapter.SelectCommand = new BdpCommand(this.SelectCommand.CommandText, (BdpConnection)Connection, resolver.CurTransaction); 
				CurAdapter.SelectCommand.CommandType = this.SelectCommand.CommandType;
				CurAdapter.InsertCommand = new BdpCommand("",(BdpConnection)Connection, this.Transaction);
				CurAdapter.UpdateCommand = new BdpCommand("",(BdpConnection)Connection, this.Transaction);
				CurAdapter.DeleteCommand = new BdpCommand("",(BdpConnection)Connection, this.Transaction);
				CurAdapter.RowUpdating += new BdpRowUpdatingEventHandler(this.OnRowUpdating);
				CurAdapter.RowUpdated += new BdpRowUpdatedEventHandler(this.OnRowUpdated);
			}
		}

		internal void Update(System.Data.DataSet ds, DataProvider dp, IDbTransaction tx)
		{
			this.Update(ds, dp, tx, ResolveItem.UpdateType.All);
		}
		/// <summary>
		/// Sends the table's rows in the requested states through one DbDataAdapter.Update call on
		/// a new instance of the provider's adapter type. Deleted rows come first, then added, then
		/// modified. With All, 2 deleted, 3 added and 1 modified row fill a six-row array: deletes
		/// at 0-1, inserts at 2-4 and the update at 5. The adapter executes them in that order.
		/// When no rows match, the method returns before any reflection.
		/// </summary>
		internal void Update(System.Data.DataSet ds, DataProvider dp, IDbTransaction tx, ResolveItem.UpdateType uType)
		{
			DataRow[] UpdatedRows = this.Table.Select("", "", DataViewRowState.ModifiedCurrent); 
			DataRow[] AddedRows = this.Table.Select("", "", DataViewRowState.Added); 
			DataRow[] DeletedRows = this.Table.Select("", "", DataViewRowState.Deleted);

			int TotalRows = 0;
			if (uType == ResolveItem.UpdateType.All || uType == ResolveItem.UpdateType.Delete)
				TotalRows += DeletedRows.Length;
			if (uType == ResolveItem.UpdateType.All || uType == ResolveItem.UpdateType.Insert)
				TotalRows += AddedRows.Length;
			if (uType == ResolveItem.UpdateType.All || uType == ResolveItem.UpdateType.Update)
				TotalRows += UpdatedRows.Length;
			if (TotalRows == 0)
				return;

			string AdapterType = dp.DataAdapter.GetType().FullName;
			// The builder type is named after the adapter type, so
			// System.Data.SqlClient.SqlDataAdapter becomes
			// System.Data.SqlClient.SqlCommandBuilder. It is looked up in the adapter's own
			// assembly.
			string CBType = AdapterType.Replace("DataAdapter", "CommandBuilder");
			//this was the way to create an object from a name at runtime...
			Assembly oAssembly = dp.DataAdapter.GetType().Assembly;
			Type oCBType = oAssembly.GetType(CBType);

			//now create an instance of the adapter
			Type oAdapterType = oAssembly.GetType(AdapterType);
			// The new adapter shares the provider adapter's SelectCommand object, so setting its
			// Transaction below changes it on the provider's adapter too.
			object oAdapter = Activator.CreateInstance(oAdapterType);
		
			//now assign the select command
			((System.Data.IDbDataAdapter)oAdapter).SelectCommand = ((System.Data.IDbDataAdapter)dp.DataAdapter).SelectCommand;
			((System.Data.IDbDataAdapter)oAdapter).SelectCommand.Transaction = tx;
		
			DataRow[] ResolveRows = new DataRow[TotalRows];
			int RowIndex = 0;
			if (uType == ResolveItem.UpdateType.All || uType == ResolveItem.UpdateType.Delete)
			{
				DeletedRows.CopyTo(ResolveRows, RowIndex);
				RowIndex = RowIndex + DeletedRows.Length;
			}

			if (uType == ResolveItem.UpdateType.All || uType == ResolveItem.UpdateType.Insert)
			{
				AddedRows.CopyTo(ResolveRows, RowIndex);
				RowIndex = RowIndex + AddedRows.Length;
			}

			if (uType == ResolveItem.UpdateType.All || uType == ResolveItem.UpdateType.Update)
			{
				UpdatedRows.CopyTo(ResolveRows, RowIndex);
				RowIndex = RowIndex + UpdatedRows.Length;
			}

			//assign the Adapter's property..
			PropertyInfo pInfo = oAdapterType.GetProperty("ContinueUpdateOnError");
			pInfo.SetValue(oAdapter,dp.DataAdapter.ContinueUpdateOnError,null);
		
			//and the CommandBuilder
			object[] arg; 
			object[] args = new object[1];
			args[0] = oAdapter;
			arg = args;
			// Constructing the builder with the adapter as its argument attaches it to that
			// adapter. The builder then generates the insert, update and delete commands from the
			// select command during the Update call that follows.
			object oCB = Activator.CreateInstance(oCBType, arg);

			((System.Data.Common.DbDataAdapter)oAdapter).Update(ResolveRows);
		}

		public bool IsBDP
		{
			get
			{
				return (CurProvider.DataAdapter is BdpDataAdapter);
			}
		}

		public void RemoveDelegates()
		{
			if (this.IsBDP)
			{
				CurAdapter.RowUpdating -= new BdpRowUpdatingEventHandler(this.OnRowUpdating);
				CurAdapter.RowUpdated -= new BdpRowUpdatedEventHandler(this.OnRowUpdated);
			}
		}

		public DataProvider Provider
		{
			get { return this.CurProvider;}
			set { this.CurProvider = value;}
		}

		public BdpDataAdapter DataAdapter
		{
			get {return this.CurAdapter;}
		}

		public bool IsDetail
		{
			get
			{
				return CurParent.CurDataSet.Tables[CurProvider.TableName].ParentRelations != null && CurParent.CurDataSet.Tables[CurProvider.TableName].ParentRelations.Count > 0;
			}
		}

		public System.Data.DataRelationCollection Details
		{
			get { return CurParent.CurDataSet.Tables[CurProvider.TableName].ChildRelations;}
		}
		public System.Data.IDbCommand SelectCommand
		{
			get
			{
				if (this.IsBDP)
					return ((BdpDataAdapter)CurProvider.DataAdapter).SelectCommand;
				else
					return ((System.Data.IDbDataAdapter)CurProvider.DataAdapter).SelectCommand;
			}
		}
		
		public System.Data.IDbConnection Connection
		{
			get { return this.SelectCommand.Connection;}
		}

		public System.Data.DataTable Table
		{
			get { return CurParent.CurDataSet.Tables[CurProvider.TableName] ; }
		}

		protected BdpTransaction Transaction
		{
			get { return (BdpTransaction)this.SelectCommand.Transaction;}
		}

		/// <summary>
		/// The connection's ISQLResolver writes the INSERT text and adds matching parameters to cmd
		/// from the provider's schema rows. Each parameter is then filled with the row's current
		/// value in the column the table mapping gives for it. With a null row the parameters stay
		/// unfilled.
		/// </summary>
		private void InitializeInsertCommand(BdpCommand cmd, System.Data.DataRow row, System.Data.Common.DataTableMapping TableMapping)
		{
			//get a SQLResolver
			ISQLResolver resolver = ((BdpConnection)Connection).GetResolver();
			resolver.Row = row;
			resolver.ReadOnly = this.CurProvider.ReadOnly;
			resolver.ExcludeFilter = this.CurProvider.ExcludeFilter;
			cmd.Parameters.Clear();
			System.Data.DataRowCollection rows = this.CurProvider.SchemaTable.Rows;
			string sql = resolver.GetInsertSQL(Connection, cmd, rows, this.CurProvider.TableNameQ);
			cmd.CommandText = sql;
			for (int i = 0; i < cmd.Parameters.Count; i++)
			{
				if (row != null)
				{
					BdpParameter param = cmd.Parameters[i];
					string columnName = BdpResolverHelper.GetColumnName(TableMapping, param);
					param.Value = row[columnName];
				}
			}
		}
		private void InitializeUpdateCommand(BdpCommand cmd, System.Data.DataRow row, System.Data.Common.DataTableMapping TableMapping)
		{
			ISQLResolver resolver = ((BdpConnection)Connection).GetResolver();
			resolver.Row = row;
			resolver.ReadOnly = this.CurProvider.ReadOnly;
			resolver.ExcludeFilter = this.CurProvider.ExcludeFilter;
			cmd.Parameters.Clear();
			System.Data.DataRowCollection rows = this.CurProvider.SchemaTable.Rows;
			string sql = resolver.GetUpdateSQL(Connection, cmd, rows, this.CurProvider.TableNameQ, this.CurProvider.UpdateMode);
			cmd.CommandText = sql;
			for (int i = 0; i <  cmd.Parameters.Count; i++)
			{
				if (row != null)
				{
					BdpParameter param = cmd.Parameters[i];
					string columnName = BdpResolverHelper.GetColumnName(TableMapping, param);
					// Each parameter reads the row version it names. Original parameters can
					// therefore locate the stored row, while Current parameters carry the new
					// values.
					param.Value = row[columnName, param.SourceVersion];
				}
			}
		}
		private void InitializeDeleteCommand(BdpCommand cmd, System.Data.DataRow row, System.Data.Common.DataTableMapping TableMapping)
		{
			ISQLResolver resolver = ((BdpConnection)Connection).GetResolver();
			resolver.Row = row;
			resolver.ReadOnly = this.CurProvider.ReadOnly;
			resolver.ExcludeFilter = this.CurProvider.ExcludeFilter;
			cmd.Parameters.Clear();
			System.Data.DataRowCollection rows = this.CurProvider.SchemaTable.Rows;
			string sql = resolver.GetDeleteSQL(Connection, cmd, rows, this.CurProvider.TableNameQ, this.CurProvider.UpdateMode);
			cmd.CommandText = sql;
			for (int i = 0; i < cmd.Parameters.Count; i++)
			{
				if (row != null)
				{
					BdpParameter param = cmd.Parameters[i];
					string columnName = BdpResolverHelper.GetColumnName(TableMapping, param);
					// Always the Original version, because a deleted row has no current values to
					// read.
					param.Value = row[columnName, System.Data.DataRowVersion.Original];
				}
			}
		}

		/// <summary>
		/// Runs before each row is sent and rebuilds the command for that row's statement type. An
		/// exception is recorded on args with ErrorsOccurred instead of escaping, so the adapter's
		/// ContinueUpdateOnError setting decides what follows.
		/// </summary>
		private void OnRowUpdating(object sender, BdpRowUpdatingEventArgs args) 
		{
			if (args.Status != UpdateStatus.Continue)
				return;
			try
			{
				switch (args.StatementType)
				{
					case StatementType.Insert:
						this.InitializeInsertCommand(args.Command, args.Row, args.TableMapping);
						return;
					case StatementType.Update:
						try
						{
							this.InitializeUpdateCommand(args.Command, args.Row, args.TableMapping);
							return;
						}
						catch (ZaldeTix.Common.BdpException e)
						{
							// ErrorCode 100 while building an update skips this row without an
							// error. Any other exception goes to the outer catch.
							if (e.ErrorCode == 100)
							{
								args.Status = UpdateStatus.SkipCurrentRow;
								return;
							}
							throw;
						}
					default:
						if (args.StatementType == StatementType.Delete)
						{
							this.InitializeDeleteCommand(args.Command, args.Row, args.TableMapping);
						}
						return;
				}
			}
			catch (Exception e)
			{
				args.Errors = e;
				args.Status = UpdateStatus.ErrorsOccurred;
			}
		}
		/// <summary>
		/// Runs after each row is sent. Inserted and deleted rows are marked SkipCurrentRow, while
		/// updated rows are left to the adapter.
		/// </summary>
		private void OnRowUpdated(object sender, BdpRowUpdatedEventArgs args) 
		{
			if (args.Status == UpdateStatus.ErrorsOccurred)
				return;
			
			if (args.StatementType == StatementType.Insert)
			{
				args.Status = UpdateStatus.SkipCurrentRow;
				// For an inserted detail row, each primary key column that is also a child column
				// of the parent relation is rebased in three steps. It is set to the parent row's
				// Original value, AcceptChanges makes that value the row's original, and the
				// detail's own value is then restored. A detail key of 42 under a master whose
				// original key was 10 ends as Modified, with Original 10 and Current 42.
				if(this.IsDetail)
				{
					//update the master key value  on the detail....
					for (int i = 0; i < args.Row.Table.PrimaryKey.Length; i++)
					{
						DataRow MasterRow;
						object DetailKey;
						string MasterColumn = args.Row.Table.PrimaryKey[i].ColumnName;
						// Only the first relation in the DataSet that has this table as its child
						// is used, even when the table has several parents.
						DataRelation parentRelation = this.GetParentRelation(CurParent.CurDataSet.Tables[CurProvider.TableName].TableName);
						if (parentRelation != null)
						{
							for (int j = 0; j < parentRelation.ChildColumns.Length; j++)
							{
								DataColumn column = parentRelation.ChildColumns[j];
								if (String.Compare(column.ColumnName,MasterColumn) == 0)
								{
									MasterRow = args.Row.GetParentRow(parentRelation.RelationName);
									DetailKey = args.Row[MasterColumn];
									args.Row[MasterColumn] = MasterRow[parentRelation.ParentColumns[j], DataRowVersion.Original];
									args.Row.AcceptChanges();
									args.Row[MasterColumn] = DetailKey;
									break;
								}
							}
						}
					}
				}
			}
			if (args.StatementType == StatementType.Delete)
				args.Status = UpdateStatus.SkipCurrentRow;
		}
		private DataRelation GetParentRelation(string TableName)
		{
			DataRelation parentRelation = null;
			if(CurParent.CurDataSet.Relations != null)
			{
				foreach (DataRelation iRelation in CurParent.CurDataSet.Relations)
				{
					if (TableName.Equals(iRelation.ChildTable.TableName))
					{
						parentRelation = iRelation;
						break;
					}
				}
			}
			return parentRelation;
		}

	}
}
