/*
 * Metaclass for EFileStreamError, sitting between MetaEStreamError and file stream error
 * metaclasses such as MetaEFCreateError, which name this singleton as their FClassParent. Its
 * __Create overloads override the stream error ones.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class EFileStreamError : EStreamError
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaEFileStreamError : EStreamError.MetaEStreamError
    {
        public MetaEFileStreamError()
        {
            FInstanceTypeHandle = typeof(EFileStreamError).TypeHandle;
            FClassParent = EStreamError.MetaEStreamError.Instance;
        }
        static MetaEFileStreamError()
        {
            Instance = new EFileStreamError.MetaEFileStreamError();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EFileStreamError).TypeHandle);
        }
        /// <summary>
        /// Override of MetaEStreamError.__Create: a caller holding a MetaEStreamError reference to
        /// this singleton gets an EFileStreamError, and __Create("disk full") likewise returns an
        /// EFileStreamError carrying that message.
        /// </summary>
        public override object __Create()
        {
            return new EFileStreamError();
        }
        public override object __Create(string message)
        {
            return new EFileStreamError(message);
        }
        public override object __Create(string message, Exception innerException)
        {
            return new EFileStreamError(message, innerException);
        }
    }
}
}
