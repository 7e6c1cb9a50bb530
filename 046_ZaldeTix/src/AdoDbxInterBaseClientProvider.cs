/*
 * Exposes the InterBase driver through the provider-factory and connection classes of the
 * ADO-style DBX layer. The first use of either class runs the AdoDbxInterBaseClientProvider static
 * constructor. That constructor initializes the listed units, including DbxInterbase, before
 * calling its own empty Initialization, so the "InterBase" driver class is registered before any
 * factory or connection is built. The shared Instance factory passes itself to each connection it
 * creates.
 */
namespace ZaldeTix
{
    using System.Data.Common;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using ZaldeTix.Units;

    [TUnitName("ZaldeTix.AdoDbxInterBaseClientProvider")]
    public class TAdoDbxInterBaseProviderFactory : TAdoDbxProviderFactory
    {
        /// <summary>
        /// One shared factory, built once in the static constructor with a new context from
        /// TDBXDriverHelp.CreateTDBXContext.
        /// </summary>
        public static TAdoDbxProviderFactory Instance;

        // static field init
        static TAdoDbxInterBaseProviderFactory()
        {
            // Runs first so that the dependent units are initialized before the factory below is
            // constructed.
            RuntimeHelpers.RunClassConstructor(typeof(AdoDbxInterBaseClientProvider).TypeHandle);
            Instance = new TAdoDbxInterBaseProviderFactory(TDBXDriverHelp.CreateTDBXContext());
        }
        // end of static field init

        protected internal TAdoDbxInterBaseProviderFactory(TDBXContext DbxContext)
            : base(DbxContext)
        {

        }

        public override string GetDriverName()
        {
            string Result;
            // The connection class returns the same name, and both match the key that DbxInterbase
            // registers.
            Result = "InterBase";
            return Result;
        }

        public override DbConnection CreateConnection()
        {
            DbConnection Result;
            // Passes this factory, so each connection is tied to the factory that created it, such
            // as Instance.
            Result = new TAdoDbxInterBaseConnection(this);
            return Result;
        }
    }

    [TUnitName("ZaldeTix.AdoDbxInterBaseClientProvider")]
    public class TAdoDbxInterBaseConnection : TAdoDbxConnection
    {
        protected override string GetDriverName()
        {
            string Result;
            Result = "InterBase";
            return Result;
        }

        public TAdoDbxInterBaseConnection()
            : base()
        {

        }

        public TAdoDbxInterBaseConnection(string ConnectionString)
            : base(ConnectionString)
        {

        }

        public TAdoDbxInterBaseConnection(TAdoDbxProviderFactory ConnectionFactory)
            : base(ConnectionFactory)
        {

        }

        // static field init
        static TAdoDbxInterBaseConnection()
        {
            // Runs the unit chain even when a connection is created without first touching the
            // factory.
            RuntimeHelpers.RunClassConstructor(typeof(AdoDbxInterBaseClientProvider).TypeHandle);
        }
        // end of static field init

    }
}

namespace ZaldeTix.Units
{
    using System.Runtime.CompilerServices;

    public sealed class AdoDbxInterBaseClientProvider
    {

        // static field init
        static AdoDbxInterBaseClientProvider()
        {
            RuntimeHelpers.RunClassConstructor(typeof(AdoDbxInterBaseClientProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AdoDbxClientProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DbxInterbase).TypeHandle);
            // Called last, after the static constructor of every listed unit has run.
            AdoDbxInterBaseClientProvider.Initialization();
        }
        // end of static field init

        public static void Initialization()
        {
        }
    }
}
