/*
 * Implements ISQLSchemaCreate for a DbExpressConnection by delegating to the schema-creation
 * object of a separately opened BdpConnection. Init builds that connection from
 * ResolverConnectionString, opens it and asks it for metadata. When metadata comes back, Init
 * takes the schema creator from it. Each member then forwards to that creator. If the string is
 * null or no metadata came back, getters return null or false and the DDL operations do nothing.
 * The borrowed connection stays open until a caller invokes CloseBorrowedConnection, since nothing
 * else in the class closes it.
 */
namespace ZaldeTix.Explorer
{
	using System;
	using System.Data;

	using ZaldeTix.Common;
	using ZaldeTix.Provider;
	using ZaldeTix.Schema;

	public class DbxSchemaCreate : ISQLSchemaCreate
	{
		/// <summary>
		/// Read only in Init, for its ResolverConnectionString.
		/// </summary>
		private	DbExpressConnection		connection;
     	/// <summary>
     	/// Opened by Init and released only through CloseBorrowedConnection; it can be open even
     	/// while schemaCreate is null, if GetMetaData returned null.
     	/// </summary>
     	private	BdpConnection			borrowedConnection;
     	private	ISQLSchemaCreate		schemaCreate;
     	
    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Constructor/ConnDesc/*' />
    public DbxSchemaCreate(DbExpressConnection conn)
     	{
     		connection = conn;
     		Init();
		}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Method[@name="CloseBorrowedConnection"]/*' />
    public void CloseBorrowedConnection()
    {
    	// A second call does nothing, because the first call sets the field to null.
    	if (borrowedConnection != null)
    	{
    		// Checking State skips Close for a connection that is already closed; the field is
    		// cleared either way.
    		if (borrowedConnection.State == ConnectionState.Open)
    			borrowedConnection.Close();
    		borrowedConnection = null;
    	}
    }
      
    /// <summary>
    /// Initializes the <c>DbxSchemaCreate</c> instance.
    /// </summary>
    private void Init()
    {
    	if (connection.ResolverConnectionString != null)
    	{
    		borrowedConnection = new BdpConnection(connection.ResolverConnectionString);
    		// If Open throws, the exception leaves the constructor and the instance is never
    		// returned.
    		borrowedConnection.Open();
    		ISQLMetaData md = borrowedConnection.GetMetaData();

    		// Null metadata leaves schemaCreate null while the connection stays open, so
    		// CloseBorrowedConnection is still needed to release it.
    		if (md != null)
    			schemaCreate = md.GetSchemaCreate();
    	}
    }

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Property[@name="SchemaName" and @type="String"]/ConnDesc/*' />
	public string SchemaName
	{
	    get {
	    	if (schemaCreate != null)
	    		return schemaCreate.SchemaName;
	    	else
	    		return null;
	    }
	    set {
	    	// The name is kept only in the schema creator; with no creator the assignment is
	    	// dropped and the getter keeps returning null.
	    	if (schemaCreate != null)
	    		schemaCreate.SchemaName = value;
	    }
	}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Property[@name="BatchExecute" and @type="Boolean"]/ConnDesc/*' />
    public bool BatchExecute
	{
	    // BatchExecute and AutoCommitDDL are read-only here and report false, not null, when there
	    // is no schema creator.
	    get {
			if (schemaCreate != null)
	    		return schemaCreate.BatchExecute;
	    	else
	    		return false;
	    }
	}
	
    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Property[@name="AutoCommitDDL" and @type="Boolean"]/ConnDesc/*' />
    public bool AutoCommitDDL
	{
	    get {
			if (schemaCreate != null)
	    		return schemaCreate.AutoCommitDDL;
	    	else
	    		return false;
	    }
	}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Method[@name="GetDataTypes"]/*' />
    public DataTable GetDataTypes()
	{
	    if (schemaCreate != null)
	    	return schemaCreate.GetDataTypes();
	    else
	    	return null;
	}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Method[@name="GetDDL" and @version="2.0.0.0"]/*' />
    public string GetDDL(ObjectType ObjType, string ObjectName, string BaseObject,
		BdpColumnCollection bdpColumns)
	{
	    // This BdpColumnCollection overload returns one DDL string, while the DataTable overload
	    // below returns an array; both return null with no schema creator.
	    if (schemaCreate != null)
	    	return schemaCreate.GetDDL(ObjType, ObjectName, BaseObject, bdpColumns);
	    else
	    	return null;
	}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Method[@name="GetDDL" and @version="1.0.0.0"]/*' />
 	public string[] GetDDL(ObjectType ObjType, string ObjectName, string BaseObject,
		DataTable dataTable)
	{
	    if (schemaCreate != null)
	    	return schemaCreate.GetDDL(ObjType, ObjectName, BaseObject, dataTable);
	    else
	    	return null;
	}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Method[@name="CreateObject" and @version="2.0.0.0"]/*' />
	public void CreateObject(ObjectType ObjType, string ObjectName, string BaseObject,
		BdpColumnCollection bdpColumns)
	{
	    // Nothing is returned either way, so when there is no schema creator, object creation
	    // silently does nothing and the caller gets no signal.
	    if (schemaCreate != null)
    		schemaCreate.CreateObject(ObjType, ObjectName, BaseObject, bdpColumns);
	}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Method[@name="CreateObject" and @version="1.0.0.0"]/*' />
	public void CreateObject(ObjectType ObjType, string ObjectName, string BaseObject,
		DataTable dataTable)
	{
	    if (schemaCreate != null)
    		schemaCreate.CreateObject(ObjType, ObjectName, BaseObject, dataTable);
	}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Method[@name="DropObject"]/*' />
	public void DropObject(ObjectType ObjType, string ObjectName, string BaseObject)
	{
	    // Dropping follows the same rule: with no schema creator the call does nothing.
	    if (schemaCreate != null)
    		schemaCreate.DropObject(ObjType, ObjectName, BaseObject);
	}
	
    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Method[@name="ReadSQLTypeMapping"]/*' />
    public void ReadSQLTypeMapping(string FileName)
	{
		//Not supported by DBX.
	}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Method[@name="WriteSQLTypeMapping"]/*' />
    public void WriteSQLTypeMapping(string FileName, bool bDefault)
	{
		//Not supported by DBX.
	}

    /// <include file='Explorer.xml' path='Explorer/Class[@name="DbxSchemaCreate"]/Method[@name="FillSQLTypeMapping"]/*' />
    public DataTable FillSQLTypeMapping(string Destination, bool bDefault)
	{
	    // ReadSQLTypeMapping and WriteSQLTypeMapping have empty bodies, but filling the type
	    // mapping is forwarded to the schema creator.
	    if (schemaCreate != null)
    		return schemaCreate.FillSQLTypeMapping(Destination, bDefault);
	    else
    		return null;
	}
	}
}
