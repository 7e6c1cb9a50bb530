/*
 * Declares TNetEventHandler, a handler that takes a sender and EventArgs. Also declares the
 * metaclass for TNetControlData, which records that type's handle and creates a new
 * TNetControlData through its parameterless __n44d8890f883820620ec58307.
 */
using Elrevia.Vcl.Units;
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    public delegate void TNetEventHandler(Object Sender, EventArgs AArgs);

    [TUnitNameAttribute("Elrevia.Vcl.NetControlWrapper")]
    public partial class TNetControlData
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaTNetControlData : ClassReference
        {
            public static MetaTNetControlData Instance;
            public MetaTNetControlData()
            {
                this.FInstanceTypeHandle = typeof(TNetControlData).TypeHandle;
            }

            /// <summary>
            /// Publishes Instance before forcing TNetControlData's static constructor.
            /// </summary>
            static MetaTNetControlData()
            {
                Instance = new TNetControlData.MetaTNetControlData();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetControlData).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TNetControlData();
            }
        }
    }
}
