using ZaldeTix;

namespace Elrevia.Vcl.SqlExpr
{
    /// <summary>
    /// The SqlExpr unit, in no file; written from its callers (063's connection, driver and
    /// new-connection editors): the driver and connection registry files are the ones the DBX
    /// connection factory (005) reads, beside the program or where the registry key names them.
    /// </summary>
    public class Unit
    {
        public static string GetDriverRegistryFile(bool DesignMode)
        {
            TDBXIniFileConnectionFactory Factory = TDBXConnectionFactory.GetConnectionFactory() as TDBXIniFileConnectionFactory;
            return Factory == null ? "" : Factory.DriversFile;
        }

        /// <summary>The drivers of the driver registry file.</summary>
        public static void GetDriverNames(Elrevia.Vcl.Classes.TStrings List, bool DesignMode)
        {
            Elrevia.Vcl.DBConnAdmin.Unit.GetConnectionAdmin().GetDriverNames(List);
        }

        /// <summary>The connections of the connection registry file on DriverName (every one when empty).</summary>
        public static void GetConnectionNames(Elrevia.Vcl.Classes.TStrings List, string DriverName, bool DesignMode)
        {
            Elrevia.Vcl.DBConnAdmin.Unit.GetConnectionAdmin().GetConnectionNames(List, DriverName);
        }

        public static string GetConnectionRegistryFile(bool DesignMode)
        {
            TDBXIniFileConnectionFactory Factory = TDBXConnectionFactory.GetConnectionFactory() as TDBXIniFileConnectionFactory;
            return Factory == null ? "" : Factory.ConnectionsFile;
        }
    }
}

namespace Elrevia.Vcl.SqlConst
{
    /// <summary>The SqlConst unit: the SQL components' resource strings are looked up by its name.</summary>
    public class Unit
    {
    }
}

namespace Elrevia.Vcl.Db
{
    /// <summary>The DB unit, in no file; written from its callers: DatabaseError.</summary>
    public class Unit
    {
        public static void DatabaseError(string Message, System.ComponentModel.Component Component)
        {
            if (Component != null && Elrevia.Vcl.Classes.TComponentHelper.get_Name(Component) != "")
                Message = Elrevia.Vcl.Classes.TComponentHelper.get_Name(Component) + ": " + Message;
            throw new EDatabaseError(Message);
        }
    }

    public class EDatabaseError : System.Exception
    {
        public EDatabaseError(string Message) : base(Message)
        {
        }
    }
}
