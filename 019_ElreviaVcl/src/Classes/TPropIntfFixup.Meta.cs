/*
 * Metaclass for TPropIntfFixup, a TPropFixup subclass. It names MetaTPropFixup's singleton as its
 * parent and overrides the five-argument __Create, so a caller with a MetaTPropFixup reference
 * picks the fixup kind by which singleton it holds.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
internal partial class TPropIntfFixup : TPropFixup
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    protected internal partial class MetaTPropIntfFixup : TPropFixup.MetaTPropFixup
    {
        public MetaTPropIntfFixup()
        {
            FInstanceTypeHandle = typeof(TPropIntfFixup).TypeHandle;
            FClassParent = TPropFixup.MetaTPropFixup.Instance;
        }
        static MetaTPropIntfFixup()
        {
            Instance = new TPropIntfFixup.MetaTPropIntfFixup();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPropIntfFixup).TypeHandle);
        }
        /// <summary>
        /// Takes the same parameters as the base creator and differs only in constructing a
        /// TPropIntfFixup; inside this method the parameter named Instance hides the inherited
        /// Instance member.
        /// </summary>
        public override object __Create(MarshalByRefObject Instance, System.ComponentModel.Component InstanceRoot, System.Reflection.MemberInfo PropInfo, [System.Runtime.InteropServices.In] string RootName, [System.Runtime.InteropServices.In] string Name)
        {
            return new TPropIntfFixup(Instance, InstanceRoot, PropInfo, RootName, Name);
        }
    }
}
}
