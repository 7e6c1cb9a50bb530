/*
 * Metaclass for the internal TPropFixup class. Its five-argument __Create takes an instance, a
 * root component, a reflected member and two name strings, and TPropIntfFixup's metaclass
 * overrides it with the same signature.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
internal partial class TPropFixup
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    protected internal partial class MetaTPropFixup : Elrevia.Delphi.ClassReference
    {
        public MetaTPropFixup()
        {
            FInstanceTypeHandle = typeof(TPropFixup).TypeHandle;
        }
        static MetaTPropFixup()
        {
            Instance = new TPropFixup.MetaTPropFixup();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPropFixup).TypeHandle);
        }
        /// <summary>
        /// The [In] marks on RootName and Name only affect interop marshaling metadata; all five
        /// arguments reach the constructor as given.
        /// </summary>
        public virtual object __Create(MarshalByRefObject Instance, System.ComponentModel.Component InstanceRoot, System.Reflection.MemberInfo PropInfo, [System.Runtime.InteropServices.In] string RootName, [System.Runtime.InteropServices.In] string Name)
        {
            return new TPropFixup(Instance, InstanceRoot, PropInfo, RootName, Name);
        }
    }
}
}
