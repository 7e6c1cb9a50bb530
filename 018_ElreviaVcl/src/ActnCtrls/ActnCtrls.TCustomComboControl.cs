/*
 * Hosts a TCustomActionCombo inside an action control and keeps the two in step. The constructor
 * creates the combo with this control as its owner argument and routes the combo's click through
 * ComboClick into Click. Parent, drag mode, action, visibility and bounds set on this control are
 * copied onto the combo. SetBounds places the combo and then calls CalcLayout, and CalcBounds
 * widens this control by the combo's width once the combo has a handle. Dispose frees the combo
 * before disposing the base.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnMan;
using Messages = Elrevia.Vcl.Messages;
using Controls = Elrevia.Vcl.Controls;
using Graphics = Elrevia.Vcl.Graphics;
using Classes = Elrevia.Vcl.Classes;
using Types = Elrevia.Vcl.Types;
using StdCtrls = Elrevia.Vcl.StdCtrls;
using SysUtils = Elrevia.Vcl.SysUtils;
using System;
using System.ComponentModel;

namespace Elrevia.Vcl.ActnCtrls
{
  public partial class TCustomComboControl : TCustomActionControl
  {

    #region Fields

    /// <summary>
    /// Backing field for ComboBox. It is set in the constructor and replaced through FreeAndNil in
    /// Dispose, and the null checks in SetParent, Paint and SetBounds guard against its absence.
    /// </summary>
    internal TCustomActionCombo x_ComboBox;

    #endregion

    #region Methods

    /// <summary>
    /// Acts as the combo's click handler, so a click on the list becomes a click on this control,
    /// but only when an action bar exists and is not in design mode.
    /// </summary>
    protected internal void ComboClick( object Sender )
    {
      if ( ( ActionBar != null ) && ( !ActionBar.DesignMode ) )
        Click();
    }

    /// <summary>
    /// The combo is moved to the new parent before the base call; when there is no combo, only the
    /// base call runs.
    /// </summary>
    protected override void SetParent( Controls.TWinControl AParent )
    {
      if ( ComboBox != null )
        ComboBox.Parent = AParent;
      base.SetParent( AParent );
    }

    /// <summary>
    /// After the base stores the client, the combo takes the client's action only when it differs.
    /// A null client leaves the combo's action unchanged, and an action that is not a TBasicAction
    /// makes the cast throw InvalidCastException.
    /// </summary>
    protected internal override void SetActionClient( TActionClientItem Value )
    {
      base.SetActionClient( Value );
      if ( Value != null )
        if ( !Object.Equals( Value.Action, ComboBox.Action ) )
          ComboBox.Action = (Classes.TBasicAction)Value.Action;
    }

    /// <summary>
    /// Unlike SetParent, this does not check for null, so it needs the combo to exist, which holds
    /// from construction until Dispose.
    /// </summary>
    protected override void SetDragMode( Controls.TDragMode Value )
    {
      base.SetDragMode( Value );
      ComboBox.DragMode = Value;
    }

    protected override void VisibleChanging()
    {
      base.VisibleChanging();
    }

    /// <summary>
    /// The combo is invalidated only once it has a window handle, so painting earlier does not
    /// touch it.
    /// </summary>
    protected override void Paint()
    {
      base.Paint();
      if ( ( ComboBox != null ) && ( ComboBox.HandleAllocated() ) )
        ComboBox.Invalidate();
    }

    [Elrevia.Delphi.MessageMethod( 45067 )]
    public virtual void CMVisiblechanged( ref Messages.TMessage Message )
    {
      // The control is repainted (its inherited handling), then the list copies this control's
      // Visible value, so hiding the item also hides its list.
      Invalidate();
      ComboBox.Visible = Visible;
    }

    /// <summary>
    /// Creates and initializes an instance of a comboboxcontrol.
    /// </summary>
    /// <param name="AOwner">Owner of the comboboxcontrol.</param>
    public TCustomComboControl( Component AOwner )
      : base( AOwner )
    {
      // The combo gets this control as its owner argument, is kept out of the tab order, starts
      // 100 wide and is linked back through ActionControlObject.
      x_ComboBox = new TCustomActionCombo( this );
      ComboBox.TabStop = false;
      ComboBox.Width = 100;
      ComboBox.set_OnClick( new Classes.TNotifyEvent( ComboClick ) );
      ComboBox.ActionControlObject = this;
      // When the combo's component state includes csDesigning, it switches to automatic drag mode;
      // otherwise it keeps its own drag mode.
      if ( ( Classes.TComponentHelper.get_ComponentState( ComboBox ) & Classes.TComponentState.csDesigning ) != 0 )
        ComboBox.DragMode = Controls.TDragMode.dmAutomatic;
    }

    public override void Dispose()
    {
      // The Disposed_ flag turns repeated calls into no-ops. The combo is freed first, then the
      // base is disposed, and the flag is set last.
      if ( !Disposed_ )
      {
        // FreeAndNil takes an object by reference, so the field goes through a local object
        // variable and is cast back with as, which yields null if that variable ends up null.
        object ComboObject = x_ComboBox;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil( ref ComboObject );
        x_ComboBox = ComboObject as TCustomActionCombo;
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// With a base width of 60 and a combo 100 wide, a shown caption gives 160, and no caption
    /// gives exactly 100. Nothing changes until the combo has a handle.
    /// </summary>
    public override void CalcBounds()
    {
      base.CalcBounds();
      if ( ComboBox.HandleAllocated() )
        if ( ShowCaption )
          Width = Width + ComboBox.Width;
        else
          Width = ComboBox.Width;
    }

    /// <summary>
    /// At design time a click also marks the control as selected before the base click runs.
    /// </summary>
    public override void Click()
    {
      if ( ( Classes.TComponentHelper.get_ComponentState( this ) & Elrevia.Vcl.Classes.TComponentState.csDesigning ) != 0 )
        SetSelected( true );
      base.Click();
    }

    /// <summary>
    /// Centers the combo vertically. With Top 10, Height 30 and a combo height of 20, TopValue is
    /// 10 + 15 - 10 = 15 (integer division). With a caption, the combo starts 5 units past the
    /// caption text's right edge and keeps its own width; without one, it spans this control's
    /// width. CalcLayout runs in either case.
    /// </summary>
    public override void SetBounds( int ALeft, int ATop, int AWidth, int AHeight )
    {
      base.SetBounds( ALeft, ATop, AWidth, AHeight );
      if ( x_ComboBox != null )
      {
        int TopValue = Top + Height / 2 - ComboBox.Height / 2;
        if ( ShowCaption )
          ComboBox.SetBounds( ALeft + TextBounds.Right + 5, TopValue, ComboBox.Width, ComboBox.Height );
        else
          ComboBox.SetBounds( ALeft, TopValue, Width, ComboBox.Height );
      }
      CalcLayout();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Read-only and hidden from the property grid. The combo it returns is the one the constructor
    /// created.
    /// </summary>
    [Browsable( false )]
    public TCustomActionCombo ComboBox
    {
      get
      {
        return x_ComboBox;
      }
    }

    #endregion

  }
}
