/*
 * Metaclass for EFilerError and the parent metaclass of MetaEClassNotFound and MetaEInvalidImage.
 * It links itself to MetaEStreamError's singleton and overrides the three __Create overloads, so
 * each returns an EFilerError built from the same arguments.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class EFilerError : EStreamError
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaEFilerError : EStreamError.MetaEStreamError
    {
        public MetaEFilerError()
        {
            FInstanceTypeHandle = typeof(EFilerError).TypeHandle;
            // Walking FClassParent from here reaches MetaEStreamError, a root metaclass with no
            // parent of its own.
            FClassParent = EStreamError.MetaEStreamError.Instance;
        }
        static MetaEFilerError()
        {
            Instance = new EFilerError.MetaEFilerError();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EFilerError).TypeHandle);
        }
        public override object __Create()
        {
            return new EFilerError();
        }
        public override object __Create(string message)
        {
            return new EFilerError(message);
        }
        /// <summary>
        /// Passes both the message and the cause to EFilerError's two-argument constructor,
        /// following the System.Exception pattern.
        /// </summary>
        public override object __Create(string message, Exception innerException)
        {
            return new EFilerError(message, innerException);
        }
    }
}
}
