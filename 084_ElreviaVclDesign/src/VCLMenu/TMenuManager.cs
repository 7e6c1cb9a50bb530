// The VCL side of the embedded menu designer that the menu component editor's Edit makes and no
// file held, written from its callers: the manager (TMenuManager: the designers, items and item
// lists over one form's menu, clipboard work passed to the framework, the component editor), the
// designer item over one menu item (TVCLWin32DesignerItem) and the container over the form's
// window (TVCLWin32ContainerControl), which the site designer sizes itself by and whose messages
// (handed on by the selection editor) run the designers' callbacks.
using System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignInterfaces;
using Elrevia.Vcl.Design.VCLMenuDesigner;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Design.VCLMenu
{
  public class TMenuManager : IVCLWin32MenuManager
  {
    internal IContainerControl FControl;
    internal IFramework FFramework;
    internal TMenu FMenu;

    public TMenuManager(IWindowsSurface ASurface, IFramework AFramework, TMenu AMenu)
    {
      FControl = new TVCLWin32ContainerControl(ASurface);
      FFramework = AFramework;
      FMenu = AMenu;
    }

    public IContainerControl Control { get { return FControl; } }
    public IFramework Framework { get { return FFramework; } }

    public IDesignerItem CreateDesignerItem(IMenuDesigner Designer)
    {
      TVCLWin32DesignerItem Result = new TVCLWin32DesignerItem();
      Result.Designer = Designer;
      return Result;
    }

    public IDesignerItemList CreateDesignerItemList(IMenuDesigner Designer)
    {
      TVCLWin32DesignerItemList Result = new TVCLWin32DesignerItemList();
      Result.Designer = Designer;
      return Result;
    }

    /// <summary>
    /// The menu bar over the form: it takes the form's window as its control, then the menu, whose
    /// items fill its item list.
    /// </summary>
    public ISiteDesigner CreateSiteDesigner()
    {
      TMainMenuDesigner Result = new TMainMenuDesigner(this);
      Result.Control = FControl;
      Result.Menu = FMenu;
      return Result;
    }

    /// <summary>
    /// The drop-down of one item: its item list holds the item's sub-items.
    /// </summary>
    public IMenuDesigner CreateMenuDesigner(IDesignerItem Parent)
    {
      TPopupMenuDesigner Result = new TPopupMenuDesigner(this);
      Result.Parent = Parent;
      IVCLWin32MenuItem LParent = Parent as IVCLWin32MenuItem;
      IVCLWin32MenuItem LItems = Result.Items as IVCLWin32MenuItem;
      if (LParent != null && LItems != null && LParent.MenuItem != null)
        LItems.MenuItem = LParent.MenuItem;
      return Result;
    }

    public void Write(string Value)
    {
      System.Diagnostics.Debug.WriteLine(Value);
    }

    public void Cut(IDesignerItem Value) { FFramework.Cut(Value); }
    public void Copy(IDesignerItem Value) { FFramework.Copy(Value); }
    public void Paste(IDesignerItem SelectedItem) { FFramework.Paste(SelectedItem.Designer.Items, SelectedItem); }
    public void Delete(IDesignerItem Value) { FFramework.Delete(Value); }

    public TMenuItem CreateMenuItem()
    {
      return ((IVCLWin32Framework)FFramework).CreateMenuItem();
    }
  }

  /// <summary>
  /// One slot of a designer: empty until a caption is typed, when the framework makes its menu
  /// item and the slot's list inserts it under the list's root item.
  /// </summary>
  public class TVCLWin32DesignerItem : TDesignerItem, IVCLWin32MenuItem
  {
    internal TMenuItem FMenuItem;

    public TMenuItem MenuItem
    {
      get { return FMenuItem; }
      set
      {
        FMenuItem = value;
        if (value != null)
        {
          State &= ~TDesignerState.isEmpty;
          SetSeparator(value.Caption);
        }
        else
          State |= TDesignerState.isEmpty;
      }
    }

    public override string GetCaption()
    {
      return FMenuItem != null ? FMenuItem.Caption : "";
    }

    public override void SetCaption(string Value)
    {
      if (FMenuItem == null)
      {
        TMenuItem LItem = ((IVCLWin32MenuManager)Designer.Manager).CreateMenuItem();
        IVCLWin32MenuItem LRoot = Designer.Items as IVCLWin32MenuItem;
        int LIndex = Designer.Items.IndexOf(this);
        if (LRoot != null && LRoot.MenuItem != null)
          LRoot.MenuItem.Insert(System.Math.Min(LIndex, LRoot.MenuItem.Count), LItem);
        MenuItem = LItem;
        // The filled slot is no longer the trailing empty one: a new empty slot follows.
        if (LIndex == Designer.Items.Count() - 1)
          Designer.Items.Add(Designer.Manager.CreateDesignerItem(Designer));
      }
      FMenuItem.Caption = Value;
      SetSeparator(Value);
      base.SetCaption(Value);
    }

    /// <summary>
    /// A separator has no sub-menu; nor has an empty slot.
    /// </summary>
    public override bool CanHaveSubMenu()
    {
      return (State & (TDesignerState.isSeparator | TDesignerState.isEmpty)) == 0;
    }
  }

  /// <summary>
  /// The form's window as the designers' container: its bounds are the window's, its keys go to
  /// the window, and the form's messages run the callbacks registered for them.
  /// </summary>
  public class TVCLWin32ContainerControl : TContainerControl, IWindowsSurface, IVCLWin32WindowsProc
  {
    internal IWindowsSurface FSurface;

    public TVCLWin32ContainerControl(IWindowsSurface ASurface)
    {
      FSurface = ASurface;
    }

    public int Handle { get { return FSurface.Handle; } }

    internal TRect Bounds()
    {
      TRect Result;
      Elrevia.Vcl.Windows.Unit.GetWindowRect((uint)Handle, out Result);
      return Result;
    }

    internal void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
    {
      Elrevia.Vcl.Windows.Unit.SetWindowPos((uint)Handle, 0, ALeft, ATop, AWidth, AHeight, (uint)(Elrevia.Vcl.Windows.Unit.SWP_NOACTIVATE));
    }

    public override int GetLeft() { return Bounds().Left; }
    public override int GetTop() { return Bounds().Top; }
    public override int GetWidth() { TRect R = Bounds(); return R.Right - R.Left; }
    public override int GetHeight() { TRect R = Bounds(); return R.Bottom - R.Top; }
    public override void SetLeft(int Value) { SetBounds(Value, Top, Width, Height); }
    public override void SetTop(int Value) { SetBounds(Left, Value, Width, Height); }
    public override void SetWidth(int Value) { SetBounds(Left, Top, Value, Height); }
    public override void SetHeight(int Value) { SetBounds(Left, Top, Width, Value); }

    public override void Refresh()
    {
      TRect R = Bounds();
      Elrevia.Vcl.Windows.Unit.InvalidateRect((uint)Handle, ref R, (Elrevia.Delphi.LongBool)1);
    }

    public override void Foreward(TKeyState State, TShiftState Shift, TKey Key)
    {
      uint LMsg = State == TKeyState.ksDown ? Elrevia.Vcl.Messages.Unit.WM_KEYDOWN : Elrevia.Vcl.Messages.Unit.WM_KEYUP;
      Elrevia.Vcl.Windows.Unit.PostMessage((uint)Handle, LMsg, (int)Key, 0);
    }

    /// <summary>
    /// The form's activation and painting run the callbacks; the message stays the form's.
    /// </summary>
    public bool WindowProc(TControl Sender, ref TMessage Message)
    {
      if (Message.Msg == Elrevia.Vcl.Messages.Unit.WM_ACTIVATE)
        InvokeCallbacks(TCallbackMessage.cmParentActivate, Message.LParam, Message.WParam);
      else if (Message.Msg == Elrevia.Vcl.Messages.Unit.WM_PAINT)
        InvokeCallbacks(TCallbackMessage.cmRepaint, Message.LParam, Message.WParam);
      return false;
    }
  }
}
