/*
 * Keeps a small window on the design surface for one component and ties its on-screen position to
 * the component's DesignInfo value. Moving the window through BoundsRect, Left or Top calls
 * SetWindowPos and packs the new left and top into DesignInfo. Position unpacks that value back
 * into a fixed 28 by 28 rectangle. The constructor adds the container to the surface's Containers
 * list and Dispose removes it. An optional ComponentCaption follows the container whenever it is
 * moved, synced or updated.
 */
namespace Elrevia.Vcl.Design
{
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Design.Units;
  using Elrevia.Vcl.Units;
  using EnvGlobals;
  using OpenTools;
  using Stripped;
  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;

  internal partial class ComponentContainer : ComponentMouseHandler
  {
    /// <summary>
    /// GetWindowRect reports screen coordinates, so each corner of the rectangle is converted into
    /// the parent's client coordinates in turn.
    /// </summary>
    internal TRect GetBoundsRect()
    {
      TRect Result;
      
      Windows.GetWindowRect(Handle, out Result);
      TPoint Point = Result.TopLeft;
      Windows.ScreenToClient(this.FParent.Handle, ref Point);
      Result.TopLeft = Point;
      Point = Result.BottomRight;
      Windows.ScreenToClient(this.FParent.Handle, ref Point);
      Result.BottomRight = Point;
      return Result;
    }

    /// <summary>
    /// A caption is shown exactly when one exists, because SetShowCaption keeps FCaption null while
    /// the caption is hidden.
    /// </summary>
    internal bool GetShowCaption()
    {
      bool Result = this.FCaption != null;
      
      return Result;
    }

    internal int GetLeft()
    {
      int Result = BoundsRect.Left;
      
      return Result;
    }

    internal int GetTop()
    {
      int Result = BoundsRect.Top;
      
      return Result;
    }

    /// <summary>
    /// Only the position is applied: SWP_NOSIZE keeps the current size and SWP_NOZORDER keeps the
    /// stacking order, so Value's right and bottom are ignored. Left and top are then packed into
    /// DesignInfo, with left in the high 16 bits and top in the low 16. For example, left 10 and
    /// top 20 give 10 &lt;&lt; 16 | 20 = 655380, which Position reads back as 10 and 20.
    /// </summary>
    internal void SetBoundsRect([In] TRect Value)
    {
      Windows.SetWindowPos(Handle, IntPtr.Zero, Value.Left, Value.Top, 0, 0, (uint)(SWP.SWP_NOZORDER | SWP.SWP_NOSIZE));
      TSmallPoint T;
      T.X = (short)Value.Left;
      T.Y = (short)Value.Top;

      TComponentHelper.set_DesignInfo(Component, T.X << 16 | (ushort)T.Y);
      
      // The caption is synced after the move so it stays beside the container.
      if (Caption != null)
        Caption.Sync();
    }

    internal void SetShowCaption(bool Value)
    {
      int _1;
      
      // Hiding is honoured only when the surface root is a TWinControl. For any other root, a
      // false request is turned into true, so the caption stays or is created.
      if(!Value && this.FSurface.Root is TWinControl)
        _1 = 0;
      else
        _1 = 1;
      Value = (_1 != 0);
      // Nothing happens when the requested state already holds, so repeated calls neither recreate
      // nor free the caption.
      if (Value != ShowCaption)
      {
        if (Value)
        {
          this.FCaption = new ComponentCaption(this.FSurface, this.FParent, this);
          this.FCaption.Sync();
        }
        else
        {
          object O;
          
          // The caption goes through an object local because FreeAndNil takes a ref object.
          // Copying O back afterwards leaves FCaption cleared.
          O = this.FCaption;
          SysUtils.FreeAndNil(ref O);
          this.FCaption = O as ComponentCaption;
        }
      }
    }

    /// <summary>
    /// Reads BoundsRect, changes it and writes it back, so the change goes through SetBoundsRect
    /// and also rewrites DesignInfo. Right is left as read, which does not matter because the size
    /// is not applied.
    /// </summary>
    internal void SetLeft(int Value)
    {
      TRect R;
      
      R = BoundsRect;
      R.Left = Value;
      BoundsRect = R;
    }

    /// <summary>
    /// Works like SetLeft, but for the top edge.
    /// </summary>
    internal void SetTop(int Value)
    {
      TRect R;
      
      R = BoundsRect;
      R.Top = Value;
      BoundsRect = R;
    }

    /// <summary>
    /// Lets the base class's mouse handling pass this container along with the items it creates.
    /// </summary>
    protected internal override ComponentContainer GetContainer()
    {
      ComponentContainer Result = this;
      return Result;
    }

    /// <summary>
    /// Order matters here. The container is registered in Surface.Containers first, and ShowCaption
    /// reads the surface setting through FSurface, which the base constructor sets. Sync runs
    /// before the observer is attached and the window is invalidated.
    /// </summary>
    public ComponentContainer(DesignSurface2 Surface, System.ComponentModel.Component Component, TWinControl Parent) : base(Surface, Parent, Component)
    {
      Surface.Containers.Add(this);
      this.FPaletteItem = Surface.Host.GetPaletteItem(TObjectHelper.ClassType(Component));
      ShowCaption = this.FSurface.ShowCaptions;
      Sync();
      this.FObserver = new ComponentObserver(Component, this);
      Invalidate();
    }
    
    /// <summary>
    /// Disposed_ turns a second call into a no-op. The caption and observer are freed and the
    /// container leaves the surface's Containers list before the base class is disposed.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        TObjectHelper.Free(this.FCaption);
        TObjectHelper.Free(this.FObserver);
        if (this.FSurface != null)
          this.FSurface.Containers.Remove(this);

        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Decodes DesignInfo as SetBoundsRect packs it: the unsigned shift right by 16 gives the left,
    /// and masking with 0xFFFF gives the top. The rectangle spans 28 pixels each way from that
    /// point.
    /// </summary>
    public override TRect Position()
    {
      TRect Result;
      TPoint Point = Types.Point((int)((uint)TComponentHelper.get_DesignInfo(Component) >> 16), TComponentHelper.get_DesignInfo(Component) & ushort.MaxValue);
      Result.Left = Point.X;
      Result.Top = Point.Y;
      Result.Right = Point.X + 28;
      Result.Bottom = Point.Y + 28;

      return Result;
    }
    
    public override void Sync()
    {
      base.Sync();
      if (Caption != null)
        Caption.Sync();
    }

    /// <summary>
    /// Makes sure the window handle exists before the caption is updated.
    /// </summary>
    public void Update()
    {
      EnsureHandle();
      if (Caption != null)
        Caption.Update();
    }

    /// <summary>
    /// Each read asks Windows for the current window rectangle, and each write moves the window and
    /// rewrites DesignInfo.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TRect BoundsRect
    {
      get
      {
        TRect Result = GetBoundsRect();
        return Result;
      }
      [param: In]
      set
      {
        SetBoundsRect(value);
      }
    }

    [System.ComponentModel.Browsable(false)]
    public int Left
    {
      get
      {
        int Result = GetLeft();
        return Result;
      }
      set
      {
        SetLeft(value);
      }
    }

    [System.ComponentModel.Browsable(false)]
    public int Top
    {
      get
      {
        int Result = GetTop();
        return Result;
      }
      set
      {
        SetTop(value);
      }
    }

    [System.ComponentModel.Browsable(false)]
    public System.ComponentModel.Component Component
    {
      get
      {
        System.ComponentModel.Component Result = FComponent;
        return Result;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public ComponentCaption Caption
    {
      get
      {
        ComponentCaption Result = FCaption;
        return Result;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public bool ShowCaption
    {
      get
      {
        bool Result = GetShowCaption();
        return Result;
      }
      set
      {
        SetShowCaption(value);
      }
    }

    /// <summary>
    /// Forces the VCLSurface class constructor to run before this type is used.
    /// </summary>
    static ComponentContainer()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ComponentContainerClass : ComponentMouseHandler.ComponentMouseHandlerClass
    {
      /// <summary>
      /// Sets the shared Prototype, then makes sure ComponentContainer's own static constructor has
      /// run.
      /// </summary>
      static ComponentContainerClass()
      {
        Prototype = new ComponentContainerClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentContainer).TypeHandle);
      }

      /// <summary>
      /// Records the instance type and links to the parent class reference's Prototype, which forms
      /// the class chain.
      /// </summary>
      public ComponentContainerClass()
      {
        FInstanceTypeHandle = typeof(ComponentContainer).TypeHandle;
        FClassParent = ComponentMouseHandler.ComponentMouseHandlerClass.Prototype;
      }

      public virtual object CreateInstance(DesignSurface2 Surface, System.ComponentModel.Component Component, TWinControl Parent)
      {
        object Result = new ComponentContainer(Surface, Component, Parent);

        return Result;
      }
    }
  }
}
