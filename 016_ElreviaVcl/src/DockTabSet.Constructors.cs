/*
 * Gives the tabbed captioned dock tree and its exception type their constructors, each forwarding
 * its arguments unchanged to the base class.
 */
using System;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.CaptionedDockTree;

namespace Elrevia.Vcl.DockTabSet
{
    // TCaptionedTabDockTree

    public partial class TCaptionedTabDockTree : TCaptionedDockTree, IAlternateDockHost
    {
        public TCaptionedTabDockTree(TWinControl DockSite) : base(DockSite)
        {
        }

        /// <summary>
        /// Unlike the single-argument form, this passes the caption orientation through to the
        /// captioned base constructor.
        /// </summary>
        public TCaptionedTabDockTree(TWinControl DockSite,
            TDockCaptionOrientation ADockCaptionOrientation) : base(DockSite, ADockCaptionOrientation)
        {
        }
    }

    // ETabDockException

    public partial class ETabDockException : Exception
    {
        public ETabDockException() : base()
        {
        }

        public ETabDockException(string message) : base(message)
        {
        }

        public ETabDockException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
