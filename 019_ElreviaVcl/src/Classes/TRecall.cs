/*
 * Metaclass for TRecall, an IDisposable class whose one creator takes two MarshalByRefObject
 * arguments, a storage and a reference. It records the type handle and keeps a singleton in
 * Instance.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class TRecall : System.IDisposable
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaTRecall : Elrevia.Delphi.ClassReference
    {
        public MetaTRecall()
        {
            FInstanceTypeHandle = typeof(TRecall).TypeHandle;
        }
        static MetaTRecall()
        {
            Instance = new TRecall.MetaTRecall();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRecall).TypeHandle);
        }
        /// <summary>
        /// Returns object, so callers cast the result to TRecall and remain responsible for
        /// disposing of it.
        /// </summary>
        public virtual object __Create(MarshalByRefObject AStorage, MarshalByRefObject AReference)
        {
            return new TRecall(AStorage, AReference);
        }
    }
}
}
