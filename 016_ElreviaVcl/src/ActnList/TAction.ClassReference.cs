using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ActnList
{
    // TAction's class reference, which its callers take (087's StdReg and action
    // list designer, 018's band actions); no file held it.
    public partial class TAction
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MetaTAction : TContainedAction.gi
        {
            public static readonly MetaTAction Instance = new MetaTAction();
            public MetaTAction()
            {
                FInstanceTypeHandle = typeof(TAction).TypeHandle;
                FClassParent = TContainedAction.gi.cli;
            }
            public virtual object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TAction(AOwner);
            }
        }
    }
}
