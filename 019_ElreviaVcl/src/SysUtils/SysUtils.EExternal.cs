/*
 * Supplies a class-reference object for the external exception that stores its type handle and
 * creates instances on request. Its Create overloads are virtual, so a subclass reference such as
 * the one for EExternalException can override them. A caller typed to this reference then gets the
 * derived exception.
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

    public partial class EExternal : Exception
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaEExternal : Elrevia.Delphi.ClassReference
        {
            public MetaEExternal()
            {
                this.FInstanceTypeHandle = typeof(EExternal).TypeHandle;
            }
            
            static MetaEExternal()
            {
                // Created before EExternal's type initializer runs, so code in that initializer
                // can already read Instance.
                Instance = new MetaEExternal();
                RuntimeHelpers.RunClassConstructor(typeof(EExternal).TypeHandle);
            }
            
            public virtual object Create()
            {
                return new EExternal();
            }
            
            public virtual object Create(string message)
            {
                return new EExternal(message);
            }
            
            public virtual object Create(string message, Exception innerException)
            {
                return new EExternal(message, innerException);
            }
        }
    }
}
