using System;
using System.Collections;
using System.Data;
using System.Reflection;
using ZaldeTix.Common;
using ZaldeTix.Schema;
using ZaldeTix.Provider;

namespace ZaldeTix.Provider
{
	internal sealed class BdpPoolManager
	{
		private BdpPoolManager() { 
		}
		~BdpPoolManager() {
		}
		//
		// The following code is to make the class a singleton
		//
		private static volatile BdpPoolManager m_instance;
		private static object m_syncRoot = new Object();
		public static BdpPoolManager Instance 
		{
			get 
			{
				// Double-checked locking: the first test skips the lock once the instance exists,
				// and the volatile field keeps another thread from seeing a half-built instance.
				if (m_instance == null) 
				{
					lock (m_syncRoot) 
					{
						if (m_instance == null) 
						{
							m_instance = new BdpPoolManager();
						}
					}
				}
				return m_instance;
			}
		}
		ArrayList	m_PoolList = new ArrayList(); // hold pool information

		//Get a pool with same props from the pool list
		private BdpPool GetPool(string Name) {
			BdpPool pFound = null;
			ArrayList pList = ArrayList.Synchronized(m_PoolList);

			// walk through all pools to find matching pool
			foreach (BdpPool pPool in pList) {
				// Pools are matched by comparing the parsed key/value properties
				// case-insensitively, not by raw string equality, so the same settings in a
				// different key order map to the same pool.
				if (pPool.Properties.Compare(Name) == 0) {
					pFound = pPool;
					break;
				}
			}
			return pFound;
		}

		private void DropPool(BdpPool pool) {
			if (pool != null) {
				ArrayList list = ArrayList.Synchronized(m_PoolList);
				list.Remove(pool);
			}
		}
		private void GetAssembly(string ConnString, ref string sDriver, ref string sAssembly) {
			char[] delimConnString1 = {'='};
			char[] delimConnString2 = {';'};

			// get provider and / or assembly from connection string
			string[] props = {"Provider", "Assembly"};
			if (ConnString != "") {
				string[] connStrings = ConnString.Split(delimConnString2);
				for (int s = 0; s < connStrings.Length; s++) {
					string[] parts = connStrings[s].Split(delimConnString1);
					// Each segment holds one key=value pair, so normally only i = 0 runs; a
					// segment with no '=' gives one part and is skipped.
					for (int i = 0; i < parts.Length - 1; i += 2) {
						if (String.Compare(parts[i].Trim(), props[0], true) == 0) {
							sDriver = parts[i + 1].Trim();
						}
						if (String.Compare(parts[i].Trim(), props[1], true) == 0) {
							sAssembly = parts[i + 1].Trim();
							// An assembly name can itself contain '=' (as in "Version=1.0"), so
							// every part after the first value is joined back on with '='. For
							// example "Assembly=A, Version=1" splits into three parts and is
							// rebuilt as "A, Version=1".
							if (parts.Length > 2) {
								// re build path with =
								for (int k = 2; k < parts.Length; k++) {
									sAssembly += "=" + parts[k];
								}
								// Ends the inner loop so the rebuilt tail is not read again as
								// further key/value pairs.
								i = parts.Length - 1;
							}
						}
					}
				}
			}
			
		}

		// Add pool row in dataset
		private void AddRecord(BdpPool pool, DataTable dt) {
			if (pool != null) {
				DataRow el = dt.NewRow();
				el["Pool ID"] = pool.ID;
				el["Provider"] = pool.Provider;
				el["Time Created"] = pool.CreationTime;
				el["Min Pool Size"] = pool.MinPoolSize;
				el["Max Pool Size"] = pool.MaxPoolSize;
				el["Current Pool Size"] = pool.PoolSize;
				el["No Request Served"] = pool.Served;
				dt.Rows.Add(el);
				// Each row is committed right away, so the returned table has no pending changes.
				dt.AcceptChanges();
			}
		}

		// Get a particular pool statistics
		public DataTable GetPoolStatistics(string ConnString) {
			DataTable dt = BdpMetaDataHelper.GetPoolStatistics();
			BdpPool pool = GetPool(ConnString);
			AddRecord(pool, dt);

			return dt;
		}

		// Get pools statistics
		public DataTable GetPoolStatistics() {
			DataTable dt = BdpMetaDataHelper.GetPoolStatistics();
			ArrayList list = ArrayList.Synchronized(m_PoolList);

			// loop through pools and add record to dt
			foreach (BdpPool pool in list) {
				AddRecord(pool, dt);
			}

			return dt;
		}

		// Purge one pool
		public int ClearPool(string ConnString) {
			int rc = 0;
			BdpPool pool;
			// Lookup and removal share the lock with GetSQLConnectionFromPool, so a pool cannot be
			// handed a connection while it is being dropped.
			lock(m_syncRoot) {
				pool = GetPool(ConnString);
				if (pool != null) {
					pool.DropConnections();
					DropPool(pool);
				}
				else {
					// A string that matches no pool throws instead of returning a code, so rc is
					// only ever 0 here.
					throw new BdpException(BdpResources.GetString("ConnectionPool.NoPoolMatch"));
				}
			}
			return rc;
		}

		// purge all pools
		public int ClearPools() {
			int rc = 0;
			ArrayList list = ArrayList.Synchronized(m_PoolList);

			// ClearPool removes each pool from m_PoolList, so this loop enumerates a copy of the
			// list, and the loop stops early only if rc is nonzero, which ClearPool never returns.
			foreach (BdpPool pool in new ArrayList(list)) {
				rc = ClearPool(pool.Name);
				if (rc != 0)
					break;
			}
			return rc;
		}

		// release conn org by user
		public int ReleaseConnection(string ConnString, ISQLConnection conn) {
			int rc = 0;
			BdpPool pool;

			lock(m_syncRoot) {
				pool = GetPool(ConnString);
				if (pool != null) {
					pool.PushConnection(conn);
					return rc;
				}
				else {
					throw new BdpException(BdpResources.GetString("ConnectionPool.PoolNotFound"));
				}
			}
		}

		public ISQLConnection GetConnection(string ConnString, string ConnOptions) {
			string sDriver = "";
			string sAssembly = "";
			ISQLConnection sqlcon = null;

			// Throws on an empty string; a null ConnString throws here before any parsing.
			if (ConnString.Length == 0) {
				throw new BdpException(BdpResources.GetString("ConnStringNotSet"));
			}
			GetAssembly(ConnString, ref sDriver, ref sAssembly);
			// Pooling is used only when the Pooling key is literally "True", in any case; if the
			// key is absent or has any other value, a new unpooled connection is created.
			if (!IsPoolingEnabled(ConnString)) {
				sqlcon = GetSQLConnection(sDriver, sAssembly);
			}
			else {
				sqlcon = GetSQLConnectionFromPool(ConnString, ConnOptions, sDriver, sAssembly);
			}

			// Options are applied again for pooled connections as well; a pooled connection may
			// already have had options set when the pool created it.
			if (sqlcon != null) {
				sqlcon.SetOptions(ConnOptions);
			}

			return sqlcon;
		}

		private bool IsPoolingEnabled(string ConnString) {
			// Check if we should use pooling from conenction string
			string symbol = BdpMetaDataHelper.GetValueForKey(ConnString, "Pooling");
			if (String.Compare(symbol, "True", true) == 0) {
				return true;
			}
			else {
				return false;
			}
		}

		private ISQLConnection GetSQLConnection(string sDriver, string sAssembly) {
			ISQLConnection sqlcon = null;

			if (sAssembly.Length == 0) {
				throw new BdpException(BdpResources.GetString("AssemblyNotSet"));
			}

			// load provider from executing directory
			Assembly mp = Assembly.Load(sAssembly);
			Type[] MPTypes = mp.GetTypes();

			// The first class in the assembly that implements ISQLConnection is used, so an
			// assembly should expose only one such class.
			foreach (Type t in MPTypes) {
				if (t.IsClass && (t.GetInterface("ZaldeTix.Common.ISQLConnection") != null)) {
					try {
						sqlcon = (ISQLConnection) Activator.CreateInstance(t);
						break;
					}
					catch (Exception e) {
						if (e.InnerException != null) {
							throw new BdpException(e.InnerException.Message);
						}
						else {
							throw new BdpException(e.Message);
						}
					}
				}
			}
			if (sqlcon == null) {
				throw new BdpException(String.Format(BdpResources.GetString("ProviderInitFailed"), sDriver));
			}
			else {
				return sqlcon;
			}
		}

		private ISQLConnection GetSQLConnectionFromPool(string ConnString, string ConnOptions, string sDriver, string sAssembly) {
			BdpPool pool = null;
			ISQLConnection sqlcon = null;

			lock(m_syncRoot) {
				pool = GetPool(ConnString);
				if (pool != null) {
					// pool found, retriving connection
					sqlcon = pool.PopConnection();
					// if found none
					if (sqlcon == null) {
						// pool grows now
						sqlcon = pool.GrowPool(1);
					}
				}
				else {
					// no pool found, create a pool
					ArrayList plist = ArrayList.Synchronized(m_PoolList);
					pool = new BdpPool(ConnString, ConnOptions, sDriver, sAssembly, DateTime.Now);
					// IDs count from the current list size, so after a pool is dropped a new pool
					// can get an ID that is already in use.
					pool.ID = "BdpConnectionPool" + (plist.Count + 1).ToString();
					// A new pool opens its minimum number of connections, or one if the minimum is
					// 0, before the first connection is popped.
					pool.CreateConnections();
					plist.Add(pool);

					sqlcon = pool.PopConnection();
				}
			}

			return sqlcon;
		}
	}
 }
