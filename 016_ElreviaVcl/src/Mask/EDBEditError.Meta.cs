namespace Elrevia.Vcl.Mask {
    
    /// <summary>EDBEditError's class reference, as its class methods name it.</summary>
    public partial class EDBEditError {
        
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class rj : Elrevia.Delphi.ClassReference {
            
            public rj() {
                FInstanceTypeHandle = typeof(EDBEditError).TypeHandle;
            }
        }
    }
}
