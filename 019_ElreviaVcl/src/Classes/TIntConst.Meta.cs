/*
 * Metaclass for the internal TIntConst class, so it is reachable only inside this assembly. Its
 * one __Create takes an integer System.Type plus values of types TIdentToInt and TIntToIdent.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
internal partial class TIntConst
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    protected internal partial class MetaTIntConst : Elrevia.Delphi.ClassReference
    {
        public MetaTIntConst()
        {
            FInstanceTypeHandle = typeof(TIntConst).TypeHandle;
        }
        static MetaTIntConst()
        {
            Instance = new TIntConst.MetaTIntConst();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIntConst).TypeHandle);
        }
        /// <summary>
        /// All three arguments go unchanged to the TIntConst constructor.
        /// </summary>
        public virtual object __Create(System.Type AIntegerType, TIdentToInt AIdentToInt, TIntToIdent AIntToIdent)
        {
            return new TIntConst(AIntegerType, AIdentToInt, AIntToIdent);
        }
    }
}
}
