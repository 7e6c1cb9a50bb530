/*
 * Builds the class reference for EExternalException as a child of the EExternal reference. Its
 * constructor overwrites the type handle that the base constructor has just set and links to the
 * parent's shared Instance. Its overridden Create methods make the parent's factory calls yield
 * this subclass.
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

    public partial class EExternalException : EExternal
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaEExternalException : EExternal.MetaEExternal
        {
            public MetaEExternalException()
            {
                // The base constructor has already stored EExternal's handle, because it runs
                // before this body; this assignment replaces it.
                this.FInstanceTypeHandle = typeof(EExternalException).TypeHandle;
                this.FClassParent = EExternal.MetaEExternal.Instance;
            }
            
            static MetaEExternalException()
            {
                Instance = new MetaEExternalException();
                RuntimeHelpers.RunClassConstructor(typeof(EExternalException).TypeHandle);
            }
            
            public override object Create()
            {
                return new EExternalException();
            }
            
            public override object Create(string message)
            {
                return new EExternalException(message);
            }
            
            public override object Create(string message, Exception innerException)
            {
                return new EExternalException(message, innerException);
            }
        }
    }
}
