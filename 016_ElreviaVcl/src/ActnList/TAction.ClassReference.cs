using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ActnList
{
    // TAction's class reference under the hashed name its callers take (087's StdReg and action
    // list designer, 018's band actions); no file held it.
    public partial class TAction
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __n82ba03e90d3380dceda7a69c : TContainedAction.gi
        {
            public static readonly __n82ba03e90d3380dceda7a69c Instance = new __n82ba03e90d3380dceda7a69c();
            public __n82ba03e90d3380dceda7a69c()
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
