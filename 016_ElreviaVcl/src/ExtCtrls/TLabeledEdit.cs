using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>
    /// The edit with its own bound label that the additional palette page offers: the custom
    /// labeled edit as it is (no file held it; 087's StdReg registers it).
    /// </summary>
    public class TLabeledEdit : TCustomLabeledEdit
    {
        public TLabeledEdit(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>The class reference under the hashed name the standard page registers it by.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class __nf619146c81d12b60f389d4de : ClassReference
        {
            public static readonly __nf619146c81d12b60f389d4de Instance = new __nf619146c81d12b60f389d4de();
            public __nf619146c81d12b60f389d4de() { FInstanceTypeHandle = typeof(TLabeledEdit).TypeHandle; }
            public virtual object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TLabeledEdit(AOwner);
            }
        }
    }
}
