/*
 * Provides the class reference for the operating-system error exception. It records EOSError's
 * type handle and keeps one shared instance made in the static constructor. It creates new
 * exceptions through three Create overloads that match the exception's constructors by message and
 * inner exception.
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

    public partial class EOSError : Exception
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaEOSError : Elrevia.Delphi.ClassReference
        {
            public MetaEOSError()
            {
                this.FInstanceTypeHandle = typeof(EOSError).TypeHandle;
            }
            
            /// <summary>
            /// Runs once before first use of the class; Instance is stored before EOSError's
            /// initializer is forced, so that initializer finds it set if it reads it.
            /// </summary>
            static MetaEOSError()
            {
                Instance = new MetaEOSError();
                RuntimeHelpers.RunClassConstructor(typeof(EOSError).TypeHandle);
            }
            
            public virtual object Create()
            {
                return new EOSError();
            }
            
            public virtual object Create(string message)
            {
                return new EOSError(message);
            }
            
            public virtual object Create(string message, Exception innerException)
            {
                return new EOSError(message, innerException);
            }
        }
    }
}
