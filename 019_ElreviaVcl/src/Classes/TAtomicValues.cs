/*
 * Metaclass for TAtomicValues, extending ClassReference directly and offering one parameterless
 * virtual __Create that returns a new instance.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class TAtomicValues
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaTAtomicValues : Elrevia.Delphi.ClassReference
    {
        public MetaTAtomicValues()
        {
            FInstanceTypeHandle = typeof(TAtomicValues).TypeHandle;
        }
        static MetaTAtomicValues()
        {
            // Stored before TAtomicValues' static initializer is forced to run, so that
            // initializer can already read it.
            Instance = new TAtomicValues.MetaTAtomicValues();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAtomicValues).TypeHandle);
        }
        public virtual object __Create()
        {
            return new TAtomicValues();
        }
    }
}
}
