/*
 * Metaclass for EClassNotFound: a singleton object that knows the exception's type handle and its
 * parent metaclass, and builds new instances through virtual __Create overloads, so code holding
 * only a class reference can still raise the matching exception.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class EClassNotFound : EFilerError
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaEClassNotFound : EFilerError.MetaEFilerError
    {
        public MetaEClassNotFound()
        {
            FInstanceTypeHandle = typeof(EClassNotFound).TypeHandle;
            // Points at MetaEFilerError's singleton, so walking FClassParent from here climbs to
            // EFilerError and then to EStreamError, whose metaclass sets no parent.
            FClassParent = EFilerError.MetaEFilerError.Instance;
        }
        static MetaEClassNotFound()
        {
            Instance = new EClassNotFound.MetaEClassNotFound();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EClassNotFound).TypeHandle);
        }
        public override object __Create()
        {
            return new EClassNotFound();
        }
        public override object __Create(string message)
        {
            return new EClassNotFound(message);
        }
        public override object __Create(string message, Exception innerException)
        {
            return new EClassNotFound(message, innerException);
        }
    }
}
}
