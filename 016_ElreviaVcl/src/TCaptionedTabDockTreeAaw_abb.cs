/*
 * Supplies the metaclass for TCaptionedTabDockTree, a captioned dock tree that also implements
 * IAlternateDockHost, with a factory for each of its two constructors. The static constructor
 * stores one instance in bem and runs the tab tree's static initializer.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.DockTabSet
{
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.DockTabSet")]
    public partial class TCaptionedTabDockTree : TCaptionedDockTree, IAlternateDockHost
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaTCaptionedTabDockTree : MetaTCaptionedDockTree
        {
            /// <summary>
            /// FClassParent is set to beh, the metaclass instance of the base TCaptionedDockTree,
            /// so the metaclass chain follows the class inheritance.
            /// </summary>
            public MetaTCaptionedTabDockTree() { FInstanceTypeHandle = typeof(TCaptionedTabDockTree).TypeHandle; FClassParent = beh; }
            static MetaTCaptionedTabDockTree() { bem = new MetaTCaptionedTabDockTree(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCaptionedTabDockTree).TypeHandle); }
            /// <summary>
            /// Because this overrides the base factory, a MetaTCaptionedDockTree reference that
            /// holds this metaclass builds the tab-capable tree.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TWinControl DockSite)
            {
                object ReturnValue = new TCaptionedTabDockTree(DockSite);
                return ReturnValue;
            }

            public virtual object __n44d8890f883820620ec58307(TWinControl DockSite, TDockCaptionOrientation ADockCaptionOrientation)
            {
                object ReturnValue = new TCaptionedTabDockTree(DockSite, ADockCaptionOrientation);
                return ReturnValue;
            }
        }
    }
}
