/*
 * An action bar that can be dragged and docked. While a dock drag runs, it hands out and holds a
 * tool-dock drag object, which is freed when docking ends. Docked, it switches to automatic
 * dragging, turns off its item's autosize and sets its width from its visible items. Floating, it
 * uses manual dragging and lets its item autosize. Only action controls and speed buttons may dock
 * into it.
 */
namespace Elrevia.Vcl.ActnCtrls
{
  using Elrevia.Vcl;

  using System;
  using System.ComponentModel;

  using Elrevia.Vcl.ActnList;
  using Elrevia.Vcl.ActnMan;
  using Elrevia.Vcl.Buttons;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Controls;
  using Elrevia.Vcl.Forms;
  using Elrevia.Vcl.ImgList;
  using Elrevia.Vcl.Menus;
  using Elrevia.Vcl.StdCtrls;
  using Elrevia.Vcl.Windows;

  using Elrevia.Delphi;
  using Elrevia.Vcl.SysUtils;
  using Elrevia.Vcl.Types;

  using Elrevia.Vcl.ToolWin;

  public partial class TCustomActionDockBar : TCustomActionBar
  {
    /// <summary>
    /// Set in DoStartDock and freed and cleared in DoEndDock, so it is non-null only during a dock
    /// drag.
    /// </summary>
    internal TDragDockObject Fd;

    protected override void DoEndDock(Object Target, Int32 X, Int32 Y)
    {
      base.DoEndDock(Target, X, Y);
      Elrevia.Delphi.TObjectHelper.Free(Fd);
      Fd = null;
    }

    protected override void DoStartDock(ref TDragObject DragObject)
    {
      base.DoStartDock(ref DragObject);
      Fd = new TToolDockObject(this);
      DragObject = Fd;
    }

    /// <summary>The form a floating bar docks into (016's controls ask no class of it).</summary>
    protected internal virtual Type GetFloatingDockSiteClass()
    {
      return typeof(TXToolDockForm);
    }

    public override void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref Boolean CanDock
    )
    {
      base.GetSiteInfo(Client, ref InfluenceRect, MousePos, ref CanDock);
      // Narrows the base answer: a client of any other class cannot dock, even if the base allowed
      // it.
      CanDock &= Client is TCustomActionControl || Client is TSpeedButton;
    }

    protected override void Loaded()
    {
      // Each child is made to use this bar as its dock site before base loading finishes.
      for (Int32 I = 0; I < ControlCount; I++)
        get_Controls(I).HostDockSite = this;
      base.Loaded();
    }

    public TCustomActionDockBar(Component AOwner) : base(AOwner)
    {
      Align = TAlign.alNone;
      DragKind = TDragKind.dkDock;
    }

    public override void Dock(TWinControl NewDockSite, TRect ARect)
    {
      base.Dock(NewDockSite, ARect);

      if (Floating)
      {
        if (ActionClient != null)
          (ActionClient as TActionBarItem).AutoSize = true;
        DragMode = TDragMode.dmManual;
      }
      else
      {
        DragMode = TDragMode.dmAutomatic;
        if (ActionClient != null)
          (ActionClient as TActionBarItem).AutoSize = false;
        // Width is two margins plus each visible control's width and one Spacing. For example,
        // margin 2, two controls of 20 and spacing 1 give 4+21+21=46.
        Int32 NewWidth = HorzMargin << 1;
        TActionClientItem Item = FindFirstVisibleItem();
        while (Item != null)
        {
          NewWidth += Item.Control.Width;
          NewWidth += Spacing;
          Item = FindNextVisibleItem(Item);
        }
        // With no visible items the current width is kept.
        if (NewWidth != HorzMargin << 1)
          Width = NewWidth;
        Height = 0;
      }
    }

    static TCustomActionDockBar()
    {
      // Runs the unit's static constructor before this class is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls.Unit).TypeHandle);
    }
  }
}
