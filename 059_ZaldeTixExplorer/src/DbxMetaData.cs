/*
 * Answers schema queries for tables, procedures, procedure parameters, columns and indices on a
 * dbExpress connection: each query opens a native metadata cursor, copies every cursor row into a
 * DataTable shaped by BdpMetaDataHelper, then releases the cursor. Properties go to the driver
 * first through DbxUtils, and private fields serve as the fallback store when the driver declines.
 * A name of the form schema.name is split first, and its schema part is written to the SchemaName
 * property, where it stays set for later calls. Column and index queries may run on a cloned
 * connection, which is freed afterwards. GetSchemaTable combines the column and key-index queries
 * into a schema table for a data reader.
 */
using System;
using System.Text;
using System.Data;
using ZaldeTix.Common;
using ZaldeTix.Schema;

namespace ZaldeTix.Explorer
{
	public class DbxMetaData : ISQLMetaData
	{
		/// <summary>
		/// Inclusive upper bound of the provider type range that IsSearchable reports as not
		/// searchable; the lower bound is BdpType.BinaryObject.
		/// </summary>
		private const int LastUnsearchableType = 21;

		/// <summary>
		/// These fields are the fallback store: SetProperty writes them only when the driver
		/// rejects a property, and GetProperty reads them only when the driver read fails.
		/// </summary>
		private bool caseSensitive = false;
		private ISQLSchemaCreate schemaCreate = null;
		private DbExpressConnection _conn = null;
		private string m_searchSchema = "";
		private string m_procSearchSchema = "";
		private string m_triggerSearchSchema = "";
		/// <summary>
		/// IdentifierDelimiter and QuoteCharacter share this one value, so setting either one
		/// changes what both return.
		/// </summary>
		private string m_quoteCharacter = "\"";
		/// <summary>
		/// Every query and property call reads the handle through _conn, so all of them need the
		/// connection that Release later sets to null.
		/// </summary>
		public int ConnectionHandle
		{
			get
			{
				return _conn.ConnectionHandle;
			}
		}

		public DbxMetaData(DbExpressConnection pConn)
		{
			_conn = pConn;
		}
		/// <summary>
		/// Closes the connection borrowed by schemaCreate when one exists, then drops the reference
		/// to _conn without closing _conn itself.
		/// </summary>
		public void Release()
		{
			if (schemaCreate != null)
			{
				((DbxSchemaCreate)schemaCreate).CloseBorrowedConnection();
			}

			_conn = null;
		}

		// APIs

		protected object CheckValue(MetaDataProps eMetaProp, object value)
		{
			// Strips every double quote from catalog, schema and package names, so "HR" becomes
			// HR; other properties and null values pass through unchanged.
			if (null != value)
			{
				if (eMetaProp == MetaDataProps.CatalogName
					|| eMetaProp == MetaDataProps.SchemaName
					|| eMetaProp == MetaDataProps.PackageName)
				{
					value = value.ToString().Replace("\"", "");
				}
			}
			return value;
		}

		/// <summary>
		/// The driver is tried first, but only when the handle is non-negative; the local fields
		/// are written only if the driver did not accept the value, and a property missing from the
		/// switch is then dropped.
		/// </summary>
		public void SetProperty(MetaDataProps eMetaProp, object Value)
		{
			int conn = ConnectionHandle;
			Value = CheckValue(eMetaProp, Value);
			bool bset = false;

			if (conn >= 0)
			{
				bset = DbxUtils.SetMetaDataProperty(conn, eMetaProp, Value);
			}

			if (!bset)
			{
				switch (eMetaProp)
				{
					case MetaDataProps.SearchSchema:
						m_searchSchema = Value.ToString();
						break;
					case MetaDataProps.ProcSearchSchema:
						m_procSearchSchema = Value.ToString();
						break;
					case MetaDataProps.TriggerSearchSchema:
						m_triggerSearchSchema = Value.ToString();
						break;
					case MetaDataProps.CaseSensitive:
						// Convert.ToBoolean accepts bool values and strings such as "true"; other
						// text throws a FormatException.
						caseSensitive = System.Convert.ToBoolean(Value);
						break;
					case MetaDataProps.IdentifierDelimiter:
						m_quoteCharacter = Value.ToString();
						break;
					case MetaDataProps.QuoteCharacter:
						m_quoteCharacter = Value.ToString();
						break;
				}
			}
		}

		/// <summary>
		/// Value starts as null and is filled by the driver when the handle is non-negative and the
		/// read succeeds; otherwise it comes from the local fields, and it stays null for any
		/// property the switch does not list.
		/// </summary>
		public unsafe void GetProperty(MetaDataProps eMetaProp, out object Value)
		{
			Value = null;
			bool bget = false;
			int conn = ConnectionHandle;
			if (conn >= 0)
			{
				bget = DbxUtils.GetMetaDataProperty(conn, eMetaProp, out Value);
			}

			if (!bget)
			{
				switch (eMetaProp)
				{
					case MetaDataProps.SearchSchema:
						Value = m_searchSchema;
						break;
					// Both search schemas are derived through string options on the connection:
					// the stored search schema is written as option 29, SchemaName is read back,
					// and a non-empty result is written as option 28 before option 30 or 26 is
					// read.
					case MetaDataProps.ProcSearchSchema:
					case MetaDataProps.TriggerSearchSchema:
						object szTemp = null;

						short pssLengthUsed;
						// This runs even when the handle is negative, because the branch is
						// reached whenever the driver read did not succeed.
						int result = DbExpressAccess.ISQLConnection_setStringOption(conn, 29, m_searchSchema);
						if (result == (int)SqlError.NO_ERROR)
						{
							bget = DbxUtils.GetMetaDataProperty(conn, MetaDataProps.SchemaName, out Value);

							if (bget)
							{
								szTemp = Convert.ToString(Value);
							}
						}

						// A null or empty schema name skips this write, so result keeps the status
						// of the write to option 29.
						if (null != szTemp
							&& Convert.ToString(szTemp) != "")
						{
							result = DbExpressAccess.ISQLConnection_setStringOption(conn, 28, szTemp.ToString());
						}

						// An empty but non-null name still passes this test, so the read below can
						// run after only the first write succeeded.
						if (result == (int)SqlError.NO_ERROR
							&& null != szTemp)
						{
							short nSize = 16 * 16;  // Max length = 255 + 1 for NULL
							// The builder gets nSize * 2 = 512 characters of capacity, and the
							// same 512 is passed as the buffer length.
							System.Text.StringBuilder szData = new System.Text.StringBuilder(nSize * 2);
							if (eMetaProp == MetaDataProps.TriggerSearchSchema)
							{
								result = DbExpressAccess.ISQLConnection_getStringOption(conn, 30, szData, nSize * 2, &pssLengthUsed);
							}
							else
							{
								result = DbExpressAccess.ISQLConnection_getStringOption(conn, 26, szData, nSize * 2, &pssLengthUsed);
							}

							if (result == (int)SqlError.NO_ERROR)
							{
								Value = szData.ToString().Trim();
							}
						}

						// If the option read failed, Value still holds the SchemaName read
						// earlier, so these fallbacks apply only when nothing non-empty was
						// obtained; an empty procedure or trigger field falls back to the general
						// search schema.
						if (Value == null || Value.ToString() == "")
						{
							if (eMetaProp == MetaDataProps.TriggerSearchSchema)
							{
								if (m_triggerSearchSchema == null || m_triggerSearchSchema == "")
								{
									Value = m_searchSchema;
								}
								else
								{
									Value = m_triggerSearchSchema;
								}
							}
							else
							{
								if (m_procSearchSchema == null || m_procSearchSchema == "")
								{
									Value = m_searchSchema;
								}
								else
								{
									Value = m_procSearchSchema;
								}
							}
						}
						break;

					case MetaDataProps.CaseSensitive:
						Value = caseSensitive;
						break;

					case MetaDataProps.IdentifierDelimiter:
					case MetaDataProps.QuoteCharacter:
						Value = m_quoteCharacter;
						break;
				}
			}
			else
			{
				// A successful driver read can still return an empty delimiter, and that is
				// replaced by the local quote character; QuoteCharacter gets no such replacement.
				if (eMetaProp == MetaDataProps.IdentifierDelimiter)
				{
					if (Value == null || Value.ToString() == "")
					{
						Value = m_quoteCharacter;
					}
				}
			}
		}

		/// <summary>
		/// Returns BdpMetaDataHelper's object-list table without querying the driver; eObj is not
		/// used.
		/// </summary>
		public DataTable GetObjectList(ObjectType eObj)
		{
			DataTable pTable = BdpMetaDataHelper.GetObjectList();
			return pTable;
		}

		/// <summary>
		/// Reads cursor columns 0, 2, 3 and 4 in that order, and each read runs only if the one
		/// before succeeded; column 1 is not read. The row is added only when all four reads
		/// succeed, and the first failing status is returned so the caller's loop stops.
		/// </summary>
		unsafe int SetTableRow(DataTable pTable, int hCurs)
		{
			object vCol = null;
			int nullIndicator = 0;
			DataRow pNewRow = pTable.NewRow();
			int result = DbxUtils.GetColumnValue(hCurs, 0/*TABLE_RECNO*/, ref vCol, ref nullIndicator);
			if (SqlError.NO_ERROR == result)
			{
				pNewRow["RecNo"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 2/*TABLE_SCHEMA*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				// A null schema leaves the SchemaName field unset in the row.
				if (null != vCol)
				{
					pNewRow["SchemaName"] = vCol.ToString().Trim();
				}
				result = DbxUtils.GetColumnValue(hCurs, 3/*TABLE_NAME*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["TableName"] = vCol.ToString().Trim();
				result = DbxUtils.GetColumnValue(hCurs, 4/*TABLE_TYPE*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["TableType"] = vCol;
				pTable.Rows.Add(pNewRow);
			}

			return result;
		}

		public unsafe DataTable GetTables(string szTableName, TableType eTableType)
		{
			DataTable pTable = BdpMetaDataHelper.GetTables();
			int hCurs = 0;
			// eTableType is passed to the driver as its integer value.
			int result = DbExpressAccess.ISQLMetaData_getTables(ConnectionHandle, szTableName, Convert.ToInt32(eTableType), &hCurs);
			// The loop ends at the end of the cursor or at the first row that fails to copy, so
			// any rows after a failure are dropped.
			while (SqlError.NO_ERROR == result && SqlError.NO_ERROR == DbExpressAccess.ISQLCursor_next(hCurs))
			{
				result = SetTableRow(pTable, hCurs);
			}

			// The cursor is released even if the open failed and hCurs is still 0.
			DbExpressAccess.ISQLCursor_Release(hCurs);
			return pTable;
		}

		/// <summary>
		/// Follows the same stepwise pattern as SetTableRow over columns 0 and 2 through 6; the in
		/// and out parameter fields are stored only when their null indicator is 0 and are left
		/// empty otherwise.
		/// </summary>
		unsafe int SetProcedureRow(DataTable pTable, int hCurs)
		{
			object vCol = null;
			int nullIndicator = 0;
			DataRow pNewRow = pTable.NewRow();
			int result = DbxUtils.GetColumnValue(hCurs, 0/*PROC_RECNO*/, ref vCol, ref nullIndicator);
			if (SqlError.NO_ERROR == result)
			{
				pNewRow["RecNo"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 2/*PROC_SCHEMA*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["SchemaName"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 3/*PROC_NAME*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["ProcName"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 4/*PROC_TYPE*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["ProcType"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 5/*PROC_IN_PARAMS*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					pNewRow["InParams"] = vCol;
				}

				result = DbxUtils.GetColumnValue(hCurs, 6/*PROC_OUT_PARAMS*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					pNewRow["OutParams"] = vCol;
				}
				pTable.Rows.Add(pNewRow);
			}

			return result;
		}

		public unsafe DataTable GetProcedures(string szProcName, ProcedureType eProc)
		{
			DataTable pTable = BdpMetaDataHelper.GetProcedures();
			int hCurs = 0;
			// Uses the same open, copy and release sequence as GetTables.
			int result = DbExpressAccess.ISQLMetaData_getProcedures(ConnectionHandle, szProcName, Convert.ToInt32(eProc), &hCurs);
			while (SqlError.NO_ERROR == result && SqlError.NO_ERROR == DbExpressAccess.ISQLCursor_next(hCurs))
			{
				result = SetProcedureRow(pTable, hCurs);
			}

			DbExpressAccess.ISQLCursor_Release(hCurs);
			return pTable;
		}

		/// <summary>
		/// Unlike the other row builders, this adds the row at the end even when a read failed,
		/// keeping whichever fields were filled before the failure; GetColumns does not check the
		/// status it returns.
		/// </summary>
		unsafe int SetColumnRow(DataTable pTable, int hCurs)
		{
			object vCol = null;
			DbxType dbxType = DbxType.fldZSTRING;
			int nullIndicator = 0;

			DataRow pNewRow = pTable.NewRow();
			int result = DbxUtils.GetColumnValue(hCurs, 0/*COL_RECNO*/, ref vCol, ref nullIndicator);
			if (SqlError.NO_ERROR == result)
			{
				pNewRow["RecNo"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 2/*COL_SCHEMA*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["SchemaName"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 3/*COL_TABLE_NAME*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (null != vCol)
				{
					pNewRow["TableName"] = vCol.ToString().Trim();
				}
				result = DbxUtils.GetColumnValue(hCurs, 4/*COL_NAME*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (null != vCol)
				{
					pNewRow["ColumnName"] = vCol.ToString().Trim();
				}

				result = DbxUtils.GetColumnValue(hCurs, 5/*COL_POSITION*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					pNewRow["ColumnPosition"] = vCol;
				}

				result = DbxUtils.GetColumnValue(hCurs, 7/*COL_DATATYPE*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				dbxType = (DbxType)System.Convert.ToInt32(vCol);

				DbxSubtype dbxSubType = DbxSubtype.fldstNONE;
				// A failed subtype read is tolerated: the type is still mapped with fldstNONE, and
				// result is overwritten by the next read.
				result = DbxUtils.GetColumnValue(hCurs, 9/*COL_SUBTYPE*/, ref vCol, ref nullIndicator);
				if (SqlError.NO_ERROR == result
					&& nullIndicator == 0)
				{
					dbxSubType = (DbxSubtype)System.Convert.ToInt32(vCol);
				}
				BdpType bdpType = 0; 	// 0 best for uninitialized, unknown types
				BdpType bdpSubType = 0;	// 0 best for uninitialized, unknown types
				DbxUtils.GetBdpDataType(
					dbxType,
					dbxSubType,
					ref bdpType,
					ref bdpSubType);

				// Stores BDP type numbers rather than the driver's DbxType values; TableRowsSet
				// later reads these as provider types.
				pNewRow["ColumnDataType"] = (int)bdpType;
				pNewRow["ColumnSubtype"] =  (int)bdpSubType;
				result = DbxUtils.GetColumnValue(hCurs, 8/*COL_TYPENAME*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["ColumnTypeName"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 10/*COL_SIZE*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					pNewRow["ColumnLength"] = vCol;
				}
				result = DbxUtils.GetColumnValue(hCurs, 11/*COL_PRECISION*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					pNewRow["ColumnPrecision"] = vCol;
				}
				result = DbxUtils.GetColumnValue(hCurs, 12/*COL_SCALE*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					// String and byte types always get scale 0; for other types a scale of 0 or
					// below is stored as 0, so -2 becomes 0 and 3 stays 3.
					switch (dbxType)
					{
						case DbxType.fldZSTRING:
						case DbxType.fldVARBYTES:
						case DbxType.fldBYTES:
							pNewRow["ColumnScale"] = 0;
							break;
						default:
							if (System.Convert.ToInt16(vCol) > 0)
							{
								pNewRow["ColumnScale"] = vCol;
							}
							else
							{
								pNewRow["ColumnScale"] = 0;
							}
							break;
					}
				}
				result = DbxUtils.GetColumnValue(hCurs, 13/*COL_NULLABLE*/, ref vCol, ref nullIndicator);
			}

			// Nullable is written only after a successful read that is not null; the row is added
			// either way.
			if (SqlError.NO_ERROR == result
				&& nullIndicator == 0)
			{
				pNewRow["ColumnNullable"] = vCol;
			}

			pTable.Rows.Add(pNewRow);

			return result;
		}

		/// <summary>
		/// Reads option 14 as a 4-byte integer; when it equals 1, this returns a new clone
		/// connected with the same database, user, password and host, and otherwise returns the
		/// shared _conn. The caller owns a returned clone and must free it, which GetColumns and
		/// GetIndices do by comparing it with _conn.
		/// </summary>
		unsafe protected DbExpressConnection CheckConnectionHandle(int connHandle)
		{
			short piLength;
			byte[] optValue = new byte[4];
			int nResult = DbExpressAccess.ISQLConnection_getOption(connHandle,
				14, optValue, 4, &piLength);

			if (SqlError.NO_ERROR == nResult)
			{
				// BitConverter reads the four bytes in the machine's byte order.
				int optIValue = BitConverter.ToInt32(optValue, 0);
				if (optIValue == 1)
				{
					DbExpressConnection clonedConnection = _conn.Clone();
					clonedConnection.Connect(_conn.Database, _conn.UserName, _conn.Password, _conn.HostName);
					return clonedConnection;
				}
			}
			return _conn;
		}

		public unsafe DataTable GetColumns(string szTableName, string szColumnName, ColumnType eCol)
		{
			// Accepts only None or a value that has the BitColumn bit; any other column type
			// throws before the driver is called.
			if ((eCol & ColumnType.BitColumn) == 0 && eCol != ColumnType.None)
			{
				throw new BdpException(BdpResources.GetString("MetaData.ColumnTypeNotSupported"));
			}

			// Splits off and applies any schema prefix, so the SchemaName property stays changed
			// after this call.
			szTableName = CheckObjectNameAndSchema(szTableName);
			DataTable pTable = BdpMetaDataHelper.GetColumns();

			int hCurs = 0;
			int result;
			DbExpressConnection metaDataConn = CheckConnectionHandle(ConnectionHandle);

			result = DbExpressAccess.ISQLMetaData_getColumns(metaDataConn.ConnectionHandle, szTableName, szColumnName,
				Convert.ToInt32(eCol), &hCurs);

			// Rows are copied only when the open succeeded, and a failed row does not end the
			// loop; only the end of the cursor does.
			if (SqlError.NO_ERROR == result)
			{
				while (SqlError.NO_ERROR == DbExpressAccess.ISQLCursor_next(hCurs))
				{
					result = this.SetColumnRow(pTable, hCurs);
				}
			}

			DbExpressAccess.ISQLCursor_Release(hCurs);

			// A clone was opened only for this query and is freed here; _conn itself stays open.
			if (metaDataConn != _conn)
			{
				metaDataConn.FreeConnect();
			}

			return pTable;
		}

		/// <summary>
		/// Reads the first three fields by position and the rest by column name; the row is added
		/// only if every read succeeds, and the type and subtype are mapped to BDP types as in
		/// SetColumnRow.
		/// </summary>
		unsafe int SetProcedureParamsRow(DataTable pTable, int hCurs)
		{
			object vCol = null;
			int nullIndicator = 0;
			DataRow pNewRow = pTable.NewRow();
			int result = DbxUtils.GetColumnValue(hCurs, 0, ref vCol, ref nullIndicator);
			if (SqlError.NO_ERROR == result)
			{
				pNewRow["RecNo"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 2, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["SchemaName"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 3, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["ProcName"] = vCol;
				result = DbxUtils.GetColumnValueByName(hCurs, "PARAM_NAME", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["ParamName"] = vCol;
				result = DbxUtils.GetColumnValueByName(hCurs, "PARAM_POSITION", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["ParamPosition"] = vCol;
				result = DbxUtils.GetColumnValueByName(hCurs, "PARAM_TYPE", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					pNewRow["ParamType"] = vCol;
				}
				result = DbxUtils.GetColumnValueByName(hCurs, "PARAM_DATATYPE", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				DbxType dbxType = (DbxType)System.Convert.ToInt32(vCol);
				DbxSubtype dbxSubType = DbxSubtype.fldstNONE;
				result = DbxUtils.GetColumnValueByName(hCurs, "PARAM_SUBTYPE", ref vCol, ref nullIndicator);
				if (SqlError.NO_ERROR == result
					&& nullIndicator == 0)
				{
					dbxSubType = (DbxSubtype)System.Convert.ToInt32(vCol);
				}
				BdpType bdpType = 0; 	// 0 best for uninitialized, unknown types
				BdpType bdpSubType = 0;	// 0 best for uninitialized, unknown types
				DbxUtils.GetBdpDataType(
					dbxType,
					dbxSubType,
					ref bdpType,
					ref bdpSubType);

				pNewRow["ParamDataType"] = (int)bdpType;
				pNewRow["ParamSubtype"] = (int)bdpSubType;
				result = DbxUtils.GetColumnValueByName(hCurs, "PARAM_LENGTH", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					pNewRow["ParamLength"] = vCol;
				}
				result = DbxUtils.GetColumnValueByName(hCurs, "PARAM_PRECISION", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					pNewRow["ParamPrecision"] = vCol;
				}
				result = DbxUtils.GetColumnValueByName(hCurs, "PARAM_SCALE", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					pNewRow["ParamScale"] = vCol;
				}
				result = DbxUtils.GetColumnValueByName(hCurs, "PARAM_NULLABLE", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					pNewRow["ParamNullable"] = vCol;
				}
				pTable.Rows.Add(pNewRow);
			}

			return result;
		}

		unsafe public DataTable GetProcedureParams(string szProcName, string szParamName)
		{
			// Any schema prefix is written to SchemaName before the driver query runs.
			szProcName = CheckObjectNameAndSchema(szProcName);
			DataTable pTable = BdpMetaDataHelper.GetProcedureParams();

			int hCurs = 0;
			int result = DbExpressAccess.ISQLMetaData_getProcedureParams(ConnectionHandle, szProcName, szParamName, &hCurs);
			while (SqlError.NO_ERROR == result && SqlError.NO_ERROR == DbExpressAccess.ISQLCursor_next(hCurs))
			{
				result = SetProcedureParamsRow(pTable, hCurs);
			}

			DbExpressAccess.ISQLCursor_Release(hCurs);
			return pTable;
		}

		/// <summary>
		/// Translates the driver's index flag bits: input bit 4 sets output bit 1, and input bit 2
		/// sets output bit 4, otherwise output bit 2. For example, 6 gives 5 and 0 gives 2;
		/// TableRowsSet reads output bit 1 as a key and bit 4 as unique.
		/// </summary>
		private int IndexFlagsToIndicesFlags(object indexFlagsObj)
		{
			int indexFlags = 0;
			int indexIntFlags = System.Convert.ToInt32(indexFlagsObj);
			if (System.Convert.ToBoolean(indexIntFlags & 4))
			{
				indexFlags |= 1;
			}

			if (System.Convert.ToBoolean(indexIntFlags & 2))
			{
				indexFlags |= 4;
			}
			else
			{
				indexFlags |= 2;
			}
			return indexFlags;
		}

		unsafe int SetIndexRow(DataTable pTable, int hCurs)
		{
			object vCol = null;
			int nullIndicator = 0;

			DataRow pNewRow = pTable.NewRow();
			int result = DbxUtils.GetColumnValue(hCurs, 0/*INDEX_RECNO*/, ref vCol, ref nullIndicator);
			if (SqlError.NO_ERROR == result)
			{
				pNewRow["RecNo"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 2/*INDEX_SCHEMA*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["SchemaName"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 3/*INDEX_TABLE_NAME*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["TableName"] = vCol;
				result = DbxUtils.GetColumnValue(hCurs, 4/*INDEX_NAME*/, ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["IndexName"] = vCol;
				result = DbxUtils.GetColumnValueByName(hCurs, "COLUMN_NAME", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["ColumnName"] = vCol;
				result = DbxUtils.GetColumnValueByName(hCurs, "COLUMN_POSITION", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					pNewRow["ColumnPosition"] = vCol;
				}
				result = DbxUtils.GetColumnValueByName(hCurs, "PKEY_NAME", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["PKeyName"] = vCol;
				result = DbxUtils.GetColumnValueByName(hCurs, "INDEX_TYPE", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				if (nullIndicator == 0)
				{
					pNewRow["IndexType"] = (short)IndexFlagsToIndicesFlags(vCol);
				}
				result = DbxUtils.GetColumnValueByName(hCurs, "SORT_ORDER", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["SortOrder"] = vCol;
				result = DbxUtils.GetColumnValueByName(hCurs, "FILTER", ref vCol, ref nullIndicator);
			}

			if (SqlError.NO_ERROR == result)
			{
				pNewRow["Filter"] = vCol;
				pTable.Rows.Add(pNewRow);
			}

			return result;
		}

		private int ConvertMetaDataIndexType(IndexType uIndexType)
		{
			// Maps the public index kinds to driver values 4, 1 and 2; any other kind becomes 0.
			if (uIndexType == IndexType.IndexKeyFields)
			{
				return 4;
			}
			else if (uIndexType == IndexType.IndexForeignKeys)
			{
				return 1;
			}
			else if (uIndexType == IndexType.IndexOthers)
			{
				return 2;
			}

			// Default
			return 0;
		}

		public DataTable GetIndices(string szTableName, IndexType uIndexType)
		{
			return GetIndices(szTableName, ConvertMetaDataIndexType(uIndexType));
		}

		/// <summary>
		/// Follows the same pattern as GetColumns: the schema prefix is applied, the query may run
		/// on a clone from CheckConnectionHandle, and that clone is freed after the cursor is
		/// released.
		/// </summary>
		unsafe protected DataTable GetIndices(string szTableName,
			int iDbxIndexType)
		{
			DataTable pTable = BdpMetaDataHelper.GetIndices();

			int hCurs = 0;
			
			szTableName = CheckObjectNameAndSchema(szTableName);
			
			DbExpressConnection metaDataConn = CheckConnectionHandle(ConnectionHandle);

			int result = DbExpressAccess.ISQLMetaData_getIndices(metaDataConn.ConnectionHandle, szTableName,
				iDbxIndexType, &hCurs);
			// Stops at the end of the cursor or at the first row that fails to copy.
			while (SqlError.NO_ERROR == result && SqlError.NO_ERROR == DbExpressAccess.ISQLCursor_next(hCurs))
			{
				result = SetIndexRow(pTable, hCurs);
			}

			DbExpressAccess.ISQLCursor_Release(hCurs);

			if (metaDataConn != _conn)
			{
				metaDataConn.FreeConnect();
			}
			return pTable;
		}

		/// <summary>
		/// When there are exactly two dot-separated parts, the first part, without quotes, is
		/// written to SchemaName and the second is kept, so "HR"."EMP" sets HR and returns EMP.
		/// Names with one part, or with three or more, keep all their text and lose only their
		/// double quotes.
		/// </summary>
		protected string CheckObjectNameAndSchema(string tableName)
		{
			string[] schemaTableNameParts = tableName.Split('.');

			if (schemaTableNameParts.Length == 2)
			{
				string strSchema = (string)schemaTableNameParts[0];
				strSchema = strSchema.Replace("\"", "");

				SetProperty(MetaDataProps.SchemaName, strSchema);
				tableName = (string)schemaTableNameParts[1];
			}

			tableName = tableName.Replace("\"", "");

			return tableName;
		}

		/// <summary>
		/// BdpMetaDataHelper takes the table name from the command text and type; the cursor
		/// argument is not used, and the result is sorted by ColumnOrdinal.
		/// </summary>
		public DataTable GetSchemaTable(IDataReader reader, IDbCommand command, ISQLCursor cursor)
		{
			DataTable pTable = BdpMetaDataHelper.GetSchemaTable();

			string tableName = BdpMetaDataHelper.GetTableName(command.CommandText,
				command.CommandType);
			tableName = CheckObjectNameAndSchema(tableName);

			TableRowsSet(reader, tableName, pTable);
			return BdpMetaDataHelper.GetSchemaTableSorted(pTable, "ColumnOrdinal");
		}

		private DataTable GetKeysIndices(string szTableName)
		{
			// Passes driver index type 6 straight to the int overload, bypassing
			// ConvertMetaDataIndexType.
			int indexType = 6; // IndexFlagsKeys
			return GetIndices(szTableName, indexType);
		}

		/// <summary>
		/// Provider types from BinaryObject up to LastUnsearchableType, both ends included, are not
		/// searchable; all others are, including lower values.
		/// </summary>
		private bool IsSearchable(int providerType)
		{
			bool issearchable;
			if (providerType >= (int)BdpType.BinaryObject && providerType <= LastUnsearchableType)
			{
				issearchable = false;
			}
			else
			{
				issearchable = true;
			}
			return issearchable;
		}


		private void TableRowsSet(IDataReader reader, string tableName, DataTable schemaTable)
		{
			//This method reads the schema for Query.
			//Table is created as per the ADO.NET schema.
			//This extracts all the information of columns contained
			//in the query
			DataTable metaList = GetColumns(tableName, "", ColumnType.None);

			// Only catalog columns that the reader actually projects become schema rows, and each
			// ordinal comes from the reader, so the later sort follows query order.
			foreach (DataRow dataRow in metaList.Rows)
			{
				if (BdpMetaDataHelper.IsProjectedColumn(reader, dataRow["ColumnName"].ToString()))
				{
					int ordinal = reader.GetOrdinal(dataRow["ColumnName"].ToString());
					DataRow row = schemaTable.NewRow();
					row["ColumnName"] = dataRow["ColumnName"];
					row["ColumnOrdinal"] = ordinal;
					row["ColumnSize"] = dataRow["ColumnLength"];
					row["NumericPrecision"] = dataRow["ColumnPrecision"];
					row["NumericScale"] = dataRow["ColumnScale"];
					// ColumnDataType holds the BDP type written by SetColumnRow, so providerType
					// is compared with BdpType values below.
					int providerType = ((short)dataRow["ColumnDataType"]);
					int nProviderSubtyp = 0;
					if (dataRow["ColumnSubType"] != System.DBNull.Value)
					{
						nProviderSubtyp = ((short)dataRow["ColumnSubtype"]);
					}
					row["DataType"] = ProviderTypeToType(providerType, nProviderSubtyp);
					row["ProviderType"] = providerType;
					// Only Blob counts as long; AllowDBNull is true only for a nullable flag of
					// exactly 1, and a null flag gives false.
					row["IsLong"] = providerType == (short)BdpType.Blob;
					int nullable = 0;
					if (dataRow["ColumnNullable"] != System.DBNull.Value)
					{
						nullable = ((short)dataRow["ColumnNullable"]);
					}

					row["AllowDBNull"] = (nullable == 1);

					// A null ColumnType leaves the column writable; otherwise the column is
					// read-only only for ColVary.
					if (dataRow["ColumnType"] == System.DBNull.Value)
					{
						row["IsReadOnly"] = false;
					}
					else
					{
						row["IsReadOnly"] = ((ColumnType)dataRow["ColumnType"]) == ColumnType.ColVary;
					}

					// These flags start as false; the index pass below may set IsUnique and
					// IsKeyColumn.
					row["IsRowVersion"] = false;
					row["IsUnique"] = false;
					row["IsKeyColumn"] = false;
					row["IsSearchable"] = IsSearchable(providerType);
					row["IsAutoIncrement"] = false;
					row["BaseCatalogName"] = System.DBNull.Value;
					row["BaseSchemaName"] = dataRow["SchemaName"];
					row["BaseTableName"] = dataRow["TableName"];
					row["BaseColumnName"] = dataRow["ColumnName"];
					row["ProviderSubType"] = dataRow["ColumnSubType"];
					schemaTable.Rows.Add(row);
				}
			}

			// Query the key indices and mark the key and unique columns.
			if (metaList.Rows.Count > 0)
			{
				// The key-index query runs only when the table returned columns.
				DataTable tableInfo = GetKeysIndices(tableName);
				foreach (DataRow drIndex in tableInfo.Rows)
				{
					string indexColumn = System.Convert.ToString(drIndex["ColumnName"]);
					DataRow[] foundRows;
					// Single quotes are doubled for the Select filter, so CUST'S becomes
					// 'CUST''S'; only the first matching row is marked.
					foundRows = schemaTable.Select("ColumnName='" + indexColumn.Replace("'", "''") + "'");
					if (foundRows.Length > 0)
					{
						// Uses the flags from IndexFlagsToIndicesFlags: bit 1 marks a key column
						// and bit 4 a unique one, so a value of 5 sets both.
						short indexType = System.Convert.ToInt16(drIndex["IndexType"]);

						// Key column
						if ((indexType & 1) != 0)
						{
							foundRows[0].BeginEdit();
							foundRows[0]["IsKeyColumn"] = true;
							foundRows[0].EndEdit();
						}

						// Unique
						if ((indexType & 4) != 0)
						{
							foundRows[0].BeginEdit();
							foundRows[0]["IsUnique"] = true;
							foundRows[0].EndEdit();
						}
					}
				}
			}
			// Marks all added and edited rows as unchanged before the table is sorted and
			// returned.
			schemaTable.AcceptChanges();
		}

		/// <summary>
		/// Maps a BDP provider type to the .NET type for the DataType column: Int64 maps to
		/// Decimal, a Blob with subtype 53 maps to a char array and any other Blob to a byte array,
		/// and unlisted types give typeof(DBNull).
		/// </summary>
		private System.Type ProviderTypeToType(int providerType, int providerSubtype)
		{
			System.Type type;
			switch ((BdpType)providerType)
			{
				case BdpType.String:
					type = System.Type.GetType("System.String"); break;
				case BdpType.Boolean:
					type = System.Type.GetType("System.Boolean"); break;
				case BdpType.Int16:
					type = System.Type.GetType("System.Int16"); break;
				case BdpType.Int32:
					type = System.Type.GetType("System.Int32"); break;
				case BdpType.Int64:
					type = System.Type.GetType("System.Decimal"); break;
				case BdpType.Single:
					type = System.Type.GetType("System.Single"); break;
				case BdpType.Double:
					type = System.Type.GetType("System.Double"); break;
				case BdpType.BigDecimal:
					type = System.Type.GetType("System.Decimal"); break;
				case BdpType.Date:
				case BdpType.Time:
				case BdpType.DateTime:
					type = System.Type.GetType("System.DateTime"); break;
				case BdpType.BinaryObject:
				case BdpType.OleObject: type = System.Type.GetType("System.Byte[]"); break;
				case BdpType.Blob: 
					if (providerSubtype == 53)
					{
						type = System.Type.GetType("System.Char[]");
					}
					else
					{
						type = System.Type.GetType("System.Byte[]");
					}
					break;
				default: type = typeof(System.DBNull); break;
			}
			return type;
		}

		/// <summary>
		/// Casts its argument to DbxType, not BdpType: fldZSTRING gives VARCHAR for subtype 0 and
		/// CHAR for any other subtype, and unlisted types give UNKNOWN.
		/// </summary>
		private string SQLtype(int providerType, int providerSubtype)
		{
			string typestring = "UNKNOWN";
			switch ((DbxType)providerType)
			{
				case DbxType.fldINT16: typestring = "SMALLINT";  break;
				case DbxType.fldINT32: typestring = "INTEGER";  break;
				case DbxType.fldBCD:   typestring = "NUMERIC"; break;
				case DbxType.fldFLOAT: typestring = "DOUBLE PRECISION"; break;
				case DbxType.fldDATE: typestring = "DATE"; break;
				case DbxType.fldTIME: typestring = "TIME"; break;
				case DbxType.fldTIMESTAMP: typestring = "TIMESTAMP"; break;

				case DbxType.fldZSTRING:
					if (providerSubtype == 0)
					{
						typestring = "VARCHAR"; break;
					}
					else
					{
						typestring = "CHAR"; break;
					}

				case DbxType.fldBOOL: typestring = "BOOLEAN"; break;
				case DbxType.fldBLOB: typestring = "BLOB"; break;
			}
			return typestring;
		}

		/// <summary>
		/// Callers receive null here and need a null check before using the result.
		/// </summary>
		public ISQLSchemaCreate GetSchemaCreate()
		{
			return null;	// Unsupported dbExpress SchemaCreate
		}

		public  ISQLExtendedMetaData GetExtendedMetaData()
		{
			return null;		// dbExpress doesn't support getting ExtendedMetaData object
		}
	}
}
