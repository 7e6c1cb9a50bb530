/*
 * Ensures the Unit type's static constructor has run before the node cache struct is first used.
 */
namespace Elrevia.Vcl.ComCtrls {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl;
    
    
    [StructLayoutAttribute(LayoutKind.Auto)]
    public partial struct TNodeCache {
        
        static TNodeCache() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
