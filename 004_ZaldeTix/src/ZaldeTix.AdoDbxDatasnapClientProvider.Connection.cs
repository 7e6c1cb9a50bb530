/*
 * Connection class whose own behavior is reporting a fixed driver name string to its base class;
 * the three constructors pass their argument straight to the matching base constructor.
 */
namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitName("ZaldeTix.AdoDbxDatasnapClientProvider")]
    public partial class TAdoDbxDatasnapConnection : TAdoDbxConnection
    {
        protected override string GetDriverName()
        {
            return "Datasnap";
        }
        
        public TAdoDbxDatasnapConnection() : base()
        {
        }
        
        public TAdoDbxDatasnapConnection([System.Runtime.InteropServices.In] string ConnectionString) : base(ConnectionString)
        {
        }
        
        public TAdoDbxDatasnapConnection([System.Runtime.InteropServices.In] TAdoDbxProviderFactory ConnectionFactory) : base(ConnectionFactory)
        {
        }
        /// <summary>
        /// Forces the type initializer of the unit class to run before this connection type is
        /// first used.
        /// </summary>
        static TAdoDbxDatasnapConnection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxDatasnapClientProvider).TypeHandle);
        }
    }
}
