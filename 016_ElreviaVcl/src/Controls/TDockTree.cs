using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
	/// <summary>
	/// The dock manager of a dock site: a tree of TDockZone, one leaf zone per docked control.
	/// No file held the class; written with the members its zones use, under the names they use
	/// (yu the top zone, yh the dock site, yv the top zone's outer limit, yw the update count, yf
	/// the splitter's width, ym the zone a docking control goes to).
	/// </summary>
	public partial class TDockTree
	{
		internal TDockZone yu;
		internal TWinControl yh;
		internal int yv;
		internal int yw;
		internal int yf;
		internal TDockZone ym;
		/// <summary>The step a walk over zones takes: lays out the zone's control.</summary>
		internal TForEachZoneProc g;

		public TDockTree(TWinControl DockSite)
		{
			yh = DockSite;
			yu = new TDockZone(this);
			g = UpdateZone;
		}

		private static void UpdateZone(TDockZone Zone)
		{
			Zone.Update();
		}

		/// <summary>
		/// Runs Proc for Zone and then for each zone below it, children before later siblings.
		/// </summary>
		internal void a(TDockZone Zone, TForEachZoneProc Proc)
		{
			Proc(Zone);
			TDockZone Child = Zone.FChildZones;
			while (Child != null)
			{
				a(Child, Proc);
				Child = Child.FNextSibling;
			}
		}

		/// <summary>
		/// The rectangle a docked control gets inside its zone; this tree draws no grabbers, so
		/// the zone's rectangle is the control's.
		/// </summary>
		public virtual void AdjustDockRect(TControl Control, ref TRect ARect)
		{
		}
	}
}
