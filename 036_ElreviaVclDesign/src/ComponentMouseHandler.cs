/*
 * Forwards mouse input from a component's window to the design surface. When design hints are on,
 * the surface handles drag hints on mouse moves first. Left clicks, double clicks and right clicks
 * become a MouseDown on the surface listener. The point is moved into the surface container's
 * client coordinates, and the item is built from the component and GetContainer.
 */
namespace Elrevia.Vcl.Design
{
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Design.Units;
  using Elrevia.Vcl.Units;
  using EnvGlobals;
  using System;
  using System.Runtime.InteropServices;

  internal abstract partial class ComponentMouseHandler : AbstractSurfaceOwner
  {
    protected internal override void WndProc(ref TMessage Message)
    {
      TWMMouse Msg;
      TPoint P;
      IItem Item;
      
      int _1 = Message.Msg;
      switch (_1)
      {
        case (int)WindowMessage.WM_MOUSEMOVE:
          // With design hints on, the surface gets the move first. A true result from
          // DragHintMouseMessage means the surface consumed the message, so the default handling
          // is skipped.
          if ((!this.FSurface.FShowDesignHints) || !this.FSurface.DragHintMouseMessage(this, ref Message))
            base.WndProc(ref Message);
          return;
        case (int)WindowMessage.WM_LBUTTONDOWN:
        case (int)WindowMessage.WM_LBUTTONDBLCLK:
        case (int)WindowMessage.WM_RBUTTONDOWN:
          Msg = new TWMMouse(Message);
          // The click point is in this window's client coordinates, so it goes to screen
          // coordinates and then into the surface container's client area before it reaches the
          // listener.
          P = Windows.SmallPointToPoint(((TWMPosition)Msg).Pos);
          Windows.ClientToScreen(Handle, ref P);
          Windows.ScreenToClient(this.FSurface.FContainer.Handle, ref P);
          Item = this.FSurface.CreateContainedComponentItem(this.FComponent, GetContainer());
          // The double-click flag is true only for WM_LBUTTONDBLCLK. These messages return without
          // calling the base WndProc.
          this.FSurface.Listener.MouseDown(Item, Forms.KeysToShiftState(unchecked((ushort)THandleHelper.op_Implicit(Msg.Keys))), P.X, P.Y, Msg.Msg == (uint)WindowMessage.WM_LBUTTONDBLCLK, (TMoveAffects)0, false);
          return;
        default:
          break;
      }
      
      base.WndProc(ref Message);
    }

    public ComponentMouseHandler(DesignSurface2 Surface, TWinControl Parent, System.ComponentModel.Component Component) : base(Surface, Parent)
    {
      this.FComponent = Component;
    }

    static ComponentMouseHandler()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ComponentMouseHandlerClass : AbstractSurfaceOwner.AbstractSurfaceOwnerFactory
    {
      static ComponentMouseHandlerClass()
      {
        Prototype = new ComponentMouseHandlerClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentMouseHandler).TypeHandle);
      }

      public ComponentMouseHandlerClass()
      {
        FInstanceTypeHandle = typeof(ComponentMouseHandler).TypeHandle;
        FClassParent = AbstractSurfaceOwner.AbstractSurfaceOwnerFactory.Prototype;
      }

      /// <summary>
      /// Returns null because the class is abstract; derived class references build real instances.
      /// </summary>
      public virtual object CreateInstance(DesignSurface2 Surface, TWinControl Parent, System.ComponentModel.Component Component)
      {
        object Result = null;

        return Result;
      }
    }
  }
}
