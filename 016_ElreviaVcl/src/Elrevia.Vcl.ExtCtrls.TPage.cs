/*
 * Defines a notebook page: a container control that starts hidden, fills its parent's client area
 * and accepts child controls. At run time it answers the non-client hit test with -1, so mouse
 * hits pass to the window beneath. At design time it defers that test to the base class and draws
 * a dashed outline. When read from a stream under a TNotebook, it adds itself to that notebook's
 * FPageList before the base class reads the rest. A nested MetaClass singleton records the type
 * and creates pages from an owner.
 */
namespace Elrevia.Vcl.ExtCtrls
{
  using Elrevia.Delphi.Units;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Controls;
  using Elrevia.Vcl.Graphics;
  using Elrevia.Vcl.Messages;
  
  
  [ Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ExtCtrls") ]
  public class TPage : TCustomControl
  {
    
    // Generated from field 'TPage.AlignInsertBefore'
    // Generated from property 'TPage.OnAlignInsertBefore'
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAlignInsertBeforeEvent get_OnAlignInsertBefore() { return base.OnAlignInsertBefore; }
    
    /// <summary>
    /// Each accessor is Synchronized, so it locks on this page instance and only forwards to the
    /// base event. Concurrent add, remove and set calls on one page are therefore serialized.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value) { base.OnAlignInsertBefore = Value; }
    public event TAlignInsertBeforeEvent OnAlignInsertBefore { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnAlignInsertBefore += value ; }  [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnAlignInsertBefore -= value ; } }
    
    // Generated from field 'TPage.AlignPosition'
    // Generated from property 'TPage.OnAlignPosition'
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAlignPositionEvent get_OnAlignPosition() { return base.OnAlignPosition; }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAlignPosition(TAlignPositionEvent Value) { base.OnAlignPosition = Value; }
    public event TAlignPositionEvent OnAlignPosition { [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnAlignPosition += value ; }  [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnAlignPosition -= value ; } }
    
    // Generated from property 'TPage.Caption'
    
    [return: TCaption]
    public new string get_Caption() { string result = default(string); result = base.Caption; return result; }
    
    public new void set_Caption([In] [TCaption] string Value) { base.Caption = Value; }
    
    /// <summary>
    /// Whether Caption is stored is left entirely to the base class rule.
    /// </summary>
    public new bool stored_Caption() { bool result = false; result = base.stored_Caption(); return result; }
    // Generated from property 'TPage.Height'
    
    public new int get_Height() { int result = default(int); result = base.Height; return result; }
    
    public new void set_Height(int Value) { base.Height = Value; }
    
    /// <summary>
    /// This always returns false, and so do the matching checks for TabOrder, Visible and Width. A
    /// writer that consults them skips these values. With alClient alignment the size comes from
    /// the parent anyway.
    /// </summary>
    public bool stored_Height() { bool result = false; result = false; return result; }
    // Generated from property 'TPage.TabOrder'
    
    public new TTabOrder get_TabOrder() { return base.TabOrder; }
    
    public new void set_TabOrder(TTabOrder Value) { base.TabOrder = Value; }
    
    public bool stored_TabOrder() { bool result = false; result = false; return result; }
    // Generated from property 'TPage.Visible'
    
    public new bool get_Visible() { return base.Visible; }
    
    public new void set_Visible(bool Value) { base.Visible = Value; }
    
    public bool stored_Visible() { bool result = false; result = false; return result; }
    // Generated from property 'TPage.Width'
    
    public new int get_Width() { return base.Width; }
    
    public new void set_Width(int Value) { base.Width = Value; }
    
    public bool stored_Width() { bool result = false; result = false; return result; }
    
    
    // Generated from method 'TPage.WMNCHitTest'
    [MessageMethod(132)]
    public virtual void WMNCHitTest( ref TWMPosition Message )
    {
      // The component state is tested for the csDesigning bit. Zero means the page is running in
      // an application rather than in a designer.
      if (( (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 )) 
      {
        // Message 132 is WM_NCHITTEST, and -1 is HTTRANSPARENT. The page is then treated as
        // see-through for mouse hits.
        Message.Result = -1;
      }
      else
      {
        // In the designer the base class handles the hit test, so the page can still be clicked
        // and selected.
        base.WMNCHitTest(ref Message);
      }
    }
    
    // Generated from method 'TPage.ReadState'
    protected internal override void ReadState( TReader Reader )
    {
      // Only a TNotebook parent receives the page. Pages are added one by one as the reader meets
      // them, so the list follows stream order. Any other parent adds nothing.
      if (Reader.Parent is TNotebook) 
      {
        (Reader.Parent as TNotebook).FPageList.Add(this);
      }

      base.ReadState(Reader);
    }

    // Generated from method 'TPage.Paint'
    protected internal override void Paint()
    {
      // The normal background is painted first, and the design-time outline goes on top of it.
      base.Paint();
      if (( (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 )) 
      {
        TCanvas TempCanvas = Canvas;
        TempCanvas.Pen.Style = TPenStyle.psDash;
        // A clear brush keeps Rectangle from filling the interior. Only the dashed border from
        // (0,0) to (Width,Height) is drawn.
        TempCanvas.Brush.Style = TBrushStyle.bsClear;
        TempCanvas.Rectangle(0, 0, Width, Height);
      }

    }

    public TPage( global::System.ComponentModel.Component AOwner ) : base( AOwner )
    {
      // A page starts hidden; something outside this class must show it.
      Visible = false;
      ControlStyle = ControlStyle | TControlStyle.csAcceptsControls | TControlStyle.csNoDesignVisible | TControlStyle.csParentBackground;
      Align = TAlign.alClient;
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class MetaClass : TCustomControl.hd 
    {
      internal static MetaClass Instance;
      
      static MetaClass(  ) 
      {
        // The singleton is created first. Then TPage's static constructor is forced to run, which
        // in turn runs Unit's static constructor.
        Instance = new TPage.MetaClass( );
        RuntimeHelpers.RunClassConstructor(typeof (TPage).TypeHandle);
      }

      public MetaClass(  ) : base(  ) 
      {
        this.FInstanceTypeHandle = typeof (TPage).TypeHandle;
        // The parent link points at the base metaclass, so lookups can climb from TPage to
        // TCustomControl.
        this.FClassParent = TCustomControl.hd.cme;
      }
      
      public override object __n44d8890f883820620ec58307( global::System.ComponentModel.Component AOwner )
      {
        object result = default(object);
        // The factory returns a new page owned by AOwner, typed as object.
        result = new TPage( AOwner );
        return result;
      }
    }
    
    static TPage(  ) 
    {
      RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
    }
  }
}
