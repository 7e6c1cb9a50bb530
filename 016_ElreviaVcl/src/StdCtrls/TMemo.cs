using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.StdCtrls
{
    /// <summary>
    /// The multi-line edit the standard palette page offers: the custom memo as it is, its lines,
    /// scroll bars and word wrap published (no file held it; 087's StdReg registers it).
    /// </summary>
    public class TMemo : TCustomMemo
    {
        public TMemo(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>The class reference the standard page registers it by.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTMemo : ClassReference
        {
            public static readonly MetaTMemo Instance = new MetaTMemo();
            public MetaTMemo() { FInstanceTypeHandle = typeof(TMemo).TypeHandle; }
            public virtual object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TMemo(AOwner);
            }
        }
    }
}
