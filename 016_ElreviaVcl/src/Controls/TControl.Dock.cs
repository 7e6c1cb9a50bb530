using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Controls
{
	/// <summary>The dock members the dock zones call, written from those calls.</summary>
	public partial class TControl
	{
		internal TDockOrientation FDockOrientation;

		/// <summary>The component name a saved dock layout keeps for the control.</summary>
		public string Name
		{
			get { return TComponentHelper.get_Name(this); }
			set { TComponentHelper.set_Name(this, value); }
		}

		/// <summary>How the zone that holds the control is split: set by the zone as it lays it out.</summary>
		public TDockOrientation DockOrientation
		{
			get { return FDockOrientation; }
			set { FDockOrientation = value; }
		}

		/// <summary>
		/// Docks the control in NewDockSite: it becomes one of the site's controls, which the
		/// site's dock tree then places. Without a site the control would float in a window of
		/// its own, which is not made here; false then.
		/// </summary>
		public bool ManualDock(TWinControl NewDockSite, TControl DropControl, TAlign ControlSide)
		{
			if (NewDockSite == null)
				return false;
			Parent = NewDockSite;
			return true;
		}
	}

	public partial class TWinControl
	{
		/// <summary>
		/// The control a saved dock layout names: the component of that name among the dock
		/// site's owner's; null when there is none.
		/// </summary>
		protected internal virtual void ReloadDockedControl(string AControlName, ref TControl AControl)
		{
			Component LOwner = TComponentHelper.get_Owner(this);
			AControl = LOwner == null ? null : TComponentHelper.FindComponent(LOwner, AControlName) as TControl;
		}
	}
}
