/*
 * Defines an arithmetic exception for invalid arguments, along with a class-reference object that
 * creates it. The three constructors pass their arguments straight to ArithmeticException.
 * MetaEInvalidArgument keeps the exception's type handle and has one Create overload per
 * constructor, so a caller holding the reference can raise the exception without naming its type.
 */
namespace Elrevia.Vcl.Math
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;

    public partial class EInvalidArgument : ArithmeticException
    {
        public EInvalidArgument() : base() { }
        public EInvalidArgument(string message) : base(message) { }
        public EInvalidArgument(string message, Exception innerException) : base(message, innerException) { }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaEInvalidArgument : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// Shared reference, set by the static constructor below before any code can read this
            /// field.
            /// </summary>
            public static MetaEInvalidArgument Instance;

            public MetaEInvalidArgument()
            {
                this.FInstanceTypeHandle = typeof(EInvalidArgument).TypeHandle;
            }
            
            static MetaEInvalidArgument()
            {
                Instance = new MetaEInvalidArgument();
                RuntimeHelpers.RunClassConstructor(typeof(EInvalidArgument).TypeHandle);
            }
            
            public virtual object Create()
            {
                return new EInvalidArgument();
            }
            
            public virtual object Create(string message)
            {
                return new EInvalidArgument(message);
            }
            
            public virtual object Create(string message, Exception innerException)
            {
                return new EInvalidArgument(message, innerException);
            }
        }
    }
}
