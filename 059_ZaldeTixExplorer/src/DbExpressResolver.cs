/*
 * Implements ISQLResolver for a DbExpressConnection by passing every call to a resolver taken from
 * a second, separately opened BdpConnection. The constructor runs Init, which builds that
 * connection from the wrapped connection's ResolverConnectionString, opens it and asks it for its
 * resolver. When the string is null, no connection is opened and resolver stays null. In that case
 * every getter and SQL-building method returns null and every setter discards its value, so
 * callers get null rather than an exception.
 */
namespace ZaldeTix.Explorer
{
	using System;
	using System.Data;

	using ZaldeTix.Common;
	using ZaldeTix.Provider;
	using ZaldeTix.Schema;

	public class DbExpressResolver : ISQLResolver
	{
		/// <summary>
		/// The wrapped connection; only its ResolverConnectionString is read, and only once, in
		/// Init.
		/// </summary>
		private	DbExpressConnection		connection;
		/// <summary>
		/// Owned by this instance: it is opened in Init and kept open for the object's whole
		/// lifetime so the resolver has a live connection.
		/// </summary>
		private	BdpConnection			resolverConnection;
		/// <summary>
		/// Assigned only in Init and never reassigned, so each member checks it for null on every
		/// call.
		/// </summary>
		private	ISQLResolver			resolver;
		private String					quotePrefix = "";
		private String					quoteSuffix = "";
		private String[]				readOnly;
		private String[]				excludeFilter;
		private DataRow					row;
      
    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbExpressResolver"]/Constructor/ConnDesc/*' />
		public DbExpressResolver(DbExpressConnection conn)
		{
			connection = conn;
			// Init must run here because it is the only place resolver is assigned.
			Init();
		}
      
    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbExpressResolver"]/Destructor/ConnDesc/*' />
    ~DbExpressResolver()
    {
			// This runs on the finalizer thread at collection time, so the resolver connection can
			// stay open long after the last call; the null check covers instances built without a
			// resolver connection string.
			if (resolverConnection != null)
				resolverConnection.Close();
    }
		
    /// <summary>
    /// Initializes the <c>DbExpressResolver</c> instance.
    /// </summary>
    private void Init()
		{
			if (connection.ResolverConnectionString != null)
			{
				resolverConnection = new BdpConnection(connection.ResolverConnectionString);
				// Open comes before GetResolver, so the resolver is taken from an open connection;
				// if Open throws, the exception leaves the constructor and no instance is
				// returned.
				resolverConnection.Open();
				resolver = resolverConnection.GetResolver();
			}
		}
			
    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbExpressResolver"]/Property[@name="QuotePrefix" and @type="String"]/ConnDesc/*' />
     public string QuotePrefix
		{
	    get {
	    	// With no ResolverConnectionString, QuotePrefix reads as null, and assigning it has no
	    	// visible effect.
	    	if (resolver != null)
	    		return resolver.QuotePrefix;
	    	else
	    		return null;
	    }
	    set {
	    	// The value is stored only in the resolver, so it is lost when there is none.
	    	if (resolver != null)
	    		resolver.QuotePrefix = value;
	    }
		}
			
    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbExpressResolver"]/Property[@name="QuoteSuffix" and @type="String"]/ConnDesc/*' />
     public string QuoteSuffix
		{
	    get {
	    	if (resolver != null)
	    		return resolver.QuoteSuffix;
	    	else
	    		return null;
	    }
	    set {
	    	if (resolver != null)
	    		resolver.QuoteSuffix = value;
	    }
		}
			
    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbExpressResolver"]/Property[@name="ReadOnly" and @type="String[]"]/ConnDesc/*' />
     public string[] ReadOnly
		{
	    get {
	    	if (resolver != null)
	    		return resolver.ReadOnly;
	    	else
	    		return null;
	    }
	    set {
	    	if (resolver != null)
	    		resolver.ReadOnly = value;
	    }
		}
			
    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbExpressResolver"]/Property[@name="ExcludeFilter" and @type="String[]"]/ConnDesc/*' />
     public string[] ExcludeFilter
		{
	    get {
	    	if (resolver != null)
	    		return resolver.ExcludeFilter;
	    	else
	    		return null;
	    }
	    set {
	    	if (resolver != null)
	    		resolver.ExcludeFilter = value;
	    }
		}
			
    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbExpressResolver"]/Property[@name="Row" and @type="DataRow"]/ConnDesc/*' />
		public DataRow Row
		{
	    get {
	    	if (resolver != null)
	    		return resolver.Row;
	    	else
	    		return null;
	    }
	    set {
	    	if (resolver != null)
	    		resolver.Row = value;
	    }
		}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbExpressResolver"]/Method[@name="GetInsertSQL"]/*' />
		public string GetInsertSQL(IDbConnection Conn, IDbCommand Command, DataRowCollection columns, string TableName)
		{
	    // Arguments pass through unchanged, and null is returned when there is no resolver, so a
	    // caller cannot tell that case from a resolver that itself returned null.
	    if (resolver != null)
	    	return resolver.GetInsertSQL(Conn, Command, columns, TableName);
	    else
	    	return null;
		}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbExpressResolver"]/Method[@name="GetUpdateSQL"]/*' />
		public string GetUpdateSQL(IDbConnection Conn, IDbCommand Command, DataRowCollection columns, string TableName, 
			BdpUpdateMode UpdateMode)
		{
	    // UpdateMode is forwarded as given and is not interpreted here.
	    if (resolver != null)
	    	return resolver.GetUpdateSQL(Conn, Command, columns, TableName, UpdateMode);
	    else
	    	return null;
		}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbExpressResolver"]/Method[@name="GetDeleteSQL"]/*' />
		public string GetDeleteSQL(IDbConnection Conn, IDbCommand Command, DataRowCollection columns, string TableName,
			BdpUpdateMode UpdateMode)
		{
	    if (resolver != null)
	    	return resolver.GetDeleteSQL(Conn, Command, columns, TableName, UpdateMode);
	    else
	    	return null;
		}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbExpressResolver"]/Method[@name="GetSelectSQL"]/*' />
		public string GetSelectSQL(IDbConnection Conn, DataRowCollection columns, string TableName)
		{
	    // No IDbCommand is taken here, which matches the resolver's GetSelectSQL signature.
	    if (resolver != null)
	    	return resolver.GetSelectSQL(Conn, columns, TableName);
	    else
	    	return null;
		}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbExpressResolver"]/Method[@name="GetRefreshSQL"]/*' />
    public string GetRefreshSQL(IDbConnection Conn, IDbCommand Command, DataRowCollection columns, string TableName)
		{
	    if (resolver != null)
	    	return resolver.GetRefreshSQL(Conn, Command, columns, TableName);
	    else
	    	return null;
		}
	}
}
