using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.CaptionedDockTree
{
	public partial class TCaptionedDockTree
	{
		/// <summary>
		/// TCaptionedDockTree's class reference (cyz its one instance), which the unit makes the
		/// Controls unit's default dock tree class.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class uh : TDockTree.fz
		{
			public static readonly uh cyz = new uh();

			public uh()
			{
				FInstanceTypeHandle = typeof(TCaptionedDockTree).TypeHandle;
				FClassParent = TDockTree.fz.ckz;
			}

			public override object Create(TWinControl DockSite)
			{
				return new TCaptionedDockTree(DockSite);
			}
		}
	}
}

namespace Elrevia.Vcl.CaptionedDockTree
{
	public partial class TDockCaptionDrawer
	{
		public partial class MetaTDockCaptionDrawer
		{
			/// <summary>The drawer's class reference's one instance.</summary>
			public static MetaTDockCaptionDrawer bei;
		}
	}
}
