/*
 * Declares the class reference of TCustomCombo. The static constructor creates the shared instance
 * cqp first and then forces TCustomCombo's own static initialisation. Each instance points its
 * parent at TCustomListControl.lt.cqq.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.StdCtrls
{
    public abstract partial class TCustomCombo
    {
        /// <summary>The class reference of TCustomCombo, as its descendants name it (written from them).</summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public class ls : TCustomListControl.lt
        {
            public static ls cqp;

            public ls()
            {
                FInstanceTypeHandle = typeof(TCustomCombo).TypeHandle;
                // The parent link is read from lt's shared instance when this object is built.
                FClassParent = TCustomListControl.lt.cqq;
            }

            static ls()
            {
                cqp = new ls();
                // Runs only after cqp is assigned, so anything TCustomCombo's static
                // initialisation reads finds the reference already present.
                RuntimeHelpers.RunClassConstructor(typeof(TCustomCombo).TypeHandle);
            }
        }
    }
}
