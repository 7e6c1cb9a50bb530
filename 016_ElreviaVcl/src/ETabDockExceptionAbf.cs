/*
 * Creates ETabDockException instances through a metaclass object, so code that holds a class
 * reference instead of the type itself can still raise this exception. The static constructor
 * stores one MetaETabDockException in beq and then forces the exception type's own static
 * initializer to run.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.DockTabSet
{
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.DockTabSet")]
    public partial class ETabDockException : System.Exception
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaETabDockException : ClassReference
        {
            public MetaETabDockException() { FInstanceTypeHandle = typeof(ETabDockException).TypeHandle; }
            static MetaETabDockException() { beq = new MetaETabDockException(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ETabDockException).TypeHandle); }
            /// <summary>
            /// Each overload of this factory passes its arguments to the matching exception
            /// constructor and returns the new exception typed as object, so callers must cast it.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object ReturnValue = new ETabDockException();
                return ReturnValue;
            }

            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object ReturnValue = new ETabDockException(message);
                return ReturnValue;
            }

            public virtual object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object ReturnValue = new ETabDockException(message, innerException);
                return ReturnValue;
            }
        }
    }
}
