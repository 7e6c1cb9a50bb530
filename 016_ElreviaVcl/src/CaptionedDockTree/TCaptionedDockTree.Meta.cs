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

			/// <summary>The caption state of a docked control, as this tree class paints it.</summary>
			public virtual TParentFormState GetParentFormState(TControl Control)
			{
				return TCaptionedDockTree.GetParentFormState(this, Control);
			}

			/// <summary>The class of drawer that paints this tree class's captions.</summary>
			public virtual TDockCaptionDrawer.MetaTDockCaptionDrawer GetDockCaptionDrawer()
			{
				return TDockCaptionDrawer.MetaTDockCaptionDrawer.bei;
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
