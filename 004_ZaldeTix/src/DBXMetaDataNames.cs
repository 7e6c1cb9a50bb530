/*
 * Groups string constants into plain classes that have no methods or state, so callers can name
 * administrative methods, column names and lifecycle values by symbol instead of repeating
 * literals. Because these are const, any code that reads them compiles the literal in, so changing
 * a value means rebuilding every caller.
 */
namespace ZaldeTix
{
    /// <summary>
    /// Each value is its member name prefixed with DSAdmin and a dot, giving a qualified
    /// Class.Method string.
    /// </summary>
    public class TDSAdminMethods
    {
        public const string CreateServerClasses = "DSAdmin.CreateServerClasses";

        public const string CreateServerMethods = "DSAdmin.CreateServerMethods";

        public const string FindClasses = "DSAdmin.FindClasses";

        public const string FindMethods = "DSAdmin.FindMethods";

        public const string FindPackages = "DSAdmin.FindPackages";

        public const string GetPlatformName = "DSAdmin.GetPlatformName";

        public const string GetServerClasses = "DSAdmin.GetServerClasses";

        public const string GetServerMethods = "DSAdmin.GetServerMethods";

        public const string GetServerMethodParameters = "DSAdmin.GetServerMethodParameters";

        public const string DropServerClasses = "DSAdmin.DropServerClasses";

        public const string DropServerMethods = "DSAdmin.DropServerMethods";

        public const string GetDatabaseConnectionProperties = "DSAdmin.GetDatabaseConnectionProperties";
    }

    /// <summary>
    /// Each value spells its own member name exactly.
    /// </summary>
    public class TDSCacheColumns
    {
        public const string CacheName = "CacheName";

        public const string MaxReaders = "MaxReaders";

        public const string MaxReaderBytes = "MaxReaderBytes";

        public const string MaxLifeTime = "MaxLifeTime";

        public const string CacheData = "CacheData";

        public const string HitCount = "HitCount";

        public const string MissCount = "MissCount";

        public const string ExpirationCount = "ExpirationCount";
    }

    public class TDSClassColumns
    {
        public const string PackageName = "PackageName";

        /// <summary>
        /// Unlike its neighbours, the value here differs from the member name: the string is
        /// ClassName, not ServerClassName.
        /// </summary>
        public const string ServerClassName = "ClassName";

        public const string RoleName = "RoleName";

        public const string LifeCycle = "LifeCycle";
    }

    public class TDSConnectionColumns
    {
        public const string ConnectionName = "ConnectionName";

        public const string ConnectionProperties = "ConnectionProperties";

        public const string DriverName = "DriverName";

        public const string DriverProperties = "DriverProperties";
    }

    /// <summary>
    /// Holds three fixed values, each equal to its member name.
    /// </summary>
    public class TDSLifeCycle
    {
        public const string Server = "Server";

        public const string Session = "Session";

        public const string Invocation = "Invocation";
    }
}
