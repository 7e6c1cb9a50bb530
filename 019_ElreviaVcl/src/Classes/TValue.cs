/*
 * Metaclass for the internal TValue class, declared protected internal and therefore unusable
 * outside this assembly. It creates TValue objects through a parameterless virtual __Create.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
internal partial class TValue
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    protected internal partial class MetaTValue : Elrevia.Delphi.ClassReference
    {
        public MetaTValue()
        {
            FInstanceTypeHandle = typeof(TValue).TypeHandle;
        }
        static MetaTValue()
        {
            // Assigned first, so TValue's static initializer, which the next line forces to run,
            // sees it set.
            Instance = new TValue.MetaTValue();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TValue).TypeHandle);
        }
        public virtual object __Create()
        {
            return new TValue();
        }
    }
}
}
