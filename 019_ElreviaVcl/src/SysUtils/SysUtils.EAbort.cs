/*
 * Gives the abort exception a class-reference object that records its type handle and builds new
 * instances. The static constructor stores one shared reference and then runs the exception's own
 * type initializer. Each Create overload forwards its arguments to the exception constructor with
 * the same parameters.
 */
namespace Elrevia.Vcl.SysUtils
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;

    public partial class EAbort : Exception
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaEAbort : Elrevia.Delphi.ClassReference
        {
            public MetaEAbort()
            {
                this.FInstanceTypeHandle = typeof(EAbort).TypeHandle;
            }
            
            static MetaEAbort()
            {
                // Set before EAbort's initializer is forced, so that initializer finds Instance
                // already assigned if it reads it.
                Instance = new MetaEAbort();
                RuntimeHelpers.RunClassConstructor(typeof(EAbort).TypeHandle);
            }
            
            public virtual object Create()
            {
                return new EAbort();
            }
            
            public virtual object Create(string message)
            {
                return new EAbort(message);
            }
            
            public virtual object Create(string message, Exception innerException)
            {
                return new EAbort(message, innerException);
            }
        }
    }
}
