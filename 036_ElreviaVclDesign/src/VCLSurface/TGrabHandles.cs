/*
 * Draws eight small square grab handles around the selected designer item, each one a separate
 * child window of a registered "TGrabHandle" class, one per TGrabLocation from gTopLeft to gLeft.
 * The constructor registers the class once, and EnsureHandles creates or recreates the windows,
 * storing each location as the window ID so GrabWndProc and HandleDestroyed can map a window back
 * to its slot. A selection change runs Hide, then UpdateParent to reparent the handles to the
 * selection's container, then Show, which sets FVisible and lets Update place all eight in one
 * deferred batch. GrabWndProc paints each handle black or gray and passes left-button presses and
 * right-button releases, in screen coordinates, to the surface held in tj.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.VCLSurface
{
internal partial class TGrabHandles : Elrevia.Vcl.Design.Designer.IGrabHandles, IDisposable
{
  private const int GWL_ID = -12;
  private const uint WS_CHILD = 0x40000000;
  private const uint WS_CLIPSIBLINGS = 0x04000000;
  private const uint SWP_NOSIZE = 0x0001;
  private const uint SWP_NOMOVE = 0x0002;
  private const uint SWP_NOZORDER = 0x0004;
  private const uint SWP_SHOWWINDOW = 0x0040;
  private const uint SWP_HIDEWINDOW = 0x0080;
  private const uint WM_PAINT = 0x000F;
  private const uint WM_SETCURSOR = 0x0020;
  private const uint WM_LBUTTONDOWN = 0x0201;
  private const uint WM_RBUTTONUP = 0x0205;
  private const int GRAY_BRUSH = 2;
  private const int BLACK_BRUSH = 4;

  /// <summary>
  /// Shared state: FSelection is the item being framed, FParent the window all handles are children
  /// of, and FVisible whether they are currently placed and shown.
  /// </summary>
  internal Elrevia.Vcl.Design.Designer.IItem FSelection;
  internal TWinControl FParent;
  internal bool FVisible;
  internal bool FActive;
  /// <summary>
  /// Indexed by the byte value of TGrabLocation; FCursors uses the same index, so slot n always
  /// pairs a handle window with its cursor.
  /// </summary>
  internal THwndWrapper[] FHandles;
  internal uint[] FCursors;
  protected internal bool Disposed_;
  /// <summary>
  /// The slot is cleared only if it still holds this exact handle, so a late destroy notice for a
  /// window that was already replaced leaves the new window in place.
  /// </summary>
  internal void HandleDestroyed([HWND] uint c)
  {
    TGrabLocation LLocation;
    LLocation = (TGrabLocation)(byte)Windows.Unit.GetWindowLong(c, GWL_ID);
    if ((this.FHandles[(byte)LLocation].Handle == c))
    {
      if ((this.FHandles[(byte)LLocation].FObjInstance != null))
        WinUtils.Unit.FreeObjectInstance(this.FHandles[(byte)LLocation].FObjInstance);
      this.FHandles[(byte)LLocation].FObjInstance = null;
      this.FHandles[(byte)LLocation].Handle = 0u;
    }
  }

  /// <summary>
  /// Recreates a slot's window when its handle is 0 or no longer names a live window, so handles
  /// destroyed from outside are rebuilt before use.
  /// </summary>
  internal void EnsureHandles()
  {
    TGrabLocation LLocation = TGrabLocation.gTopLeft;
    do
    {
      if ((this.FHandles[(byte)LLocation] == null))
        this.FHandles[(byte)LLocation] = new THwndWrapper();
      if (((this.FHandles[(byte)LLocation].Handle == 0u) || (Windows.Unit.IsWindow(this.FHandles[(byte)LLocation].Handle) == (LongBool)0)))
      {
        // TempGrab is set to this instance immediately before each CreateWindow call.
        Unit.TempGrab = this;
        // The window starts hidden and zero-sized, because WS_VISIBLE is not set. The location is
        // passed as the child ID, which GrabWndProc and HandleDestroyed later read back through
        // GWL_ID.
        uint Result = Windows.Unit.CreateWindow("TGrabHandle", "", WS_CHILD | WS_CLIPSIBLINGS, 0, 0, 0, 0, this.FParent.Handle, (uint)(sbyte)(byte)LLocation, (int)Marshal.GetHINSTANCE(typeof(TWinControl).Module), IntPtr.Zero);
        Windows.Unit.SetProp(Result, Unit.AtomPropName, 1);
        this.FHandles[(byte)LLocation].Handle = Result;
        this.FCursors[(byte)LLocation] = Windows.Unit.LoadCursor(0, bd.a[(byte)LLocation]);
      }
      LLocation = (TGrabLocation)(byte)((byte)LLocation + 1);
    } while( LLocation <= TGrabLocation.gLeft);
  }
  internal void SetActive(bool Value)
  {
    // The paint brush depends on FActive, so the handles are repainted only when they are on
    // screen.
    this.FActive = Value;
    if (this.FVisible)
      this.Invalidate();
  }
  void Elrevia.Vcl.Design.Designer.IGrabHandles.SetActive(bool Value)
  {
    this.SetActive(Value);
  }

  internal void SetSelection([In] Elrevia.Vcl.Design.Designer.IItem Value)
  {
    // The test compares references, so setting the same item again does not hide and re-show the
    // handles.
    if (((object)(this.FSelection) != (object)(Value)))
    {
      // The handles are hidden before the selection changes, so they never stay drawn around the
      // old item. They are shown again only if UpdateParent finds a container for the new
      // selection.
      this.Hide();
      this.FSelection = Value;
      if (this.UpdateParent())
        this.Show();
    }
  }
  Elrevia.Vcl.Design.Designer.IItem Elrevia.Vcl.Design.Designer.IGrabHandles.Selection
  {
    get { return this.GetSelection(); }
    set { this.SetSelection(value); }
  }

  internal void Update()
  {
    if (this.FVisible)
    {
      this.EnsureHandles();
      // If the selection has moved to another container, the handles are reparented. When no
      // container is found, Update returns with the handles still hidden.
      if (!object.Equals((object)(this.GetParentControl(this.Selection)), (object)(this.FParent)))
      {
        this.Hide();
        if (this.UpdateParent())
          this.Show();
        else
          return;
      }
      TGrabLocation vWhich;
      int MinX, MinY, vPos;
      TRect vBounds = this.Selection.BoundsRect;
      vPos = Windows.Unit.BeginDeferWindowPos(8);
      vWhich = TGrabLocation.gTopLeft;
      do
      {
        // Columns: locations on the left edge sit 2 pixels left of Left, those on the right edge
        // sit 3 pixels left of Right, and the others are centred. Example with Left 10 and Right
        // 50: x is 8, 47 or (10+50-5)/2 = 27, so each 5-pixel handle straddles its edge or the
        // midpoint.
        if ((vWhich == TGrabLocation.gTopLeft || vWhich == TGrabLocation.gBottomLeft || vWhich == TGrabLocation.gLeft))
        {
          MinX = vBounds.Left - 2;
        }
        else
        {
          if ((vWhich == TGrabLocation.gTopRight || vWhich == TGrabLocation.gRight || vWhich == TGrabLocation.gBottomRight))
          {
            MinX = vBounds.Right - 3;
          }
          else
          {
            MinX = (vBounds.Left + vBounds.Right - 5) / 2;
          }
        }
        // Rows follow the same rule. Example with Top 20 and Bottom 40: y is 18, 37 or (20+40-5)/2
        // = 27.
        if ((vWhich == TGrabLocation.gTopLeft || vWhich == TGrabLocation.gTop || vWhich == TGrabLocation.gTopRight))
        {
          MinY = vBounds.Top - 2;
        }
        else
        {
          if ((vWhich == TGrabLocation.gBottomRight || vWhich == TGrabLocation.gBottom || vWhich == TGrabLocation.gBottomLeft))
          {
            MinY = vBounds.Bottom - 3;
          }
          else
          {
            MinY = (vBounds.Top + vBounds.Bottom - 5) / 2;
          }
        }
        // Each handle is 5 by 5 pixels, and SWP_SHOWWINDOW makes it visible in the same step. All
        // eight moves take effect together at EndDeferWindowPos.
        vPos = Windows.Unit.DeferWindowPos(vPos, this.FHandles[(byte)vWhich].Handle, 0, MinX, MinY, 5, 5, SWP_SHOWWINDOW);
        vWhich = (TGrabLocation)(byte)((byte)vWhich + 1);
      } while( vWhich <= TGrabLocation.gLeft);
      Windows.Unit.EndDeferWindowPos(vPos);
    }
  }
  void Elrevia.Vcl.Design.Designer.IGrabHandles.Update()
  {
    this.Update();
  }

  internal int GrabWndProc([HWND] uint c, uint d, int e, int f)
  {
    TGrabLocation LLocation;
    TMessage LMessage;
    int Result;
    uint LDC;
    tagPAINTSTRUCT LPS = default(tagPAINTSTRUCT);
    LPS.__Initialize__();
    // Result stays 0 for every message, including those not handled below; no message is passed on
    // to another window procedure.
    Result = 0;
    LMessage = new TMessage(d, e, f);
    LLocation = (TGrabLocation)(byte)Windows.Unit.GetWindowLong(c, GWL_ID);
    switch (d)
    {
      case WM_SETCURSOR:
      {
        Windows.Unit.SetCursor(this.FCursors[(byte)LLocation]);
        break;
      }

      case WM_LBUTTONDOWN:
      {
        TWMMouse LMouse = new TWMMouse(LMessage);
        Elrevia.Vcl.Types.TPoint vPt;
        // The mouse position arrives in the handle's own client coordinates and is converted to
        // screen coordinates before being passed on. The key state comes from the wParam value e.
        vPt = Windows.Unit.SmallPointToPoint(LMouse.Pos);
        Windows.Unit.ClientToScreen(c, ref vPt);
        this.tj.GrabMouseDown(vPt, Forms.Unit.KeysToShiftState((ushort)e), LLocation);
        break;
      }

      case WM_RBUTTONUP:
      {
        TWMMouse LMouse = new TWMMouse(LMessage);
        Elrevia.Vcl.Types.TPoint vPt;
        vPt = Windows.Unit.SmallPointToPoint(LMouse.Pos);
        Windows.Unit.ClientToScreen(c, ref vPt);
        this.tj.InvokeLocalMenu(vPt.X, vPt.Y);
        break;
      }

      case WM_PAINT:
      {
        LDC = Windows.Unit.BeginPaint(c, out LPS);
        try
        {
          // A handle is drawn black only while the handles are active and the host reports it is
          // not locked; otherwise it is drawn gray, in both cases filling the whole client
          // rectangle.
          if ((this.Active && !this.tj.Host.GetLocked()))
            Windows.Unit.SelectObject(LDC, Windows.Unit.GetStockObject(BLACK_BRUSH));
          else
            Windows.Unit.SelectObject(LDC, Windows.Unit.GetStockObject(GRAY_BRUSH));
          TRect vBounds;
          Windows.Unit.GetClientRect(c, out vBounds);
          Windows.Unit.Rectangle(LDC, vBounds.Left, vBounds.Top, vBounds.Right, vBounds.Bottom);
        }
        finally
        {
          Windows.Unit.EndPaint(c, ref LPS);
        }
        break;
      }
    }
    return Result;
  }
  /// <summary>
  /// Returns true only when there is a selection and a parent window was found. With no selection,
  /// the handles are still reparented to tj.tr, but the result is false, so Show is not called.
  /// </summary>
  internal bool UpdateParent()
  {
    TWinControl vWinControl;
    TGrabLocation LLocation;
    bool Result = false;
    this.EnsureHandles();
    if (this.FSelection != null)
    {
      object VarSelectionVc;
      VarSelectionVc = this.Selection;
      IControlItem controlItem;
      object LIntf;
      bool vSupported = Elrevia.Vcl.Units.SysUtils.Supports(VarSelectionVc, typeof(IControlItem).TypeHandle, out LIntf);
      controlItem = LIntf as IControlItem;
      // When the selected item's control is tj.tr itself, the method returns false at once and the
      // handles are not reparented.
      if (vSupported && object.Equals((object)(controlItem.GetControl()), (object)(this.tj.tr)))
        return Result;
      vWinControl = this.GetParentControl(this.Selection);
    }
    else
    {
      vWinControl = this.tj.tr;
    }
    if ((vWinControl != null))
    {
      // The handles are moved to the new parent window only when the parent actually changes.
      if ((!(object.Equals((object)(this.FParent), (object)(vWinControl)))))
      {
        this.FParent = vWinControl;
        LLocation = TGrabLocation.gTopLeft;
        do
        {
          Windows.Unit.SetParent(this.FHandles[(byte)LLocation].Handle, vWinControl.Handle);
          LLocation = (TGrabLocation)(byte)((byte)LLocation + 1);
        } while( LLocation <= TGrabLocation.gLeft);
      }
      Result = this.FSelection != null;
    }
    return Result;
  }
  /// <summary>
  /// For a null item the result is null. If the item's parent does not support IControlItem, tj.tr
  /// is used. Otherwise the parent's control is used, unless it is the parent of tj.tr, in which
  /// case the result is null.
  /// </summary>
  internal TWinControl GetParentControl([In] Elrevia.Vcl.Design.Designer.IItem c)
  {
    TWinControl d = null;
    if (c != null)
    {
      bool vSupported;
      Elrevia.Vcl.Design.Designer.IItem LParent = c.Parent;
      IControlItem controlItem;
      object LIntf;
      vSupported = Elrevia.Vcl.Units.SysUtils.Supports(LParent, typeof(IControlItem).TypeHandle, out LIntf);
      controlItem = LIntf as IControlItem;
      if ((vSupported))
      {
        d = (TWinControl)((object)(controlItem.GetControl()));
        if ((d != null) && (this.tj.tr != null) && object.Equals((object)(d), (object)(this.tj.tr.Parent)))
          d = null;
      }
      else
      {
        d = this.tj.tr;
      }
    }
    return d;
  }
  protected internal Elrevia.Vcl.Design.Designer.IItem GetSelection()
  {
    return this.FSelection;
  }
  public TGrabHandles(TVclDesignSurface ASurface)
  {
    this.FHandles = new THwndWrapper[8];
    this.FCursors = (new uint[8]);
    this.tj = ASurface;
    this.FParent = ASurface.tr;
    // If tj.tr has no window handle yet, the form from tq is used as the initial parent instead.
    if ((!this.FParent.HandleAllocated()))
      this.FParent = (TWinControl)ASurface.tq.GetForm();
    const string TGrabHandleClassName = "TGrabHandle";
    {
      bool vRegistered;
      TWndClassInfo LClassInfo;
      // The window class is registered only once per module instance; later instances find it
      // already registered through GetClassInfo.
      vRegistered = (int)Windows.Unit.GetClassInfo((int)Marshal.GetHINSTANCE(typeof(TWinControl).Module), TGrabHandleClassName, out LClassInfo) != 0;
      if ((!vRegistered))
      {
        tagWNDCLASS vWndClassEx;
        // The class is copied from the GrabClass template and then given this module's instance, a
        // black background, OldWndProc as its window procedure and the TGrabHandle name. A failed
        // registration raises the last OS error.
        vWndClassEx = Unit.GetWindowClass(Unit.GrabClass);
        vWndClassEx.hInstance = (int)Marshal.GetHINSTANCE(typeof(TWinControl).Module);
        vWndClassEx.hbrBackground = Windows.Unit.GetStockObject(BLACK_BRUSH);
        vWndClassEx.lpfnWndProc = Unit.OldWndProc;
        vWndClassEx.lpszClassName = TGrabHandleClassName;
        if ((Windows.Unit.RegisterClass(ref vWndClassEx) == 0))
          Elrevia.Vcl.Units.SysUtils.RaiseLastOSError();
      }
    }
  }
  public virtual void Dispose()
  {
    if (!this.Disposed_)
    {
      this.ClearHandles();
      this.Disposed_ = true;
    }
  }
  /// <summary>
  /// Destroys each window and frees its object instance, but keeps the wrapper objects, so
  /// EnsureHandles can later create fresh windows in the same slots.
  /// </summary>
  public void ClearHandles()
  {
    TGrabLocation LLocation = TGrabLocation.gTopLeft;
    do
    {
      if (((object)this.FHandles[(byte)LLocation]) != null)
      {
        uint LHandle;
        LHandle = this.FHandles[(byte)LLocation].Handle;
        if (LHandle != 0u)
        {
          Windows.Unit.DestroyWindow(LHandle);
        }
        if ((this.FHandles[(byte)LLocation].FObjInstance != null))
          WinUtils.Unit.FreeObjectInstance(this.FHandles[(byte)LLocation].FObjInstance);
        this.FHandles[(byte)LLocation].FObjInstance = null;
        this.FHandles[(byte)LLocation].Handle = 0u;
      }
      LLocation = (TGrabLocation)(byte)((byte)LLocation + 1);
    } while( LLocation <= TGrabLocation.gLeft);
  }
  public void Hide()
  {
    // EnsureHandles runs first, so the hide batch never targets a destroyed handle.
    this.EnsureHandles();
    if (this.FVisible)
    {
      TGrabLocation LLocation;
      int vPos = Windows.Unit.BeginDeferWindowPos(8);
      LLocation = TGrabLocation.gTopLeft;
      do
      {
        vPos = Windows.Unit.DeferWindowPos(vPos, this.FHandles[(byte)LLocation].Handle, 0, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_HIDEWINDOW);
        LLocation = (TGrabLocation)(byte)((byte)LLocation + 1);
      } while( LLocation <= TGrabLocation.gLeft);
      Windows.Unit.EndDeferWindowPos(vPos);
      // The parent repaints at once, so the area uncovered by the hidden handles is redrawn before
      // FVisible is cleared.
      this.FParent.Update();
      this.FVisible = false;
    }
  }
  public void Show()
  {
    // Show does nothing without a selection or when the handles are already visible. FVisible is
    // set before Update because Update places the handles only while FVisible is true.
    if (((!(this.FVisible) && (this.FSelection != null))))
    {
      this.FVisible = true;
      this.Update();
    }
  }
  public void Invalidate()
  {
    this.EnsureHandles();
    TGrabLocation LLocation = TGrabLocation.gTopLeft;
    do
    {
      // The nonzero erase flag has the background erased before each handle repaints.
      Windows.Unit.InvalidateRect(this.FHandles[(byte)LLocation].Handle, IntPtr.Zero, (LongBool)(-1));
      LLocation = (TGrabLocation)(byte)((byte)LLocation + 1);
    } while( LLocation <= TGrabLocation.gLeft);
  }
  [Browsable(false)]
  public bool Active
  {
    get {return this.FActive;}
    set {SetActive(value);}
  }
  [Browsable(false)]
  public Elrevia.Vcl.Design.Designer.IItem Selection
  {
    get {return this.FSelection;}
    set {SetSelection(value);}
  }
  public void Free()
  {
    TObjectHelper.Free(this);
  }
  [return: TAliasType(typeof(TClass))]
  public ClassReference ClassType()
  {
    return TObjectHelper.ClassType(this);
  }
  public static string ClassName(gw Self)
  {
    return TObjectHelper.ClassName(Self);
  }
  public static bool ClassNameIs(gw Self, [In] string Name)
  {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  [return: TAliasType(typeof(TClass))]
  public static ClassReference ClassParent(gw Self)
  {
    return TObjectHelper.ClassParent(Self);
  }
  public static Type ClassInfo(gw Self)
  {
    return TObjectHelper.ClassInfo(Self);
  }
  public static bool InheritsFrom(gw Self, ClassReference AClass)
  {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  public static MemberInfo MethodAddress(gw Self, [In] string AName)
  {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  public static string MethodName(gw Self, MemberInfo ACode)
  {
    return TObjectHelper.MethodName(Self, ACode);
  }
  public Object FieldAddress([In] string AName)
  {
    return TObjectHelper.FieldAddress(this, AName);
  }
  public void Dispatch(ref Object Message)
  {
    TObjectHelper.Dispatch(this, ref Message);
  }
  static TGrabHandles()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
  }
}

} // End of namespace Elrevia.Vcl.Design.VCLSurface
