/*
 * Supports batch updates through a data adapter. The typed row-updating and row-updated event
 * arguments expose the command as BdpCommand, and BdpReconcileHelper deals with a row that failed
 * to update. A caller finds the first errored row with GetErrorRow and builds
 * BdpUpdateErrorEventArgs with GetUpdateErrorArgs, which re-reads that row from the server by its
 * key or unique columns through GetServerData and BindRefreshCommand. After the user chooses,
 * HandleUserRequests applies the choice. CloneCurrentError and LoadRow copy a single errored row
 * into a schema-only copy of the DataSet.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

using ZaldeTix.Common;
using ZaldeTix.Schema;

namespace ZaldeTix.Provider
{
    /// <summary>
    /// Same as RowUpdatingEventArgs, but with the command typed as BdpCommand so handlers can read
    /// it or swap in a new one without casting.
    /// </summary>
    public class BdpRowUpdatingEventArgs : RowUpdatingEventArgs
    {
        public BdpRowUpdatingEventArgs(DataRow row, IDbCommand command, StatementType statementType, DataTableMapping tableMapping) : base (row, command, statementType, tableMapping)
        {
        }

        /// <summary>
        /// The getter casts whatever command the base holds, so a non-BdpCommand there makes it
        /// throw InvalidCastException.
        /// </summary>
        new public BdpCommand Command
        {
            get
            {
                return (BdpCommand)base.Command;
            }
            set
            {
                base.Command = value;
            }
        }
    }

    /// <summary>
    /// Gives handlers a typed, read-only view of the command that ran for the row.
    /// </summary>
    public class BdpRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        public BdpRowUpdatedEventArgs(DataRow row, IDbCommand command, StatementType statementType, DataTableMapping tableMapping) : base (row, command, statementType, tableMapping)
        {
        }

        new public BdpCommand Command 
        {
            get
            {
                return (BdpCommand)base.Command;
            }
        }
    }

    public class BdpReconcileHelper
    {
        /// <summary>
        /// Scans the rows in order and returns the first one with HasErrors, together with its
        /// index. For example, with rows 0 to 2 where only row 1 has errors, rowIndex is 1 and row
        /// 1 is returned. With no errored row, or an empty table, rowIndex stays -1 and null is
        /// returned.
        /// </summary>
        public static DataRow GetErrorRow(DataTable table, out int rowIndex)
        {
            rowIndex = -1;

            for (int i=0; i<table.Rows.Count; i++)
            {
                if (table.Rows[i].HasErrors)
                {
                    rowIndex = i;
                    return table.Rows[i];
                }
            }
            
            return null;
        }

        /// <summary>
        /// Applies the user's answer in two steps: e.OnErrorData first decides what happens to the
        /// row's data, then e.OnErrorProcess decides what happens to the update. It returns false
        /// only for RaiseException, which tells the caller to raise. bRetryWithKey comes back true
        /// only for RetryWithKey. The row's errors are cleared in every case.
        /// </summary>
        public static bool HandleUserRequests(
            DataRow errorRow,
            DataTable serverTable,
            BdpUpdateErrorEventArgs e,
            ref bool bRetryWithKey)
        {
            bool bRetValue = true;
            bRetryWithKey = false;

            switch(e.OnErrorData)
            {
                case BdpOnErrorData.AcceptServerValues :
                    // Copies row 0 of the server result over every column of the error row, so the
                    // server result must have all of those column names. An empty result leaves
                    // the row untouched.
                    if (serverTable.Rows.Count > 0)
                    {
                        foreach (DataColumn col in errorRow.Table.Columns)
                        {
                            errorRow[col.ColumnName] = serverTable.Rows[0][col.ColumnName];
                        }

                        // Makes the server values both current and original, so the row no longer
                        // counts as changed.
                        errorRow.AcceptChanges();
                    }
                    break;
                case BdpOnErrorData.RestoreData :
                    // Reset data back to either original or pending changes which matches
                    // the OnErrorProcess
                    if (e.OnErrorProcess == BdpOnErrorProcess.RetryWithKey)
                    {
                        // Restore back to the original data
                        foreach (DataColumn col in errorRow.Table.Columns)
                        {
                            // Copies the Original version into each column one by one instead of
                            // calling RejectChanges. This way the row is not returned to Unchanged
                            // before the retry.
                            errorRow[col.ColumnName] = errorRow[col.ColumnName, DataRowVersion.Original];
                        }
                    }
                    else // RejectChanges
                    {
                        errorRow.RejectChanges();
                    }
                    break;
                default :
                    break;
            }


            switch (e.OnErrorProcess)
            {
                case BdpOnErrorProcess.RaiseException :
                    bRetValue = false;
                    break;
                case BdpOnErrorProcess.RetryWithKey :
                    // Before issuing retry clear earlier errors
                    errorRow.ClearErrors();
                    // Indicate that the user has chosen to retry
                    bRetryWithKey = true;
                    break;
                case BdpOnErrorProcess.AcceptDataChanges :
                    // Detached rows are skipped; only rows that belong to a table have their
                    // changes accepted.
                    if (errorRow.RowState != DataRowState.Detached)
                    {
                        // Accept the original->current data
                        errorRow.AcceptChanges();
                    }

                    break;
                default :
                    break;
            }

            // Shouldn't leave the row in error state.
            errorRow.ClearErrors();

            return bRetValue;
        }

        /// <summary>
        /// Replaces refreshCommand's text with the resolver's refresh SQL for the table and binds
        /// errorRow's key and unique values as parameters. It then returns the result read into a
        /// DataTable. The reader argument is only a local copy here, so the reader that gets opened
        /// is not handed back to the caller.
        /// </summary>
        public static DataTable GetServerData(
            BdpConnection conn,
            BdpCommand refreshCommand,
            DataSet dataSet,
            DataTable schemaTable,
            DataRow errorRow,
            ISQLResolver resolver,
            string tableName,
            IDataReader reader)
        {
            string sql = resolver.GetRefreshSQL(conn, refreshCommand, schemaTable.Rows, tableName);
            refreshCommand.CommandText = sql;
            refreshCommand.CommandType = CommandType.Text;

            BindRefreshCommand(refreshCommand, errorRow, schemaTable);
            reader = refreshCommand.ExecuteReader();
            return BdpResolverHelper.DataTableFromDataReader(reader, true);
        }

        /// <summary>
        /// Builds the schema in KeyOnly mode from the select command, so the refresh finds the row
        /// by its key. Any failure while fetching server data is swallowed and leaves serverTable
        /// null; the returned args then still carry ex.Message but no server row.
        /// </summary>
        public static BdpUpdateErrorEventArgs GetUpdateErrorArgs(
            BdpConnection conn, 
            DataSet dataSet,
            ref IDataReader reader,
            BdpCommand refreshCommand,
            BdpCommand SelectCommand,
            DataRow errorRow,
            ref DataTable serverTable,
            string tableName,
            Exception ex)
        {
            DataTable schemaTable = null;
            ISQLResolver resolver = conn.GetResolver();
            DataTable dataTable = dataSet.Tables[tableName];

            BdpResolverHelper.BuildSchemaTable(SelectCommand, BdpUpdateMode.KeyOnly, out schemaTable);
            try
            {
                serverTable = GetServerData(conn, refreshCommand, dataSet, schemaTable, errorRow, resolver, tableName, reader);
            }
            catch
            {
                serverTable = null;
            }
            
            return new BdpUpdateErrorEventArgs(serverTable, errorRow, ex.Message);
        }

        /// <summary>
        /// Adds to targetTable a new row copied from source by column name, so targetTable needs
        /// every column of the source table. With bUseOriginal the Original version is read
        /// instead; a newly added source row has none, and DataRow throws VersionNotFoundException.
        /// </summary>
        public static void LoadRow(DataRow source, DataTable targetTable, bool bUseOriginal)
        {
            DataRow targetRow = targetTable.NewRow();
            foreach (DataColumn col in source.Table.Columns)
            {
                if(bUseOriginal == false)
                    targetRow[col.ColumnName] = source[col.ColumnName];
                else
                    targetRow[col.ColumnName] = source[col.ColumnName, DataRowVersion.Original];
            }
            targetTable.Rows.Add(targetRow);
        }

        /// <summary>
        /// Returns a schema-only copy of the DataSet that holds just the error row, with that row's
        /// original and current values reproduced.
        /// </summary>
        public static DataSet CloneCurrentError(DataSet sourceDS, DataRow errorRow)
        {
            DataSet clonedDS = sourceDS.Clone();
            // Dropping constraints and relations lets a lone row be added even though its parent
            // or related rows are absent.
            clonedDS.EnforceConstraints = false;
            clonedDS.Relations.Clear();
            DataTable targetTable = clonedDS.Tables[errorRow.Table.TableName];
            LoadRow(errorRow, targetTable, true);

            // Make sure that no DataRows are considered in a modified state.
            targetTable.AcceptChanges();

            // Writing the current values after AcceptChanges leaves the copied row Modified, with
            // the source's original values as its Original version. For example, original Name "A"
            // and current "B" give a copy whose Original is "A" and Current is "B".
            foreach (DataColumn col in targetTable.Columns)
            {
                targetTable.Rows[0][col.ColumnName] = errorRow[col.ColumnName];
            }
            return clonedDS;
        }

        /// <summary>
        /// Fills the command's parameters by position with the values of key or unique columns, in
        /// schema-table order. For example, schema rows Id (key), Name and Code (unique) with two
        /// parameters give parameter 0 = Id and parameter 1 = Code. Matching columns beyond the
        /// parameter count are ignored.
        /// </summary>
        public static void BindRefreshCommand(
            BdpCommand command, 
            DataRow errorRow, 
            DataTable schemaTable)
        {
            int parameterOffset = 0;
            string colName;
            object currentValue;
            object originalValue;
            
            foreach (DataRow r in schemaTable.Rows)
            {
                if (Convert.ToBoolean(r["IsKeyColumn"]) || Convert.ToBoolean(r["IsUnique"]))
                {
                    if (parameterOffset < command.Parameters.Count)
                    {
                        colName = Convert.ToString(r["ColumnName"]);
                        originalValue = errorRow[colName, DataRowVersion.Original];
                        currentValue = errorRow[colName, DataRowVersion.Current];
                        // If they were the same in first place, issue the current, if not
                        // issue the original since it may have been changed to NULL
                        if (originalValue == currentValue)
                        {
                            command.Parameters[parameterOffset].Value = currentValue;
                        }
                        else
                        {
                            command.Parameters[parameterOffset].Value = originalValue;
                        }
                        parameterOffset++;
                    }
                }
            }
        }
    }
}
