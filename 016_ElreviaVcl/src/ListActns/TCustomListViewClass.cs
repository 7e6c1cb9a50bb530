/*
 * Derives a list view that adds only constructors from TCustomListView, plus a meta class that can
 * create it from an owner component.
 */
using Elrevia.Vcl.ComCtrls;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Elrevia.Vcl.ListActns
{
    internal partial class TCustomListViewClass : TCustomListView
    {
        static TCustomListViewClass()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TCustomListViewClass(Component AOwner)
            : base(AOwner)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        protected internal partial class nf : mw
        {
            public nf()
            {
                FInstanceTypeHandle = typeof(TCustomListViewClass).TypeHandle;
                FClassParent = mw.crs;
            }

            /// <summary>
            /// Keeps the single meta instance in csb, whose parent was set to mw.crs in the
            /// constructor, then runs TCustomListViewClass's static constructor.
            /// </summary>
            static nf()
            {
                csb = new nf();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomListViewClass).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomListViewClass(AOwner);
        }
    }
}
