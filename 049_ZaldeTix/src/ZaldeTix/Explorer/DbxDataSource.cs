/*
 * Exposes the dbExpress driver and connection lists through ISQLDataSource by forwarding each call
 * to a DbxConnectionManager. The interface members are implemented explicitly, so callers reach
 * them only through ISQLDataSource. Creating an instance loads the INI files through the manager's
 * constructor, and Manager gives direct access to that manager.
 */
namespace ZaldeTix.Explorer
{
    using System;

    using ZaldeTix.Common;
    using ZaldeTix.Schema;
    using ZaldeTix.Provider;
    using System.Runtime.InteropServices;

	/// <summary>
	/// Summary description for DbxDataSource.
	/// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("384577E2-457E-3F09-BAED-5947E898EF38"), ComVisible(true)]
    public class DbxDataSource :
        ISQLDataSource
    {
        private DbxConnectionManager _manager;

		public DbxDataSource()
		{
            this._manager = new DbxConnectionManager();
        }

        #region ISQLDataSource Members

        string[] ISQLDataSource.GetProviders()
        {
            return _manager.GetProviderNames();
        }

        string[] ISQLDataSource.GetConnections(string providerName)
        {
            return _manager.GetConnectionNames(providerName);
        }

        string[] ISQLDataSource.GetDbObjectTypes(string providerName)
        {
            return _manager.GetDbObjectTypes(providerName);
        }

        #endregion

        public DbxConnectionManager Manager
        {
            get { return this._manager; }
        }
    }
}
