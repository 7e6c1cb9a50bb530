/*
 * Builds TTabList objects, which are string lists created for a given TTabSet, through a metaclass
 * object. The static constructor stores one instance in bek and runs the list type's static
 * initializer. Each instance records the list's type handle and sets FClassParent to Instance.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Tabs
{
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Tabs")]
    public partial class TTabList : TStringList
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaTTabList : __nc06299aa81f37dc9f40982cd
        {
            public MetaTTabList() { FInstanceTypeHandle = typeof(TTabList).TypeHandle; FClassParent = Instance; }
            static MetaTTabList() { bek = new MetaTTabList(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTabList).TypeHandle); }
            /// <summary>
            /// Passes the tab set unchanged to the TTabList constructor and returns the new list
            /// typed as object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] TTabSet ATabSet)
            {
                object ReturnValue = new TTabList(ATabSet);
                return ReturnValue;
            }
        }
    }
}
