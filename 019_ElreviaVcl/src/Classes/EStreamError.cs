/*
 * Root metaclass of the stream error chain: EStreamError extends System.Exception, so
 * MetaEStreamError extends ClassReference and leaves FClassParent unset. Its three __Create
 * overloads are virtual, and the filer and file stream error metaclasses override them.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class EStreamError : System.Exception
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaEStreamError : Elrevia.Delphi.ClassReference
    {
        public MetaEStreamError()
        {
            FInstanceTypeHandle = typeof(EStreamError).TypeHandle;
        }
        static MetaEStreamError()
        {
            Instance = new EStreamError.MetaEStreamError();
            // Runs EStreamError's static initializer now, after Instance is assigned, rather than
            // waiting for the type's first use.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EStreamError).TypeHandle);
        }
        public virtual object __Create()
        {
            return new EStreamError();
        }
        public virtual object __Create(string message)
        {
            return new EStreamError(message);
        }
        public virtual object __Create(string message, Exception innerException)
        {
            return new EStreamError(message, innerException);
        }
    }
}
}
