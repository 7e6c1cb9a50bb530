/*
 * Provides an ADO.NET-style factory and connection for the Informix driver. A single factory,
 * built in the static constructor, creates connections that each carry a reference back to that
 * factory. The factory and the connection both report the driver name "Informix". Both types force
 * the AdoDbxInformixClientProvider unit before anything else, and that unit in turn forces the
 * DbxInformix unit, which registers the driver class.
 */
namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.AdoDbxInformixClientProvider")]
    public class TAdoDbxInformixProviderFactory : TAdoDbxProviderFactory
    {
        /// <summary>
        /// Set once by the static constructor. Because it is a public field, any assignment to it
        /// replaces the factory for all later readers.
        /// </summary>
        public static TAdoDbxProviderFactory Instance;

        static TAdoDbxInformixProviderFactory()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxInformixClientProvider).TypeHandle);

            // The unit setup above runs first, so driver registration is already in place when
            // this factory is built. The context returned by TDBXDriverHelp.CreateTDBXContext is
            // cast to TDBXContext.
            Instance = new TAdoDbxInformixProviderFactory((TDBXContext) TDBXDriverHelp.CreateTDBXContext());
        }

        public override string GetDriverName()
        {
            string ao = ("Informix");
            return ao;
        }

        /// <summary>
        /// Each call returns a new connection bound to this factory, typed as the base
        /// DbConnection.
        /// </summary>
        public override global::System.Data.Common.DbConnection CreateConnection()
        {
            global::System.Data.Common.DbConnection ao = (global::System.Data.Common.DbConnection) new TAdoDbxInformixConnection((TAdoDbxProviderFactory) this);
            return ao;
        }

        /// <summary>
        /// Protected internal, so outside this assembly and its subclasses the only way to get a
        /// factory is Instance.
        /// </summary>
        protected internal TAdoDbxInformixProviderFactory(TDBXContext DbxContext) : base(DbxContext)
        { // Constructor
        }
  
    }

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.AdoDbxInformixClientProvider")]
    public class TAdoDbxInformixConnection : TAdoDbxConnection
    {
        public TAdoDbxInformixConnection() : base(  )
        { // Constructor
        }

        public TAdoDbxInformixConnection([global::System.Runtime.InteropServices.In] string ConnectionString) : base(ConnectionString)
        { // Constructor
        }

        /// <summary>
        /// This is the constructor that CreateConnection uses, passing the factory itself. The
        /// other two constructors also add nothing to their base.
        /// </summary>
        public TAdoDbxInformixConnection([global::System.Runtime.InteropServices.In] TAdoDbxProviderFactory ConnectionFactory) : base(ConnectionFactory)
        { // Constructor
        }
  
        /// <summary>
        /// Returns the same "Informix" string as the factory's GetDriverName. Change both together
        /// so a connection and its factory agree.
        /// </summary>
        protected override string GetDriverName()
        {
            string ao = ("Informix");
            return ao;
        }

        static TAdoDbxInformixConnection()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxInformixClientProvider).TypeHandle);
        }
    }
}

namespace ZaldeTix.Units
{
    public sealed class AdoDbxInformixClientProvider
    {
        /// <summary>
        /// Forcing the DbxInformix unit here means any code that touches the ADO provider types
        /// also triggers the Informix driver registration.
        /// </summary>
        static AdoDbxInformixClientProvider()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxInformixClientProvider).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXCommon).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DbxInformix).TypeHandle);
            Initialization();
        }

        public static void Initialization()
        {
        }
    }
}
