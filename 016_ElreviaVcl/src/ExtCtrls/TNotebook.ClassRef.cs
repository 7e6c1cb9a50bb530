using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.ExtCtrls
{
    public partial class TNotebook
    {
        /// <summary>The notebook's class reference (no file held it), as 072's Win31 page registers it.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class __nf59cde7e8da6c51cae5e2e4d : TCustomControl.hd
        {
            public static readonly __nf59cde7e8da6c51cae5e2e4d Instance = new __nf59cde7e8da6c51cae5e2e4d();

            public __nf59cde7e8da6c51cae5e2e4d()
            {
                FInstanceTypeHandle = typeof(TNotebook).TypeHandle;
                FClassParent = TCustomControl.hd.cme;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TNotebook(AOwner);
            }
        }
    }
}
