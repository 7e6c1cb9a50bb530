using System.Data;
using Elrevia.Delphi;

namespace ZaldeTix
{
    /// <summary>
    /// Opening and closing: the connection string's settings become the DBX connection
    /// properties, and the DBX connection factory (dbxdrivers.ini/dbxconnections.ini, or the one
    /// set by set_ConnectionFactory) opens the connection by its ConnectionName, or by the
    /// DriverName of the string or of the provider factory that made this connection.
    /// </summary>
    public partial class TAdoDbxConnection
    {
        public override void Open()
        {
            if (FOpen && FDbxConnection != null)
                return;
            if (FDBXContext == null)
                FDBXContext = (FAdoConnectionFactory ?? TAdoDbxProviderFactory.Instance).FDbxContext;
            if (FConnectionFactory == null)
                FConnectionFactory = TDBXConnectionFactory.GetConnectionFactory();
            TDBXProperties Properties = new TDBXProperties();
            try
            {
                Properties.SetProperties(FConnectionString ?? "");
                if (string.IsNullOrEmpty(Properties["DriverName"]) && FAdoConnectionFactory != null)
                    Properties["DriverName"] = FAdoConnectionFactory.GetDriverName();
                string ConnectionName = Properties["ConnectionName"];
                if (!string.IsNullOrEmpty(ConnectionName) && string.IsNullOrEmpty(Properties["DriverName"]))
                {
                    FDbxConnection = FConnectionFactory.GetConnection(ConnectionName, Properties["User_Name"], Properties["Password"]);
                    FDriverName = FConnectionFactory.GetConnectionProperties(ConnectionName)["DriverName"];
                }
                else
                {
                    FDbxConnection = FConnectionFactory.GetConnection(Properties);
                    FDriverName = Properties["DriverName"];
                }
            }
            catch
            {
                // An opened DBX connection keeps the properties it was opened with.
                Properties.Free();
                throw;
            }
            FOpen = true;
            OnStateChange(FStateChangeOpen);
        }

        public override void Close()
        {
            if (FClonedConnection != null)
            {
                FClonedConnection.Close();
                FClonedConnection = null;
            }
            if (FDbxConnection != null)
            {
                TObjectHelper.Free(FDbxConnection);
                FDbxConnection = null;
            }
            if (FOpen)
            {
                FOpen = false;
                OnStateChange(FStateChangeClosed);
            }
        }
    }
}
