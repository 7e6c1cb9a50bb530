/*
 * Provides the window that stands in for a non-visual data module at design time and keeps its
 * position, size and scroll offset in step with values stored on the module. The constructor
 * builds a client-aligned TComponentContainer scroll box, loads the stored layout through Update,
 * shows the form and registers it for design notifications. A WM_MOVE calls FormResize, which
 * writes the layout back to the module. ItemsModified and DesignerOpened from the owning designer
 * read it in again through Update. TComponentContainer leaves designing mode only while each
 * scroll message is handled, and it drops full-window redraws on resize.
 */
namespace Elrevia.Vcl.Design.DMForm {
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;

/// <summary>
/// The form that supports datamodule visual design.
/// </summary>
public class TDataModuleForm : TForm, IDesignNotification {

  /// <summary>
  /// Scroll box created in the constructor; it is handed to the custom module as the component
  /// container, and its scroll bar positions are saved as the module's design offset.
  /// </summary>
  internal Elrevia.Vcl.Forms.TScrollBox FContainer;
  /// <summary>
  /// The module being designed; returned by DataModule and read and written by Update and
  /// FormResize.
  /// </summary>
  internal System.ComponentModel.Component FDataModule;
  /// <summary>
  /// Designer whose notifications this form reacts to; DesignerClosed clears it, and after that
  /// Update does nothing.
  /// </summary>
  internal IDesigner FDesigner;

  public void FormResize(object Sender) {
    if (this.DataModule != null) {
      // Left and Top are narrowed to 16-bit values and packed into the module's design info. Only
      // a TDataModule also receives the form's width and height as DesignSize and the current
      // scroll positions as DesignOffset.
      Elrevia.Vcl.Classes.TComponentHelper.set_DesignInfo(DataModule, Elrevia.Vcl.Design.DMForm.Unit.SmallPointToIntPoint(TSmallPoint.Create((short) this.Left, (short) this.Top)));
      if (this.DataModule is Elrevia.Vcl.Classes.TDataModule) {
        ((Elrevia.Vcl.Classes.TDataModule) this.DataModule).DesignSize = Elrevia.Vcl.Types.Unit.Point(this.Width, this.Height);
        ((Elrevia.Vcl.Classes.TDataModule) this.DataModule).DesignOffset = Elrevia.Vcl.Types.Unit.Point(FContainer.HorzScrollBar.Position, FContainer.VertScrollBar.Position);
      }
    }
  }

  /// <summary>
  /// Restores the layout from the module: the caption comes from its name, and the bounds come from
  /// the unpacked design info plus DesignSize, followed by the stored scroll offset. A module that
  /// is not a TDataModule gets zero width, height and offset.
  /// </summary>
  internal void Update() {
    if (FDesigner != null && this.DataModule != null) {
      this.Caption = Elrevia.Vcl.Classes.TComponentHelper.get_Name(DataModule);
      TSmallPoint Location = Elrevia.Vcl.Design.DMForm.Unit.IntPointToSmallPoint(Elrevia.Vcl.Classes.TComponentHelper.get_DesignInfo(DataModule));
      TPoint Size, Scroll;
      if (DataModule is Elrevia.Vcl.Classes.TDataModule) {
        Size = ((Elrevia.Vcl.Classes.TDataModule) DataModule).DesignSize;
        Scroll = ((Elrevia.Vcl.Classes.TDataModule) DataModule).DesignOffset;
      }
      else {
        Size = new TPoint();
        Scroll = new TPoint();
      }
      this.SetBounds((int) Location.X, (int) Location.Y, Size.X, Size.Y);
      this.FContainer.HorzScrollBar.Position = Scroll.X;
      this.FContainer.VertScrollBar.Position = Scroll.Y;
      // The positions are read back after being set, so the designer's scroll ranges are computed
      // from the values the scroll bars actually hold.
      Scroll.X = this.FContainer.HorzScrollBar.Position;
      Scroll.Y = this.FContainer.VertScrollBar.Position;
      TPoint Range = FDesigner.GetScrollRanges(Scroll);
      this.FContainer.HorzScrollBar.Range = Range.X;
      this.FContainer.VertScrollBar.Range = Range.Y;
    }
  }

  [MessageMethodAttribute(0x0003 /*WM_MOVE*/)]
  public virtual void WMMove(ref TMessage Message) {
    FormResize(this);
  }

  internal Elrevia.Vcl.Forms.TScrollBox GetContainer() {
    return FContainer;
  }

  public TDataModuleForm(System.ComponentModel.Component AOwner, int Dummy = 0, Elrevia.Vcl.Forms.va CreateNew = default(Elrevia.Vcl.Forms.va)) : base (AOwner, Dummy, CreateNew) {
  }

  public TDataModuleForm(System.ComponentModel.Component ADataModule, IDesigner ADesigner) : base(null) {
    // Designing state is set on the form first, and the form registers for notifications; Destroy
    // undoes the registration.
    Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this, true, true);
    FDataModule = ADataModule;
    FDesigner = ADesigner;
    Elrevia.Vcl.Design.DesignIntf.Unit.RegisterDesignNotification(this as IDesignNotification);
    FContainer = new TComponentContainer(this);
    {
      Elrevia.Vcl.Forms.TScrollBox ScrollBox = FContainer;
      ScrollBox.Parent = this;
      // Each scroll bar gets a margin of 8, and Tracking makes the view follow the thumb while it
      // is dragged.
      ScrollBox.HorzScrollBar.Margin = 8;
      ScrollBox.HorzScrollBar.Tracking = true;
      ScrollBox.VertScrollBar.Margin = 8;
      ScrollBox.VertScrollBar.Tracking = true;
      ScrollBox.Align = Elrevia.Vcl.Controls.TAlign.alClient;
      ScrollBox.Color = unchecked((Elrevia.Vcl.Graphics.TColor) ((int) 0xFF000005));
      ScrollBox.ControlStyle = ScrollBox.ControlStyle | Elrevia.Vcl.Controls.TControlStyle.csOpaque;
    }
    // Update runs only after the container exists, because it writes the container's scroll
    // positions and ranges.
    Update();
    this.Show();
    Elrevia.Vcl.Classes.TComponentHelper.InsertComponent(this, ADataModule);
  }

  public override void Destroy() {
    // Disposed_ keeps teardown from running twice; the notification is unregistered before the
    // base teardown runs.
    if (!this.Disposed_) {
      Elrevia.Vcl.Design.DesignIntf.Unit.UnregisterDesignNotification(this as IDesignNotification);
      base.Destroy();
      this.Disposed_ = true;
    }
  }
  // IDesignNotification methods
  public void ItemDeleted(IDesigner ADesigner, System.MarshalByRefObject AItem) {
  }

  public void ItemInserted(IDesigner ADesigner, System.MarshalByRefObject AItem) {
  }

  public void ItemsModified(IDesigner ADesigner) {
    // Only changes from this form's own designer trigger a reload; notifications from other
    // designers are ignored.
    if (ADesigner == FDesigner) {
      this.Update();
    }
  }

  public void SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection) {
  }

  public void DesignerOpened(IDesigner Designer, bool AResurrecting) {
    if (Designer == FDesigner) {
      this.Update();
    }
  }

  public void DesignerClosed(IDesigner Designer, bool AGoingDormant) {
    if (Designer == FDesigner) {
      // With the reference dropped, Update stops working, and ItemsModified and DesignerOpened no
      // longer match any non-null designer.
      FDesigner = null;
    }
  }

  // Properties
  [Browsable(false)]
  public Elrevia.Vcl.Forms.TScrollBox Container {
    get { return GetContainer(); }
  }

  [Browsable(false)]
  public Component DataModule {
    get { return FDataModule; }
  }
}

internal class TComponentContainer : Elrevia.Vcl.Forms.TScrollBox {

  [MessageMethodAttribute(0x0114 /*WM_HSCROLL*/)]
  public virtual void WMHScroll(ref TWMScroll Message) {
    // Designing mode is switched off while the base scroll handler runs and restored in finally,
    // even if the handler throws.
    Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this, false, true);
    try {
      base.WMHScroll(ref Message);
    }
    finally {
      Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this, true, true);
    }
  }

  [MessageMethodAttribute(0x0115 /*WM_VSCROLL*/)]
  public virtual void WMVScroll(ref TWMScroll Message) {
    Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this, false, true);
    try {
      base.WMVScroll(ref Message);
    }
    finally {
      Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this, true, true);
    }
  }

  protected override void CreateParams(ref TCreateParams Params) {
    base.CreateParams(ref Params);
    // Clearing these two class styles keeps the window from repainting its whole area when its
    // width or height changes.
    Params.WindowClass.style = (UInt32) Params.WindowClass.style & ~(uint) (0x0001 /*CS_VREDRAW*/ | 0x0002 /*CS_HREDRAW*/);
  }

  public TComponentContainer(System.ComponentModel.Component AOwner) : base(AOwner) {
  }
}
}
