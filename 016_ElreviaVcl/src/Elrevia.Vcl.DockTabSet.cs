/*
 * A tab strip that hosts docked windowed controls as tabs and slides the chosen one out in a panel
 * next to the strip. Each docked client is tracked by a TDockClientInfo in FDockClients, which
 * pairs the client with a tab index and a parent panel. Selecting a tab goes through SetTabIndex
 * into ShowDockClientInfo, which sizes the panel with CalcDockSize, clamps it to the parent's
 * client area, reparents it onto the strip's parent and shows it. FCurrentClient holds the shown
 * entry until HideCurrentDockClient clears it. Hover selection runs through MouseMove and a 500 ms
 * timer, and dock notifications keep tab captions and panel visibility in step with the clients.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.CaptionedDockTree;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Tabs;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Contnrs;
namespace Elrevia.Vcl.DockTabSet
{
	/// <summary>
	/// Type: TDockTabSet
	/// Elrevia.Vcl.DockTabSet.TDockTabSet
  /// </summary>
  [TUnitNameAttribute("Elrevia.Vcl.DockTabSet")]
	public partial class TDockTabSet : TTabSet
	{
		/// <summary>
		/// Only TWinControl clients are registered, each with its own TDockClientInfo in
		/// FDockClients. Any other control raises ETabDockException with a resource-loaded message,
		/// and nothing is added for it.
		/// </summary>
		private void DoAddDockClient(TControl Client, [In] TRect ARect)
		{
			if ((Client is TWinControl))
			{
				TDockClientInfo TmpDockInfo = new TDockClientInfo(this, (Client as TWinControl));
				FDockClients.Add(TmpDockInfo);
			}
			else
				throw new ETabDockException(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.DockTabSet:sOnlyWinControls"));
		}
		internal void AutoPopTimerExec(System.Object Sender)
		{
			// The timer is turned off first so that each arming causes at most one pop.
			FAutoPopTimer.Enabled = false;
			// The cursor position is read when the timer fires, not when it was armed. If the
			// mouse has since left the tabs (-1) or rests on the selected tab, nothing changes.
			int TmpItemIndex = ItemAtPos(ScreenToClient(Elrevia.Vcl.Controls.Unit.Mouse.CursorPos), false);
			if (TmpItemIndex != TabIndex && TmpItemIndex != -1)
			{
				if (TabIndex != -1)
					HideCurrentDockClient(100);
				// While FShouldFocus is false, ShowDockClientInfo skips SetFocus, so a hover pop
				// does not take focus. The finally block restores the flag even if the TabIndex
				// setter throws.
				FShouldFocus = false;
				try
				{
					TabIndex = TmpItemIndex;
				}
				finally
				{
					FShouldFocus = true;
				}
			}
		}
		/// <summary>
		/// Returns the slide-out rectangle in this control's client coordinates, lying just outside
		/// the strip on the side away from its Align edge. For example, with Width 25 and alLeft,
		/// an LRDockWidth of 200 gives Left 25 and Right 225. With alRight the rectangle
		/// lies left of X 0 (Right 0, Left -200). For any other Align the result is the strip's
		/// own client rectangle.
		/// </summary>
		internal TRect CalcDockSize([In] TControl Client)
		{
					TRect _fresult = new TRect();
			_fresult = Elrevia.Vcl.Types.Unit.Rect(0,0,Width,Height);
			switch(Align)
			{
			case TAlign.alLeft:
					_fresult.Left = _fresult.Right;
					_fresult.Right = _fresult.Left+Client.LRDockWidth;
					break;
			case TAlign.alRight:
					_fresult.Right = _fresult.Left;
					_fresult.Left = _fresult.Right-Client.LRDockWidth;
					break;
			case TAlign.alTop:
					_fresult.Top = _fresult.Bottom;
					_fresult.Bottom = _fresult.Top+Client.TBDockHeight;
					break;
			case TAlign.alBottom:
					_fresult.Bottom = _fresult.Top;
					_fresult.Top = _fresult.Bottom-Client.TBDockHeight;
					break;
			}
			return _fresult;
		}
		/// <summary>
		/// Clients missing from FDockClients skip the switch, but every message still reaches
		/// DefaultHandler. Code 12 refreshes the tab caption from GetTabName, but only when the
		/// client has a tab.
		/// </summary>
		[MessageMethodAttribute(45378)]
		public virtual void CMDockNotification(ref TCMDockNotification Message)
		{
			TDockClientInfo TmpDockInfo = FindDockClientInfo(Message.Client);
			if (TmpDockInfo != null)
			{
				switch(Message.NotifyRec.ClientMsg)
				{
				case 12:
						if (TmpDockInfo.TabIndex != -1)
							Tabs.set_Strings(TmpDockInfo.TabIndex, GetTabName(TmpDockInfo.DockClient));
						break;
				case 45067:
						// A nonzero WParam creates a tab, selects it and shows its panel. A zero
						// WParam deselects the tab if it is the selected one and hides its panel.
						if (Message.NotifyRec.MsgWParam != 0)
						{
							TmpDockInfo.CreateTab(false);
							TabIndex = TmpDockInfo.TabIndex;
						}
						else
						{
							if (TabIndex == TmpDockInfo.TabIndex)
								TabIndex = -1;
							TmpDockInfo.ParentPanel.Visible = false;
						}
						if (Message.NotifyRec.MsgWParam != 0)
							ShowDockClientInfo(TmpDockInfo);
						break;
				// A nonzero LParam is passed on as FocusLost.
				case 45382:
						InvalidateDockSite(Message.Client, Message.NotifyRec.MsgLParam != 0);
						break;
				}
			}
			// The record is handed to DefaultHandler through an object variable and read back
			// afterwards, so any change the default handler makes reaches the caller.
			object TmpMessage = Message;
			DefaultHandler(ref TmpMessage);
			Message = TmpMessage as TCMDockNotification;
		}
		/// <summary>
		/// Acts only when the client's tab is the selected one. It repaints the client's caption.
		/// When FocusLost is true, it turns the auto-hide timer off and back on, which restarts its
		/// countdown from zero.
		/// </summary>
		internal void InvalidateDockSite([In] TControl Client, [In] bool FocusLost)
		{
			TDockClientInfo TmpDockInfo = FindDockClientInfo(Client);
			if (TmpDockInfo != null && TabIndex == TmpDockInfo.TabIndex)
			{
				TmpDockInfo.ParentPanel.FDockCaption.Invalidate();
				if (FocusLost)
				{
					TmpDockInfo.ParentPanel.FAutoHideTimer.Enabled = false;
					TmpDockInfo.ParentPanel.FAutoHideTimer.Enabled = true;
				}
			}
		}
		internal void SetDestDockSite([In] TWinControl Value)
		{
			// Re-assigning the same site does nothing.
			if (!System.Object.Equals(FDestDockSite, Value))
			{
				bool TmpSupported;
				object TmpIntf;
				// The old site loses its free notification. If its DockManager supports
				// IAlternateDockHost, that link back to this strip is cleared with null.
				if (FDestDockSite != null)
				{
					FDestDockSite.RemoveFreeNotification(this);
					IAlternateDockHost TmpAlternateDockHost;
					TmpSupported = Elrevia.Vcl.Units.SysUtils.Supports(FDestDockSite.DockManager, typeof(IAlternateDockHost).TypeHandle, out TmpIntf);
					TmpAlternateDockHost = TmpIntf as IAlternateDockHost;
					if (TmpSupported)
					{
						TmpAlternateDockHost.SetAlternateDockHost(null);
					}
				}
				FDestDockSite = Value;
				if (FDestDockSite != null)
				{
					// Registering for free notification lets Notification clear FDestDockSite when
					// the site is destroyed.
					FDestDockSite.FreeNotification(this);
				}
				// Only when bit 8 of ComponentState is clear: every panel's caption pin is
				// refreshed, and the new site's dock manager receives this strip as its alternate
				// host.
				if (((int)TComponentHelper.get_ComponentState(this) & 8) == 0)
				{
					for (int I = 0; I <= FDockClients.Count-1; I++)
					{
						(FDockClients[I] as TDockClientInfo).ParentPanel.UpdateDockCaptionPin();
					}
					if (FDestDockSite != null)
					{
						IAlternateDockHost TmpAlternateDockHost;
						TmpSupported = Elrevia.Vcl.Units.SysUtils.Supports(FDestDockSite.DockManager, typeof(IAlternateDockHost).TypeHandle, out TmpIntf);
						TmpAlternateDockHost = TmpIntf as IAlternateDockHost;
						if (TmpSupported)
						{
							TmpAlternateDockHost.SetAlternateDockHost(this);
						}
					}
				}
			}
		}
		/// <summary>
		/// The result is 0 on every path. A control already in FDockClients whose parent is no
		/// longer its panel has its stale entry deleted, and it is then docked again below. If it
		/// still sits in its panel, it is not redocked. A tab that is not the last one is recreated
		/// at the end and selected.
		/// </summary>
		protected internal override int DockClient(TDragDockObject DockSource, TPoint MousePos)
		{
					int _fresult = new int();
			TDockClientInfo TmpDockInfo;
			_fresult = 0;
			TControl TmpClient = DockSource.Control;

			// Check if the control is already docked
			for (int I = 0; I <= FDockClients.Count-1; I++)
			{
				TmpDockInfo = (FDockClients[I] as TDockClientInfo);
				if (System.Object.Equals(TmpDockInfo.DockClient, TmpClient))
				{
					if (!System.Object.Equals(TmpClient.Parent, TmpDockInfo.ParentPanel))
					{
						FDockClients.Delete(I);
					}
					else
					{
						if (TmpDockInfo.TabIndex != Tabs.Count-1)
						{
							TmpDockInfo.TabIndex = -1;
							TmpDockInfo.CreateTab(false);
							TabIndex = TmpDockInfo.TabIndex;
						}
						return _fresult;
					}
					break;
				}
			}
			// DockRect is the screen rectangle prepared by DockOver.
			TmpClient.Dock(this, DockSource.DockRect);
			return _fresult;
		}
		protected internal override bool UndockClient(TControl NewTarget, TControl Client)
		{
			// The client leaves with Align alNone, so it does not keep the alClient it was given
			// inside the panel. The result is false.
			Client.Align = TAlign.alNone;
			bool _fresult = false;
			return _fresult;
		}
		/// <summary>
		/// Once the base class accepts, the drag outline becomes the slide-out area from
		/// CalcDockSize, trimmed to the room left on the parent's far side. Example: an alLeft
		/// strip at Left 0, Width 25, in a parent 300 wide, with LRDockWidth 400. The area is
		/// 25..425 and the room is 300-25=275, so Right becomes 300.
		/// </summary>
		protected internal override void DockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept)
		{
			base.DockOver(Source,X,Y,State,ref Accept);
			if (Accept)
			{
				int TmpSize;
				TRect TmpDockRect = CalcDockSize(Source.Control);
				switch(Align)
				{
				case TAlign.alLeft:
						if (Parent != null)
						{
							TmpSize = Parent.ClientWidth-(Left+Width);
							if (TmpDockRect.Right-TmpDockRect.Left > TmpSize)
								TmpDockRect.Right = TmpDockRect.Left+TmpSize;
						}
						break;
				case TAlign.alRight:
						if (Parent != null)
						{
							// For alRight the available room is Left, the gap between the parent's
							// left edge and the strip. The far edge stays fixed and the near edge
							// moves.
							TmpSize = Left;
							if (TmpDockRect.Right-TmpDockRect.Left > TmpSize)
								TmpDockRect.Left = TmpDockRect.Right-TmpSize;
						}
						break;
				case TAlign.alTop:
						if (Parent != null)
						{
							TmpSize = Parent.ClientHeight-(Top+Height);
							if (TmpDockRect.Bottom-TmpDockRect.Top > TmpSize)
								TmpDockRect.Bottom = TmpDockRect.Top+TmpSize;
						}
						break;
				case TAlign.alBottom:
						if (Parent != null)
						{
							TmpSize = Top;
							if (TmpDockRect.Bottom-TmpDockRect.Top > TmpSize)
								TmpDockRect.Top = TmpDockRect.Bottom-TmpSize;
						}
						break;
				}
				// Two points, from client coordinates to screen coordinates (window 0), because
				// DockRect is a screen rectangle.
				Elrevia.Vcl.Windows.Unit.MapWindowPoints(Handle, 0, ref TmpDockRect, 2);
				Source.DockRect = TmpDockRect;
			}
		}
		/// <summary>
		/// Puts ReplacementClient in Client's place on the same tab position. Returns false and
		/// does nothing if Client is not tracked. The old tab index is saved before Client is
		/// docked elsewhere, and after the replacement is docked here filling its panel, its entry
		/// gets that index if one is found.
		/// </summary>
		protected internal virtual bool DockReplaceDockClient(TControl Client, TWinControl NewDockSite, TControl DropControl, TAlign ControlSide, TControl ReplacementClient)
		{
					bool _fresult = new bool();
			TDockClientInfo TmpDockInfo = FindDockClientInfo(Client);
			_fresult = TmpDockInfo != null;
			if (_fresult)
			{
				int TmpTabIndex = TmpDockInfo.TabIndex;
				Client.ManualDock(NewDockSite, DropControl, ControlSide);
				ReplacementClient.ManualDock(this, null, TAlign.alNone);
				ReplacementClient.Align = TAlign.alClient;
				TmpDockInfo = FindDockClientInfo(ReplacementClient);
				if (TmpDockInfo != null)
					TmpDockInfo.TabIndex = TmpTabIndex;
			}
			return _fresult;
		}
		/// <summary>
		/// When bit 8 of ComponentState is clear, the first entry for the client is deleted. Its
		/// panel's auto-hide timer is stopped first, so it cannot fire for a removed client.
		/// </summary>
		protected internal override void DoRemoveDockClient(TControl Client)
		{
			if (((int)TComponentHelper.get_ComponentState(this) & 8) == 0)
			{
				TDockClientInfo TmpDockInfo;

				for (int I = 0; I <= FDockClients.Count-1; I++)
				{
					TmpDockInfo = (FDockClients[I] as TDockClientInfo);
					if (System.Object.Equals(TmpDockInfo.DockClient, Client))
					{
						TmpDockInfo.ParentPanel.FAutoHideTimer.Enabled = false;
						FDockClients.Delete(I);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Linear search that returns the first entry whose DockClient equals Client, or null.
		/// </summary>
		protected internal TDockClientInfo FindDockClientInfo([In] TControl Client)
		{
			for (int I = 0; I <= FDockClients.Count-1; I++)
			{
				if (System.Object.Equals((FDockClients[I] as TDockClientInfo).DockClient, Client))
				{
					return (FDockClients[I] as TDockClientInfo);
				}
			}
			return null;
		}
		protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Only the field is cleared. No SetAlternateDockHost call is made, because the site is
			// going away.
			if (TOperation.opRemove == Operation && System.Object.Equals(AComponent, FDestDockSite))
			{
				FDestDockSite = null;
			}
		}
		protected internal override void SetTabIndex(int Value)
		{
			base.SetTabIndex(Value);
			// -1 hides the current panel through ShowDockClientInfo(null). Any other value shows
			// the first entry with that tab index. If no entry matches, the current panel stays as
			// it is.
			if (Value == -1)
				ShowDockClientInfo(null);
			else
			{
				for (int I = 0; I <= FDockClients.Count-1; I++)
				{
					if ((FDockClients[I] as TDockClientInfo).TabIndex == Value)
					{
						ShowDockClientInfo(FDockClients[I] as TDockClientInfo);
						break;
					}
				}
			}
		}
		protected internal virtual void ShowDockClientInfo([In] TDockClientInfo DockClientInfo)
		{
			int TmpSize;
			// Works when a different entry is requested, or when the current panel has been
			// hidden. If the same entry is requested and its panel is visible, only focus is
			// corrected.
			if (!System.Object.Equals(FCurrentClient, DockClientInfo) || (FCurrentClient != null && !FCurrentClient.ParentPanel.Visible))
			{
				if (FCurrentClient != null)
					FCurrentClient.ParentPanel.Visible = false;
				FCurrentClient = DockClientInfo;
				// With a null entry or no Parent, FCurrentClient is still updated but no panel is
				// shown.
				if (FCurrentClient != null && Parent != null)
				{
					TRect TmpDockRect = CalcDockSize(FCurrentClient.DockClient);
					switch(Align)
					{
					case TAlign.alLeft:
							// The panel adds its splitter and both bevels to the client size, then
							// is clamped one pixel short of the parent's edge. Example for alLeft:
							// ClientWidth 300, Left 0, Width 25 gives TmpSize 274. LRDockWidth 200
							// gives 25..225, and SplitterWidth 3 plus BevelWidth 1 times 2 makes
							// Right 230. The width of 205 is within 274, so it is kept.
							TmpSize = Parent.ClientWidth-Width-Left-1;
							TmpDockRect.Right = TmpDockRect.Right+FCurrentClient.ParentPanel.SplitterWidth;
							TmpDockRect.Right = TmpDockRect.Right+((int)FCurrentClient.ParentPanel.BevelWidth*2);
							if(TmpDockRect.Right-TmpDockRect.Left > TmpSize)
								TmpDockRect.Right = TmpDockRect.Left+TmpSize;
							break;
					case TAlign.alRight:
							TmpSize = Left;
							TmpDockRect.Left = TmpDockRect.Left-FCurrentClient.ParentPanel.SplitterWidth;
							TmpDockRect.Left = TmpDockRect.Left-((int)FCurrentClient.ParentPanel.BevelWidth*2);
							if(TmpDockRect.Right-TmpDockRect.Left > TmpSize)
								TmpDockRect.Left = TmpDockRect.Right-TmpSize;
							break;
					case TAlign.alTop:
							TmpSize = ((Parent.ClientHeight-Height)-Top)-1;
							TmpDockRect.Bottom = TmpDockRect.Bottom+FCurrentClient.ParentPanel.SplitterWidth;
							// Top and bottom slide-outs also add the caption panel's height. Left
							// and right ones do not.
							TmpDockRect.Bottom = TmpDockRect.Bottom+FCurrentClient.ParentPanel.FDockCaptionPanel.Height;
							TmpDockRect.Bottom = TmpDockRect.Bottom+((int)FCurrentClient.ParentPanel.BevelWidth*2);
							if(TmpDockRect.Bottom-TmpDockRect.Top > TmpSize)
								TmpDockRect.Bottom = TmpDockRect.Top+TmpSize;
							break;
					case TAlign.alBottom:
							TmpSize = Top;
							TmpDockRect.Top = TmpDockRect.Top-FCurrentClient.ParentPanel.SplitterWidth;
							TmpDockRect.Top = TmpDockRect.Top-FCurrentClient.ParentPanel.FDockCaptionPanel.Height;
							TmpDockRect.Top = TmpDockRect.Top-((int)FCurrentClient.ParentPanel.BevelWidth*2);
							if(TmpDockRect.Bottom-TmpDockRect.Top > TmpSize)
								TmpDockRect.Top = TmpDockRect.Bottom-TmpSize;
							break;
					}
					// The client fills the panel, and the panel is parented to the strip's parent
					// and raised before its bounds are set. The rectangle is mapped from this
					// strip's coordinates into the parent's coordinates.
					FCurrentClient.DockClient.Align = TAlign.alClient;
					FCurrentClient.DockClient.Parent = FCurrentClient.ParentPanel;
					FCurrentClient.ParentPanel.Parent = Parent;
					FCurrentClient.ParentPanel.BringToFront();
					Elrevia.Vcl.Windows.Unit.MapWindowPoints(Handle, Parent.Handle, ref TmpDockRect, 2);
					FCurrentClient.ParentPanel.BoundsRect = TmpDockRect;
					FCurrentClient.ParentPanel.Visible = true;
					if (FShouldFocus)
						FCurrentClient.DockClient.SetFocus();
				}
			}
			else
			{
				// For the same entry, focus moves to the client only when Screen.ActiveControl
				// lies outside its panel.
				if (FCurrentClient != null && FShouldFocus)
				{
					// If window state has not changed then make sure it gets focus
					if (!FCurrentClient.ParentPanel.ContainsControl(Elrevia.Vcl.Forms.Unit.Screen.ActiveControl))
						FCurrentClient.DockClient.SetFocus();
				}
			}
		}
		protected internal override int GetImageIndex(int TabIndex)
		{
					int _fresult = new int();
			TDockClientInfo TmpDockInfo;
			// A tab with no matching entry gets -1.
			_fresult = -1;
			for (int I = 0; I <= FDockClients.Count-1; I++)
			{
				TmpDockInfo = (FDockClients[I] as TDockClientInfo);
				if (TmpDockInfo.TabIndex == TabIndex)
				{
					_fresult = TmpDockInfo.ImageIndex;
					break;
				}
			}
			return _fresult;
		}
		protected internal virtual string GetTabName([In] TControl Client)
		{
					string _fresult = new string((char)0, 0);
			// Forms supply their Caption, and any other control gets an empty name.
			if ((Client is TCustomForm))
				_fresult = (Client as TCustomForm).Caption;
			else
				_fresult = "";
			return _fresult;
		}
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			base.MouseMove(Shift,X,Y);
			// Hovering a different tab while one is selected switches at once, with a fast hide
			// and no focus change. With no tab selected, it arms the timer so the pop happens
			// after the mouse has rested for the interval.
			if (AutoSelect)
			{
				int TmpItemIndex = ItemAtPos(Elrevia.Vcl.Types.Unit.Point(X, Y), false);
				if (TmpItemIndex != -1 && TmpItemIndex != TabIndex)
				{
					if (TabIndex != -1)
					{
						HideCurrentDockClient(100);
						FShouldFocus = false;
						try
						{
							TabIndex = TmpItemIndex;
						}
						finally
						{
							FShouldFocus = true;
						}
					}
					else
					{
						// Turning Enabled off first when the hovered tab changes restarts the
						// countdown for the new tab.
						if (FAutoPopIndex != TmpItemIndex)
							FAutoPopTimer.Enabled = false;
						FAutoPopTimer.Enabled = true;
						FAutoPopIndex = TmpItemIndex;
					}
				}
				else
					FAutoPopIndex = -1;
			}
		}
		protected internal virtual bool ShouldAutoHide([In] TWinControl Client)
		{
			// Returns true for every client. It is virtual so descendants can decide per client.
			bool _fresult = true;
			return _fresult;
		}
		/// <summary>
		/// Hides the inherited Images at protected internal access. The constructor points it at
		/// FInternalImages.
		/// </summary>
		protected internal new TCustomImageList Images
		{
			get
			{
					TCustomImageList _fresult;
				    _fresult = base.Images;
				return _fresult;
			}
			[param: In]
			set
			{
				
				base.Images = value;
			}
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TTabGetImageEvent get_OnGetImageIndex()
		{
					TTabGetImageEvent _fresult;
				    _fresult = base.get_OnGetImageIndex();
			return _fresult;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnGetImageIndex(TTabGetImageEvent Value)
		{
			
			base.set_OnGetImageIndex(Value);
		}
		/// <summary>
		/// Re-declared with protected internal access and hidden from the property browser. It adds
		/// and removes handlers on the base event.
		/// </summary>
		[BrowsableAttribute(false)]
		protected internal new event TTabGetImageEvent OnGetImageIndex
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetImageIndex += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetImageIndex -= value;
			}
		}
		[DefaultValueAttribute((short)0), BrowsableAttribute(true)]
		public bool AutoSelect
		{
			get
			{
					bool _fresult = new bool();
				    _fresult = FAutoSelect;
				return _fresult;
			}
			set
			{
				
				// Only stores the flag that MouseMove reads.
				FAutoSelect = value;
			}
		}
		/// <summary>
		/// Re-published with a default attribute. The constructor turns docking on.
		/// </summary>
		[DefaultValueAttribute((short)(-1)), BrowsableAttribute(true)]
		new public bool DockSite
		{
			get
			{
					bool _fresult = new bool();
				    _fresult = base.DockSite;
				return _fresult;
			}
			set
			{
				
				base.DockSite = value;
			}
		}
		[BrowsableAttribute(true)]
		public TWinControl DestinationDockSite
		{
			get
			{
					TWinControl _fresult;
				    _fresult = FDestDockSite;
				return _fresult;
			}
			[param: In]
			set
			{
				
				// Goes through SetDestDockSite so free notifications and alternate-host links
				// change together.
				SetDestDockSite(value);
			}
		}
		/// <summary>
		/// These dock events forward to the matching base events.
		/// </summary>
		public event TDockDropEvent OnDockDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDockDrop += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDockDrop -= value;
			}
		}
		public event TDockOverEvent OnDockOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDockOver += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDockOver -= value;
			}
		}
		public event TGetSiteInfoEvent OnGetSiteInfo
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetSiteInfo += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetSiteInfo -= value;
			}
		}
		public event TStartDockEvent OnStartDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDock -= value;
			}
		}
		public event TUnDockEvent OnUnDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnUnDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnUnDock -= value;
			}
		}
		/// <summary>
		/// Holds a single handler. Adding replaces the stored one, and removing clears it only when
		/// the given delegate is the one stored. OnTabRemoved below works the same way.
		/// </summary>
		public event TNotifyEvent OnTabAdded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FOnTabAdded = value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnTabAdded == value)
				{
					FOnTabAdded = null;
				}
			}
		}
		public event TNotifyEvent OnTabRemoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FOnTabRemoved = value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnTabRemoved == value)
				{
					FOnTabRemoved = null;
				}
			}
		}
    /// <summary>
    /// These accessor pairs read and write the same storage as the events above.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDockDropEvent get_OnDockDrop()
		{
					TDockDropEvent _fresult;
				    _fresult = base.OnDockDrop;
			return _fresult;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDockDrop(TDockDropEvent Value)
		{
			
			base.OnDockDrop = Value;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDockOverEvent get_OnDockOver()
		{
					TDockOverEvent _fresult;
				    _fresult = base.OnDockOver;
			return _fresult;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDockOver(TDockOverEvent Value)
		{
			
			base.OnDockOver = Value;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TGetSiteInfoEvent get_OnGetSiteInfo()
		{
					TGetSiteInfoEvent _fresult;
				    _fresult = base.OnGetSiteInfo;
			return _fresult;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
		{
			
			base.OnGetSiteInfo = Value;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
					TStartDockEvent _fresult;
				    _fresult = base.get_OnStartDock();
			return _fresult;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			
			base.set_OnStartDock(Value);
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TUnDockEvent get_OnUnDock()
		{
					TUnDockEvent _fresult;
				    _fresult = base.OnUnDock;
			return _fresult;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnUnDock(TUnDockEvent Value)
		{
			
			base.OnUnDock = Value;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnTabAdded()
		{
					TNotifyEvent _fresult;
				    _fresult = FOnTabAdded;
			return _fresult;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnTabAdded(TNotifyEvent Value)
		{
			
			FOnTabAdded = Value;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnTabRemoved()
		{
					TNotifyEvent _fresult;
				    _fresult = FOnTabRemoved;
			return _fresult;
		}
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnTabRemoved(TNotifyEvent Value)
		{
			
			FOnTabRemoved = Value;
		}
		static TDockTabSet()
		{
			// Forces the class constructor of Unit to run first. Dispose relies on
			// Unit.LastDockTabSet.
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TDockTabSet(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			// Starts with focus allowed, an empty client list, docking on and its own image list.
			// The hover timer starts disabled with a 500 ms interval and calls AutoPopTimerExec.
			// FAutoPopIndex -1 means no tab is hovered.
			FShouldFocus = true;
			FDockClients = new TObjectList();
			DockSite = true;
			FInternalImages = new TImageList((System.ComponentModel.Component)null);
			Images = FInternalImages;
			FAutoPopTimer = new TTimer(null);
			FAutoPopTimer.Enabled = false;
			FAutoPopTimer.Interval = (uint)500;
			FAutoPopTimer.set_OnTimer(new TNotifyEvent(AutoPopTimerExec));
			FAutoPopIndex = -1;
		}
		public override void Dispose()
		{
			// Disposed_ makes repeated calls do nothing. The destination site is cleared through
			// the property, so its link and free notification are removed. Images is detached
			// before the internal list is freed, and Unit.LastDockTabSet is cleared if it points
			// here.
			if (!Disposed_)
			{
				DestinationDockSite = null;
				FDockClients.Free();
				Images = null;
				TObjectHelper.Free(FInternalImages);
				if (System.Object.Equals(Unit.LastDockTabSet, this))
					Unit.LastDockTabSet = null;
				FAutoPopTimer.Free();
				
				base.Dispose();
				Disposed_ = true;
			}
		}
		public void ShowDockClient([In] TControl Client)
		{
			// For a visible client, its tab is selected, and created first when the entry's
			// TabIndex is -1. Untracked clients are ignored. A hidden client is only made visible,
			// and no tab is selected in this call.
			if (Client.Visible)
			{
				// Check if the control is already docked
				for (int I = 0; I <= FDockClients.Count-1; I++)
				{
					TDockClientInfo TmpDockInfo = (FDockClients[I] as TDockClientInfo);
					if (System.Object.Equals(TmpDockInfo.DockClient, Client))
					{
						if (TmpDockInfo.TabIndex == -1)
						{
							TmpDockInfo.CreateTab(false);
						}
						TabIndex = TmpDockInfo.TabIndex;
						break;
					}
				}
			}
			else
				Client.Visible = true;
		}
		/// <summary>
		/// Returns the position in FDockClients, not the tab index, or -1 if the client is not
		/// tracked.
		/// </summary>
		public int IndexOfDockClient([In] TControl Client)
		{
			for (int I = 0; I <= FDockClients.Count-1; I++)
			{
				TDockClientInfo TmpDockInfo = (FDockClients[I] as TDockClientInfo);
				if (System.Object.Equals(TmpDockInfo.DockClient, Client))
				{
					return I;
				}
			}
			return -1;
		}
		/// <summary>
		/// Hides the current panel at the given animation speed, 200 by default and 100 from the
		/// hover paths. The finally block restores the panel's own speed and clears FCurrentClient
		/// even if hiding throws. The hover timer is stopped afterwards.
		/// </summary>
		public void HideCurrentDockClient([In, DefaultParameterValue(200)] int AnimateSpeed)
		{
			if (FCurrentClient != null)
			{
				TDockClientInfo TmpClientInfo = FCurrentClient;
				int OldAnimateSpeed = TmpClientInfo.ParentPanel.AnimateSpeed;
				try
				{
					TmpClientInfo.ParentPanel.AnimateSpeed = AnimateSpeed;
					TmpClientInfo.ParentPanel.Visible = false;
				}
				finally
				{
					TmpClientInfo.ParentPanel.AnimateSpeed = OldAnimateSpeed;
					FCurrentClient = null;
				}
				FAutoPopTimer.Enabled = false;
			}
		}

		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaClass : TTabSet.ul
		{
			/// <summary>
			/// Stores a new MetaClass in bep and forces the static constructor of TDockTabSet to
			/// run.
			/// </summary>
			static MetaClass()
			{
				bep = new TDockTabSet.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TDockTabSet).TypeHandle);
			}

			public MetaClass()
			{
				// Records TDockTabSet as the instance type, with TTabSet.ul.czd as the parent
				// entry.
				FInstanceTypeHandle = typeof(TDockTabSet).TypeHandle;
				FClassParent = TTabSet.ul.czd;
			}

			/// <summary>
			/// Creates a TDockTabSet for the given owner and returns it as object.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object _fresult;
				_fresult = new TDockTabSet(AOwner);
				return _fresult;
			}
		}
	}

}
