/*
 * Metaclass for EComponentError, which derives straight from System.Exception, so its metaclass
 * extends ClassReference directly and sets no FClassParent. A static constructor publishes the
 * singleton, and the three virtual __Create overloads mirror the exception's constructors.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class EComponentError : System.Exception
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaEComponentError : Elrevia.Delphi.ClassReference
    {
        public MetaEComponentError()
        {
            FInstanceTypeHandle = typeof(EComponentError).TypeHandle;
        }
        static MetaEComponentError()
        {
            Instance = new EComponentError.MetaEComponentError();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EComponentError).TypeHandle);
        }
        /// <summary>
        /// Virtual, so a subclass metaclass may override it; a caller holding a MetaEComponentError
        /// reference then gets the subclass's exception instead.
        /// </summary>
        public virtual object __Create()
        {
            return new EComponentError();
        }
        public virtual object __Create(string message)
        {
            return new EComponentError(message);
        }
        public virtual object __Create(string message, Exception innerException)
        {
            return new EComponentError(message, innerException);
        }
    }
}
}
