/*
 * Makes first use of the wrapper struct run the Unit type's static constructor, so unit-level
 * setup happens first.
 */
namespace Elrevia.Vcl.ComCtrls {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl;
    
    
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal partial struct TTVCompareWrapper {
        
        static TTVCompareWrapper() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
