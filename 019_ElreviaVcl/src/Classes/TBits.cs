/*
 * Metaclass for TBits: records the class's type handle, publishes one shared instance from the
 * static constructor, and creates TBits objects through a parameterless virtual __Create.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class TBits
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaTBits : Elrevia.Delphi.ClassReference
    {
        public MetaTBits()
        {
            FInstanceTypeHandle = typeof(TBits).TypeHandle;
        }
        static MetaTBits()
        {
            Instance = new TBits.MetaTBits();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBits).TypeHandle);
        }
        /// <summary>
        /// Virtual, so a metaclass of a TBits subclass can override it.
        /// </summary>
        public virtual object __Create()
        {
            return new TBits();
        }
    }
}
}
