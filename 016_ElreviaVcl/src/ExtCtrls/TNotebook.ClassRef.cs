/*
 * Gives TNotebook a class reference: one MetaTNotebook object that records TNotebook's type handle
 * and names TCustomControl.hd.cme as its parent. Its factory builds notebooks for an owner.
 */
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
        public class MetaTNotebook : TCustomControl.hd
        {
            public static readonly MetaTNotebook Instance = new MetaTNotebook();

            public MetaTNotebook()
            {
                FInstanceTypeHandle = typeof(TNotebook).TypeHandle;
                FClassParent = TCustomControl.hd.cme;
            }

            /// <summary>
            /// Creates the notebook through its owner constructor and returns it as object, so
            /// callers cast it.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TNotebook(AOwner);
            }
        }
    }
}
