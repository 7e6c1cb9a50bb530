/*
 * Keeps a pool of open provider connections for one connection string, and parses that string into
 * settings. ConnectionProperties turns the string into a key/value collection and compares it with
 * another string; BdpPoolManager.GetPool uses that comparison to pick the matching BdpPool. The
 * BdpPool constructor reads sizes, credentials and lifetime from the string. CreateConnections
 * then loads the provider assembly, connects, and pushes connections onto a stack, which
 * PopConnection, GrowPool and PushConnection take from and return to. The counters change through
 * Interlocked, and the stack is reached through Stack.Synchronized wrappers around the same
 * m_ConnStack.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Reflection;
using System.Threading;
using ZaldeTix.Common;
using ZaldeTix.Schema;
using ZaldeTix.Provider;

namespace ZaldeTix.Provider {
	internal class ConnectionProperties : NameValueCollection {
		internal ConnectionProperties(string ConnString) {
			InitCollection(ConnString);
		}
		const string				AssemblyKey = "Assembly";
		/// <summary>
		/// Keys that Compare limits itself to when non-empty; starts empty, so by default every key
		/// on both sides is compared.
		/// </summary>
		private StringCollection	m_Keys = new StringCollection();
		internal StringCollection PoolKeys {
			get {
				return m_Keys;
			}
			set {
				m_Keys = value;
			}
		}

		/// <summary>
		/// Splits on ';' into segments, then each segment on '=' into name/value pairs; a segment
		/// with no '=' yields no pair and is skipped. A repeated key keeps its last value because
		/// Set replaces. Keys and values are stored untrimmed. The return value is always 0.
		/// </summary>
		private int InitCollection(string ConnString) {
			int	 rc = 0;
			char[] delimConnString1 = {'='};
			char[] delimConnString2 = {';'};

			if (ConnString != "") {
				string[] connStrings = ConnString.Split(delimConnString2);
				for (int s = 0; s < connStrings.Length; s++) {
					string[] parts = connStrings[s].Split(delimConnString1);
					for (int i = 0; i < parts.Length - 1; i += 2) {
						if (String.Compare(parts[i], AssemblyKey, true) == 0) {
							string val = parts[i + 1];
							// An Assembly value may itself contain '=', so the remaining parts are
							// rejoined: "Assembly=a=b" gives parts [Assembly, a, b] and stores
							// "a=b". Setting i to the last index ends the pair loop for that
							// segment.
							if (parts.Length > 2) {
								// re build path with =
								for (int k = 2; k < parts.Length; k++) {
									val += "=" + parts[k];
								}
								i = parts.Length - 1;
							}
							this.Set(AssemblyKey, val);
						}
						else {
							// For other keys, extra '=' parts start a new pair: "a=b=c=d" sets a
							// to b and c to d, while "a=b=c" sets only a.
							Set (parts[i], parts[i + 1]);
						}
					}
				}
			}
			return	rc;
		}

        /// <summary>
        /// Returns the first nonzero case-insensitive String.Compare result, or 0 when all compared
        /// values match. A key missing on one side gives null, which String.Compare orders before
        /// any string, so a key present on only one side makes the strings differ.
        /// </summary>
        internal int Compare(string ConnString) {
            int	 rc = 0;
            string  v1 = "";
            string  v2 = "";
            ConnectionProperties props = new ConnectionProperties(ConnString);

            // if pool keys are present we only consider those keys
            // while comparing the connection strings
            if (PoolKeys.Count > 0) {
                foreach (string key in PoolKeys) {
                    v1 = this.Get(key);
                    v2 = props.Get(key);
                    rc = String.Compare(v1, v2, true);
                    if (rc != 0) {
                        return rc;
                    }
                }
            }

            // otherwise we consider all the keys
            else {
                // Both key sets are walked so that a key present only in ConnString is also
                // caught, not just keys present in this instance.
                foreach (string key in this.AllKeys) {
                    v1 = this.Get(key);
                    v2 = props.Get(key);
                    rc = String.Compare(v1, v2, true);
                    if (rc != 0) {
                        return rc;
                    }
                }
                foreach (string key in props.AllKeys) {
                    v1 = this.Get(key);
                    v2 = props.Get(key);
                    rc = String.Compare(v1, v2, true);
                    if (rc != 0) {
                        return rc;
                    }
                }
            }
            return	rc;
        }
	}

	internal class BdpPool
	{
		/// <summary>
		/// Defaults when the string omits them: min 0 and max 100 connections, lifetime 0 seconds,
		/// which disables the age check in PushConnection.
		/// </summary>
		private int		 m_iMinPool = 0;
		private int		 m_iMaxPool = 100;
		/// <summary>
		/// Counts connections created and not yet dropped, including ones currently handed out,
		/// since PopConnection does not decrement it.
		/// </summary>
		private int		 m_iPoolSize = 0;
		private int		 m_iServed = 0;
		private string	 m_sID = "";
		private DateTime m_TimeCreated;
		private int	 m_LifeTime = 0;
		private bool	 m_bGrowOnDemand = true;
		private string	 m_sConnString = "";
		private string	 m_sConnOptions = "";
		private string	 m_sProvider = "";
		private string	 m_sAssembly = "";

        private string	 m_sDatabase = "";
		private string	 m_sUser = "";
		private string	 m_sPasswd = "";
		private string	 m_sHost = "";
		private string	 m_sOsAuth = "";

		private Stack		    m_ConnStack = new Stack();

		private ConnectionProperties	m_ConnProps;

		internal BdpPool(string name, string ConnOptions, string provider, string assembly, DateTime dt) {
			m_sConnString = name;
			m_sConnOptions = ConnOptions;
			m_sProvider = provider;
			m_sAssembly = assembly;
			m_TimeCreated = dt;
			m_ConnProps = new ConnectionProperties (m_sConnString);
			this.GetPoolProperties();
		}

		~BdpPool() {
		}

		//
		// Set a couple min and max values and properties for a pool
		//
		private void GetPoolProperties() {
			char[] delimConnString1 = {'='};
			char[] delimConnString2 = {';'};

			// parse connection string to determine pool characteristics
			// Min Pool Size = <n>
			// Max Pool Size = <n>
			string[] props =  {   "Database", "UserName", "Password", "HostName", "OsAuthentication", 
				"Min Pool Size", "Max Pool Size", "Connection Lifetime", "Grow On Demand"};

			// Unlike InitCollection, keys and values are trimmed here, so "Max Pool Size = 10"
			// matches. Convert.ToInt32 and Convert.ToBoolean throw on text they cannot parse.
			if (Name.Length > 0) {
				string[] connStrings = Name.Split(delimConnString2);
				for (int s = 0; s < connStrings.Length; s++) {
					string[] parts = connStrings[s].Split(delimConnString1);
					for (int i = 0; i < parts.Length - 1; i += 2) {
						
						if (String.Compare(parts[i].Trim(), props[0], true) == 0) {
							m_sDatabase = parts[i + 1].Trim();
						}
						if (String.Compare(parts[i].Trim(), props[1], true) == 0) {
							m_sUser = parts[i + 1].Trim();
						}
						if (String.Compare(parts[i].Trim(), props[2], true) == 0) {
							m_sPasswd = parts[i + 1].Trim();
						}
						if (String.Compare(parts[i].Trim(), props[3], true) == 0) {
							m_sHost = parts[i + 1].Trim();
						}
						if (String.Compare(parts[i].Trim(), props[4], true) == 0) {
							m_sOsAuth = parts[i + 1].Trim();
						}
						if (String.Compare(parts[i].Trim(), props[5], true) == 0) {
							m_iMinPool = Convert.ToInt32(parts[i + 1].Trim());
							if (m_iMinPool < 0) {
								throw new BdpException(BdpResources.GetString("ConnectionPool.InvalidMinPoolSize"));
							}
						}
						if (String.Compare(parts[i].Trim(), props[6], true) == 0) {
							m_iMaxPool = Convert.ToInt32(parts[i + 1].Trim());
							if (m_iMaxPool <= 0) {
								throw new BdpException(BdpResources.GetString("ConnectionPool.InvalidMaxPoolSize"));
							}
						}
						if (String.Compare(parts[i].Trim(), props[7], true) == 0) {
							m_LifeTime = Convert.ToInt32(parts[i + 1].Trim());
							if (m_LifeTime < 0) {
								throw new BdpException(BdpResources.GetString("ConnectionPool.InvalidLifetime"));
							}
						}
						if (String.Compare(parts[i].Trim(), props[8], true) == 0) {
							m_bGrowOnDemand = Convert.ToBoolean(parts[i + 1].Trim());
						}
					}
				}
			}

			// Checked after every key is read, so the defaults also count: "Min Pool Size=200"
			// alone fails against the default max of 100.
			if (m_iMaxPool < m_iMinPool ) {
				throw new BdpException(BdpResources.GetString("ConnectionPool.InvalidMinMax"));
			}
		}

		public string Name {
			get {
				return m_sConnString;
			}
		}
		public ConnectionProperties Properties {
			get {
				return m_ConnProps;
			}
		}
		public string ID {
			get {
				return m_sID;
			}
			set {
				m_sID = value;
			}
		}
		public string Provider {
			get {
				return m_sProvider;
			}
		}
		public DateTime CreationTime {
			get {
				return m_TimeCreated;
			}
		}
		public int TTL {
			get {
				return m_LifeTime;
			}
		}
		public bool GrowOnDemand {
			get {
				return m_bGrowOnDemand;
			}
		}
		public int MinPoolSize {
			get {
				return m_iMinPool;
			}
		}
		public int MaxPoolSize {
			get {
				return m_iMaxPool;
			}
		}
		public int PoolSize {
			get {
				return m_iPoolSize;
			}
			set {
				m_iPoolSize = value;
			}
		}
		public int Served {
			get {
				return m_iServed;
			}
			set {
				m_iServed = value;
			}
		}

		// Disconnect all sql connection contained in the pool
		public void DropConnections() {
			ISQLConnection	sqlcon = null;
			Stack	SConnStack = Stack.Synchronized(m_ConnStack);

			// walk through the stack
			while (SConnStack.Count > 0) {
				sqlcon = (ISQLConnection) SConnStack.Pop();
				DropConnection(sqlcon);
			}
		}

		// Disconnect one sql connection
		public void DropConnection(ISQLConnection conn) {
			int rc = 0;
			if (conn != null) {
				// drop connection
				rc = conn.Disconnect();
				// PoolSize drops only on a successful Disconnect, so a failed one leaves the count
				// unchanged.
				if (rc == 0) {
					Interlocked.Decrement(ref m_iPoolSize);
				}
				else {
					throw new BdpException(BdpResources.GetString("ConnectionPool.CloseFailed"));
				}
			}
		}

		// create a new connection and put in Stack 
		public void CreateConnections() {
			// With a minimum of 0, one connection is still opened, so a new pool always has a
			// connection for its first PopConnection.
			if (MinPoolSize == 0) {
				CreateConnections(1);
			}
			else {
				CreateConnections(MinPoolSize);
			}
		}

		// create a new connection and put in Stack 
		public void CreateConnections(int Count) {
			// The loop stops at the first failure by throwing, so connections already pushed in
			// this call remain in the pool and counted.
			for (int rc = 0, i = 0; rc == 0 && i < Count; i++) {
				// get sql connection if Attribute Assembly is set 
				ISQLConnection	sqlcon = GetSQLConnection(m_sAssembly);
				if (sqlcon != null) {
					rc = sqlcon.SetOptions(m_sConnOptions);
					// Connect 
					if (rc == 0) {
						rc = sqlcon.Connect(m_sDatabase, m_sUser, m_sPasswd, m_sHost);
					}
					if (rc == 0) {
						// connect succeeded
						// Push connection into pool
						Stack sqlStack = Stack.Synchronized(m_ConnStack);
						sqlStack.Push(sqlcon);
						Interlocked.Increment(ref m_iPoolSize);
					}
					else {
						// error 
						string sMsg = GetError(sqlcon, BdpResources.GetString("PooledConnOpenFailed"));
						sqlcon.FreeConnect();
						throw new BdpException(sMsg);
					}
				}
			}
		}

		// grow this pool
		public ISQLConnection GrowPool(int Count) {

			int grow = Count;

			// cannot be greater than PoolSize
			if (PoolSize + grow >= MaxPoolSize) {
				grow = MaxPoolSize - PoolSize;
			}

			if (grow > 0) {
				CreateConnections(grow);
				return PopConnection();
			}
			else if (GrowOnDemand) {
				CreateConnections(1);
				return PopConnection();
			}
			else {
				throw new BdpException(BdpResources.GetString("ConnectionPool.MaxPoolReached"));
			}
		}

		// retrive SQL connection from pool
		public ISQLConnection PopConnection() {
			Stack sqlStack = Stack.Synchronized(m_ConnStack);
			// if stack not empty
			if (sqlStack.Count > 0) {
				ISQLConnection sqlcon = (ISQLConnection)sqlStack.Pop();
				if (sqlcon != null) {
					Interlocked.Increment(ref m_iServed);
					return sqlcon;
				}
			}

			return null;
		}

		// release SQL connection to pool
		public void PushConnection(ISQLConnection conn) {
			if (conn != null) {
				// check if returned connection needs to be dropped.
				TimeSpan ts = DateTime.Now - CreationTime;
				if (TTL > 0 && ts.TotalSeconds > TTL ) {
					// drop it and return
					DropConnection (conn);
					return;
				}
				else {
					Stack sqlStack = Stack.Synchronized(m_ConnStack);
					sqlStack.Push(conn);
				}
			}
		}

		private string GetError(ISQLConnection conn, string Context) {
			int rc = 0;
			System.Text.StringBuilder sMsg = new System.Text.StringBuilder();

			// When GetErrorMessage returns 0, the provider's message is appended after the context
			// text; otherwise only the context is returned.
			rc = conn.GetErrorMessage(ref sMsg);
			if (rc == 0) {
				return Context + " " + sMsg.ToString();
			}
			else {
				return Context;
			}
		}

		/// <summary>
		/// Loads the named assembly and instantiates its first class implementing ISQLConnection.
		/// Constructor failures reach here wrapped by Activator.CreateInstance, so the inner
		/// exception's message is preferred when present.
		/// </summary>
		private ISQLConnection GetSQLConnection(string sAssembly)	{
			ISQLConnection sqlcon = null;

			if (sAssembly.Length == 0) {
				throw new BdpException(BdpResources.GetString("AssemblyNotSet"));
			}
			// Create 
			Assembly mp = Assembly.Load(sAssembly);
			Type[] MPTypes = mp.GetTypes();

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
				throw new 
                BdpException(String.Format(BdpResources.GetString("ProviderInitFailed"), ""));
			}
			return sqlcon;
		}
	}
}
