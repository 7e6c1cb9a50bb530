/*
 * Picks the client driver for a driver definition. Load reads its "DriverUnit" property and builds
 * a TDBXClientDriver only for DBXClient or DBXDatasnap. Any other value gives null.
 */
namespace ZaldeTix {
    using Elrevia.Delphi;
    using ZaldeTix;
    using Elrevia.Vcl.Units;
    using Elrevia.Vcl;
    using Elrevia.Delphi.Units;
    using ZaldeTix.Units;
    
    
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXClient")]
    public class TDBXClientDriverLoader : TDBXDriverLoader {
        
        public TDBXClientDriverLoader() {
        }
        
        public override TDBXDriver Load(TDBXDriverDef DriverDef) {
            TDBXDriver result;
            string sDriverUnit = DriverDef.FDriverProperties["DriverUnit"];
            // SameText ignores case, so "dbxdatasnap" or "DBXCLIENT" also select the client
            // driver.
            if ((Elrevia.Vcl.Units.SysUtils.SameText(sDriverUnit, "DBXClient") || Elrevia.Vcl.Units.SysUtils.SameText(sDriverUnit, "DBXDatasnap"))) {
                result = new TDBXClientDriver(DriverDef);
            }
            else {
                result = null;
            }
            return result;
        }
        
        static TDBXClientDriverLoader() {
            // Runs the ZaldeTix.Units.DBXClient type initializer the first time this loader type
            // is touched.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXClient).TypeHandle);
        }
    }
}
