/*
 * Metaclass for TThreadList: stores its type handle, publishes one shared instance from the static
 * constructor, and creates lists through a parameterless virtual __Create.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class TThreadList
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaTThreadList : Elrevia.Delphi.ClassReference
    {
        public MetaTThreadList()
        {
            FInstanceTypeHandle = typeof(TThreadList).TypeHandle;
        }
        static MetaTThreadList()
        {
            Instance = new TThreadList.MetaTThreadList();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TThreadList).TypeHandle);
        }
        /// <summary>
        /// Each call returns a separate new TThreadList, and the metaclass keeps no reference to
        /// it.
        /// </summary>
        public virtual object __Create()
        {
            return new TThreadList();
        }
    }
}
}
