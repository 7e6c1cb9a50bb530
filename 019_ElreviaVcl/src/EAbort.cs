/*
 * Supplies a class-reference object for EAbort. The nested ClassType, a ClassReference, stores
 * EAbort's runtime type handle and exposes factories that build a new EAbort through each of its
 * three constructor shapes, returning it typed as object. Its static constructor runs once, keeps
 * a single instance in afo, and then forces EAbort's own type initializer.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class EAbort : Exception
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : ClassReference
        {
            
            public ClassType()
            {
                FInstanceTypeHandle = typeof(EAbort).TypeHandle;
            }
            static ClassType()
            {
                afo = new EAbort.ClassType();
                // Because this runs after afo is set, EAbort's static setup already finds afo
                // assigned.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EAbort).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                object result = new EAbort();
                return result;
            }
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object result = new EAbort(message);
                return result;
            }
            public virtual object __n44d8890f883820620ec58307(string message, System.Exception innerException)
            {
                object result = new EAbort(message, innerException);
                return result;
            }
        }
    }
}
