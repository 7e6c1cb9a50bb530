/*
 * Provides an ADO.NET DbProviderFactory for the "Datasnap" driver. The static constructor builds
 * one shared Instance from a new DBX context. Each CreateConnection call returns a new
 * TAdoDbxDatasnapConnection tied to that factory.
 */
namespace ZaldeTix {
    using Elrevia.Delphi;
    using ZaldeTix;
    using Elrevia.Vcl.Units;
    using Elrevia.Vcl;
    using Elrevia.Delphi.Units;
    using System.Data.Common;
    using ZaldeTix.Units;
    
    
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.AdoDbxDatasnapClientProvider")]
    public class TAdoDbxDatasnapProviderFactory : TAdoDbxProviderFactory {
        
        static TAdoDbxDatasnapProviderFactory() {
            // Runs the ZaldeTix.Units.AdoDbxDatasnapClientProvider type initializer before
            // Instance is created, so that unit is initialized by the time the factory is
            // constructed.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxDatasnapClientProvider).TypeHandle);
            Instance = new TAdoDbxDatasnapProviderFactory(ZaldeTix.TDBXDriverHelp.CreateTDBXContext());
        }
        
        public static TAdoDbxProviderFactory Instance;
        
        public override string GetDriverName() {
            string result = "Datasnap";
            return result;
        }
        
        public override global::System.Data.Common.DbConnection CreateConnection() {
            global::System.Data.Common.DbConnection result = new ZaldeTix.TAdoDbxDatasnapConnection(this);
            return result;
        }
        
        protected internal TAdoDbxDatasnapProviderFactory(TDBXContext DbxContext) : 
                base(DbxContext) {
        }
    }
}
