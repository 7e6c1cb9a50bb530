using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.CaptionedDockTree;

namespace Elrevia.Vcl.DockTabSet
{
	/// <summary>
	/// What no file held of the tabbed dock tree (its constructors are in DockTabSet.Constructors.cs), written
	/// from its callers: the unit makes its class reference (um, cze its one instance) the Controls
	/// unit's default dock tree class, and a dock tab set registers itself through
	/// IAlternateDockHost as the host its dock site's clients can be pinned away to.
	/// </summary>
	public partial class TCaptionedTabDockTree
	{
		/// <summary>
		/// While there is a host, the captions offer the pin button that sends a pane there.
		/// </summary>
		public void SetAlternateDockHost(TWinControl AHost)
		{
			DockCaptionDrawer.DockCaptionPinButton = AHost != null ? TDockCaptionPinButton.dcpbDown : TDockCaptionPinButton.dcpbNone;
		}

		[CLSCompliant(false), ComVisible(false)]
		public class um : TCaptionedDockTree.uh
		{
			public static readonly um cze = new um();

			public um()
			{
				FInstanceTypeHandle = typeof(TCaptionedTabDockTree).TypeHandle;
				FClassParent = TCaptionedDockTree.uh.cyz;
			}

			public override object Create(TWinControl DockSite)
			{
				return new TCaptionedTabDockTree(DockSite);
			}
		}
	}
}
