/*
 * Metaclass for EInvalidImage, a sibling of EClassNotFound under EFilerError. A static constructor
 * creates the single instance, the instance constructor records the type handle and the parent
 * link, and the overridden __Create overloads return new EInvalidImage objects.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class EInvalidImage : EFilerError
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaEInvalidImage : EFilerError.MetaEFilerError
    {
        public MetaEInvalidImage()
        {
            FInstanceTypeHandle = typeof(EInvalidImage).TypeHandle;
            FClassParent = EFilerError.MetaEFilerError.Instance;
        }
        static MetaEInvalidImage()
        {
            Instance = new EInvalidImage.MetaEInvalidImage();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInvalidImage).TypeHandle);
        }
        /// <summary>
        /// If MetaEFilerError.Instance and this singleton are both held as MetaEStreamError, the
        /// same __Create() call yields an EFilerError from the first and an EInvalidImage from the
        /// second.
        /// </summary>
        public override object __Create()
        {
            return new EInvalidImage();
        }
        public override object __Create(string message)
        {
            return new EInvalidImage(message);
        }
        public override object __Create(string message, Exception innerException)
        {
            return new EInvalidImage(message, innerException);
        }
    }
}
}
