/*
 * Supplies a class-reference object for TLanguages that records its type handle, keeps one shared
 * instance and builds a new TLanguages through its parameterless constructor when Create is
 * called.
 */
namespace Elrevia.Vcl.SysUtils
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;

    public partial class TLanguages
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaTLanguages : Elrevia.Delphi.ClassReference
        {
            public MetaTLanguages()
            {
                this.FInstanceTypeHandle = typeof(TLanguages).TypeHandle;
            }
            
            static MetaTLanguages()
            {
                Instance = new MetaTLanguages();
                RuntimeHelpers.RunClassConstructor(typeof(TLanguages).TypeHandle);
            }
            
            /// <summary>
            /// The result is typed object, so callers cast it to TLanguages themselves.
            /// </summary>
            public virtual object Create()
            {
                return new TLanguages();
            }
        }
    }
}
