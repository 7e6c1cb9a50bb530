/*
 * Provides the ADO.NET entry points for the Firebird driver: a provider factory with a shared
 * Instance that creates connections, and a connection type that reports its driver name. A
 * connection made by CreateConnection holds the factory that created it. Both classes report the
 * name "Firebird", which the driver and metadata-writer registrations elsewhere in this document
 * also use.
 */
namespace ZaldeTix
{
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitName("ZaldeTix.AdoDbxFirebirdClientProvider")]
    public class TAdoDbxFirebirdProviderFactory : TAdoDbxProviderFactory
    {
        /// <summary>
        /// Created during type initialization with a context from TDBXDriverHelp. The constructor
        /// is protected internal, so code outside the assembly reaches the factory through this
        /// field.
        /// </summary>
        public static TAdoDbxProviderFactory Instance = new TAdoDbxFirebirdProviderFactory( TDBXDriverHelp.CreateTDBXContext());

        public override string GetDriverName()
        {
            string Result;
            Result = "Firebird";
            return Result;
        }

        public override System.Data.Common.DbConnection CreateConnection()
        {
            System.Data.Common.DbConnection Result;
            // Passes this factory in, which ties the connection to the factory that created it.
            Result = new TAdoDbxFirebirdConnection( this);
            return Result;
        }

        protected internal TAdoDbxFirebirdProviderFactory( TDBXContext DbxContext) : base( DbxContext)
        {}
    }

    [Elrevia.Delphi.TUnitName("ZaldeTix.AdoDbxFirebirdClientProvider")]
    public class TAdoDbxFirebirdConnection : TAdoDbxConnection
    {
        protected override string GetDriverName()
        {
            string Result;
            Result = "Firebird";
            return Result;
        }

        public TAdoDbxFirebirdConnection() : base()
        {}

        public TAdoDbxFirebirdConnection( [In] string ConnectionString) : base( ConnectionString)
        {}

        public TAdoDbxFirebirdConnection( [In] TAdoDbxProviderFactory ConnectionFactory) : base( ConnectionFactory)
        {}
    }
}
