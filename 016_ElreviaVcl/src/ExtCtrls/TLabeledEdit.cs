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

        /// <summary>The class reference the standard page registers it by.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTLabeledEdit : ClassReference
        {
            public static readonly MetaTLabeledEdit Instance = new MetaTLabeledEdit();
            public MetaTLabeledEdit() { FInstanceTypeHandle = typeof(TLabeledEdit).TypeHandle; }
            public virtual object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TLabeledEdit(AOwner);
            }
        }
    }
}
