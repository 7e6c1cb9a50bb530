using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
	/// <summary>The dock members the dock zones call, written from those calls.</summary>
	public partial class TControl
	{
		internal TDockOrientation FDockOrientation;
		internal TWinControl FHostDockSite;
		internal bool FFloating;
		internal TStartDockEvent FOnStartDock;
		internal TEndDragEvent FOnEndDock;

		public TStartDockEvent get_OnStartDock() { return FOnStartDock; }
		public void set_OnStartDock(TStartDockEvent Value) { FOnStartDock = Value; }
		public TEndDragEvent get_OnEndDock() { return FOnEndDock; }
		public void set_OnEndDock(TEndDragEvent Value) { FOnEndDock = Value; }

		/// <summary>The dock site the control is docked in; null when it is not docked.</summary>
		public TWinControl HostDockSite
		{
			get { return FHostDockSite; }
			set { FHostDockSite = value; }
		}

		/// <summary>Whether the control floats on its own, out of any dock site (FloatControl).</summary>
		public bool Floating
		{
			get { return FFloating; }
		}

		/// <summary>Offers OnStartDock the dock drag object; one it leaves null is made by the caller.</summary>
		protected internal virtual void DoStartDock(ref TDragObject DragObject)
		{
			if (FOnStartDock != null)
			{
				TDragDockObject LDockObject = DragObject as TDragDockObject;
				FOnStartDock(this, ref LDockObject);
				DragObject = LDockObject;
			}
		}

		protected internal virtual void DoEndDock(object Target, int X, int Y)
		{
			if (FOnEndDock != null)
				FOnEndDock(this, Target, X, Y);
		}

		/// <summary>
		/// A dock drag ended over no dock site: the control leaves its dock site and floats at the
		/// drag's dock rectangle.
		/// </summary>
		protected internal virtual void FloatControl(TDragDockObject DragObject)
		{
			if (FHostDockSite != null && !FHostDockSite.DoUnDock(null, this))
				return;
			FHostDockSite = null;
			Parent = null;
			TRect R = DragObject.DockRect;
			SetBounds(R.Left, R.Top, R.Right - R.Left, R.Bottom - R.Top);
			FFloating = true;
		}

		/// <summary>
		/// Over no dock site the outline keeps the control's own size and follows the mouse.
		/// </summary>
		protected internal virtual void DockTrackNoTarget(TDragDockObject Source, int X, int Y)
		{
			TRect R = Source.DockRect;
			R.Right = R.Left + FWidth;
			R.Bottom = R.Top + FHeight;
			Source.DockRect = R;
			Source.AdjustDockRect(R);
		}

		/// <summary>The client edge (alLeft, alTop, alRight, alBottom) nearest to a client point.</summary>
		public virtual TAlign GetDockEdge(TPoint MousePos)
		{
			TRect R = ClientRect;
			int Left = MousePos.X - R.Left, Top = MousePos.Y - R.Top;
			int Right = R.Right - MousePos.X, Bottom = R.Bottom - MousePos.Y;
			int Min = System.Math.Min(System.Math.Min(Left, Right), System.Math.Min(Top, Bottom));
			if (Min == Left) return TAlign.alLeft;
			if (Min == Top) return TAlign.alTop;
			if (Min == Right) return TAlign.alRight;
			return TAlign.alBottom;
		}

		/// <summary>
		/// The dock outline is drawn by inverting a frame of the drag's brush on the screen, so
		/// drawing it again erases it.
		/// </summary>
		protected internal virtual void DrawDragDockImage(TDragDockObject DragDockObject)
		{
			DrawDockFrame(DragDockObject, DragDockObject.DockRect);
		}

		protected internal virtual void EraseDragDockImage(TDragDockObject DragDockObject)
		{
			DrawDockFrame(DragDockObject, DragDockObject.FEraseDockRect);
		}

		private static void DrawDockFrame(TDragDockObject DragDockObject, TRect R)
		{
			// GetDCEx with DCX_CACHE | DCX_LOCKWINDOWUPDATE (0x402) on the desktop; PATINVERT (0x5A0049).
			uint DesktopWindow = Elrevia.Vcl.Windows.Unit.GetDesktopWindow();
			uint DC = Elrevia.Vcl.Windows.Unit.GetDCEx(DesktopWindow, 0, 0x402);
			try
			{
				int W = DragDockObject.FrameWidth;
				uint OldBrush = Elrevia.Vcl.Windows.Unit.SelectObject(DC, DragDockObject.Brush.Handle);
				Elrevia.Vcl.Windows.Unit.PatBlt(DC, R.Left + W, R.Top, R.Right - R.Left - W, W, 0x5A0049);
				Elrevia.Vcl.Windows.Unit.PatBlt(DC, R.Right - W, R.Top + W, W, R.Bottom - R.Top - W, 0x5A0049);
				Elrevia.Vcl.Windows.Unit.PatBlt(DC, R.Left, R.Bottom - W, R.Right - R.Left - W, W, 0x5A0049);
				Elrevia.Vcl.Windows.Unit.PatBlt(DC, R.Left, R.Top, W, R.Bottom - R.Top - W, 0x5A0049);
				Elrevia.Vcl.Windows.Unit.SelectObject(DC, OldBrush);
			}
			finally
			{
				Elrevia.Vcl.Windows.Unit.ReleaseDC(DesktopWindow, DC);
			}
		}

		/// <summary>The component name a saved dock layout keeps for the control.</summary>
		public string Name
		{
			get { return TComponentHelper.get_Name(this); }
			set { SetName(value); }
		}

		/// <summary>How the zone that holds the control is split: set by the zone as it lays it out.</summary>
		public TDockOrientation DockOrientation
		{
			get { return FDockOrientation; }
			set { FDockOrientation = value; }
		}

		/// <summary>
		/// Docks the control in NewDockSite: it leaves its old site and becomes one of the new
		/// site's controls and dock clients, which the site's dock tree then places. Without a site the control would float in a window of
		/// its own, which is not made here; false then.
		/// </summary>
		public bool ManualDock(TWinControl NewDockSite, TControl DropControl, TAlign ControlSide)
		{
			if (NewDockSite == null)
				return false;
			if (FHostDockSite != null && !object.Equals(FHostDockSite, NewDockSite) && !FHostDockSite.DoUnDock(NewDockSite, this))
				return false;
			NewDockSite.DoAddDockClient(this, BoundsRect);
			FHostDockSite = NewDockSite;
			if (NewDockSite.FDockClients == null)
				NewDockSite.FDockClients = new TList();
			if (NewDockSite.FDockClients.IndexOf(this) == -1)
				NewDockSite.FDockClients.Add(this);
			FFloating = false;
			return true;
		}
	}

	public partial class TWinControl
	{
		internal TList FDockClients;
		internal bool FUseDockManager;

		/// <summary>Whether the site's dock manager places its dock clients.</summary>
		public bool UseDockManager
		{
			get { return FUseDockManager; }
			set { FUseDockManager = value; }
		}

		public int DockClientCount
		{
			get { return FDockClients == null ? 0 : FDockClients.Count; }
		}

		public TControl get_DockClients(int Index)
		{
			return (TControl)FDockClients[Index];
		}

		/// <summary>The dock clients that are visible: a site holding only hidden ones shows none.</summary>
		public int VisibleDockClientCount
		{
			get
			{
				int Result = 0;
				for (int I = 0; I < DockClientCount; I++)
					if (get_DockClients(I).Visible)
						Result++;
				return Result;
			}
		}

		/// <summary>
		/// Where a client dropped near the site would dock: the site's client area on the screen.
		/// CanDock is left as the caller set it.
		/// </summary>
		public virtual void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock)
		{
			TPoint P = ClientOrigin;
			InfluenceRect = Elrevia.Vcl.Types.Unit.Rect(P.X, P.Y, P.X + ClientWidth, P.Y + ClientHeight);
		}

		/// <summary>
		/// The client leaves the site (for NewTarget, or to float when it is null): the site lets
		/// it go (UndockClient), then is told it has gone. True when it may go.
		/// </summary>
		protected internal virtual bool DoUnDock(TWinControl NewTarget, TControl Client)
		{
			bool Result = UndockClient(NewTarget, Client);
			if (Result)
				DoRemoveDockClient(Client);
			return Result;
		}

		/// <summary>The client is taken off the site's dock clients. True when it may go.</summary>
		protected internal virtual bool UndockClient(TControl NewTarget, TControl Client)
		{
			if (FDockClients != null)
				FDockClients.Remove(Client);
			if (object.Equals(Client.FHostDockSite, this))
				Client.FHostDockSite = null;
			return true;
		}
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
