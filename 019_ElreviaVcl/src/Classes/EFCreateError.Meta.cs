/*
 * Metaclass for EFCreateError, a file stream error. Its instance constructor records the type
 * handle and links to MetaEFileStreamError's singleton as its parent. Its static constructor
 * stores the singleton and then forces EFCreateError's own static initializer to run.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class EFCreateError : EFileStreamError
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaEFCreateError : EFileStreamError.MetaEFileStreamError
    {
        public MetaEFCreateError()
        {
            FInstanceTypeHandle = typeof(EFCreateError).TypeHandle;
            FClassParent = EFileStreamError.MetaEFileStreamError.Instance;
        }
        static MetaEFCreateError()
        {
            // Instance is set before RunClassConstructor, so anything EFCreateError's static
            // initializer reads from Instance is already assigned.
            Instance = new EFCreateError.MetaEFCreateError();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EFCreateError).TypeHandle);
        }
        public override object __Create()
        {
            return new EFCreateError();
        }
        public override object __Create(string message)
        {
            return new EFCreateError(message);
        }
        public override object __Create(string message, Exception innerException)
        {
            return new EFCreateError(message, innerException);
        }
    }
}
}
