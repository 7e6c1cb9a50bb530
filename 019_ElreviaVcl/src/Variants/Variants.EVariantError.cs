namespace Elrevia.Vcl.Variants
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Types;


    using Elrevia.Vcl.SysUtils;
    public partial class EVariantError : Exception
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaEVariantError : Elrevia.Delphi.ClassReference
        {
            public static MetaEVariantError Instance;

            /// <summary>
            /// Root class reference for the variant error family; the derived class references link
            /// their parents to this Instance.
            /// </summary>
            public MetaEVariantError()
            {
                this.FInstanceTypeHandle = typeof(EVariantError).TypeHandle;
            }
            
            static MetaEVariantError()
            {
                // Derived class references read this Instance in their constructors, so it has to
                // be assigned during static initialization.
                Instance = new MetaEVariantError();
                RuntimeHelpers.RunClassConstructor(typeof(EVariantError).TypeHandle);
            }
            
            /// <summary>
            /// The overloads are virtual so each variant error subclass can substitute its own type
            /// when created through a base class reference.
            /// </summary>
            public virtual object Create()
            {
                return new EVariantError();
            }
            
            public virtual object Create(string message)
            {
                return new EVariantError(message);
            }
            
            public virtual object Create(string message, Exception innerException)
            {
                return new EVariantError(message, innerException);
            }
        }
    }
}
