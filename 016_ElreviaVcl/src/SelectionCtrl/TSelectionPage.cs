/*
 * Represents one page of a TSelectionControl: a windowed container for child controls whose order,
 * image and visibility are tracked through the owner's FPages list. Attaching goes through
 * SetSelectionControl, which removes the page from the old owner, reparents it and lets the new
 * owner insert it. ReadState only relinks the field when a page is loaded from a stream. Each
 * setter acts only when the value changes, then resizes or repaints the owner. PageIndex is
 * computed from FPages on every read and is not streamed. A nested meta class constructs pages for
 * a given component owner.
 */
using System;                                // TObject, EventArgs, IDisposable, ...
using System.Runtime.InteropServices;        // In, ComVisible, ...
using System.Runtime.CompilerServices;       // RuntimeHelpers
using System.ComponentModel;                 // CancelEventArgs, Component, ...
using Elrevia.Vcl;                           // HWND,...
using Elrevia.Delphi;                        // AnsiChar,...
using Elrevia.Delphi.System;                 // Sets, Real48,...
using Elrevia.Vcl.Classes;                   // TCollection, IntfObject, ...
using Elrevia.Vcl.ImgList;                   // TImageIndex,...
using Elrevia.Vcl.Graphics;                  // TFont, TCanvas, TImage, TColor, TAlignment,...
using Elrevia.Vcl.SysUtils;                  // Exception, AssignStr, IncludeTrailingPathDelimiter, Trim, ...
using Elrevia.Vcl.ComCtrls;                  // TPageControl
using Elrevia.Vcl.StdCtrls;                  // TScrollBar, TButton,
using Elrevia.Vcl.ActnList;                  // TCustomAction
using Elrevia.Vcl.Controls;                  // TWinControl, TImageList, TMouse
using Elrevia.Vcl.Buttons;                   // TControlScrollBar
using Elrevia.Vcl.Forms;                     // ShowMessage, TScreen, TFrame

namespace Elrevia.Vcl.SelectionCtrl
{

  public partial class TSelectionPage: Elrevia.Vcl.Controls.TWinControl
  {
    #region Methods TSelectionPage
    #region Methods TSelectionPage(TWinControl)

    internal int GetPageIndex()
    {
      // Position within the owner's FPages, or -1 when no owner is set.
      if (fSelectionControl != null)
        return fSelectionControl.FPages.IndexOf(this);
      else
        return -1;
    }

    internal void SetPageIndex(int Value)
    {
      if (fSelectionControl != null)
      {
        // Only the upper bound is checked here. With three pages MaxIndex is 2, so a Value of 5
        // raises EListError with 5 and 2 formatted into the message.
        int MaxIndex = fSelectionControl.FPages.Count - 1;
        if (Value > MaxIndex)
          throw EListError.CreateFmt(EListError.MetaEListError.Instance, 
            Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sPageIndexError"), 
            new Object[2]{(Value), (MaxIndex)});
        // Moves the page from its current position, read through PageIndex, to Value, then
        // repaints the owner.
        fSelectionControl.FPages.Move(PageIndex, Value);
        fSelectionControl.Invalidate();
      }
    }

    internal void SetImageIndex([TImageIndex] int Value)
    {
      if (fImageIndex != Value)
      {
        fImageIndex = Value;
        // Pages that are hidden or unattached change the field but skip the button repaint.
        if (PageVisible && fSelectionControl != null)
          fSelectionControl.InvalidateButton(PageIndex);
      }
    }

    internal void SetSelectionControl([In] TSelectionControl Value)
    {
      // Reassigning the same owner does nothing. Otherwise the old owner drops the page before
      // Parent changes and the new owner inserts it. A null Value just detaches the page and
      // clears its parent.
      if (!object.Equals(fSelectionControl, Value))
      {
        if (fSelectionControl != null)
          fSelectionControl.RemovePage(this);
        Parent = Value;
        if (Value != null)
          Value.InsertPage(this);
      }
    }

    internal void SetPageVisible([In] bool Value)
    {
      if (fPageVisible != Value)
      {
        fPageVisible = Value;
        if (fSelectionControl != null)
        {
          // If this page is active when its visibility flips, the owner's active page is
          // reassigned to the result of FindNextPage.
          if (object.Equals(fSelectionControl.ActivePage, this))
            fSelectionControl.ActivePage = fSelectionControl.FindNextPage(this, true, true);
          // Resizes the owner before invalidating it, so the repaint uses the new layout.
          fSelectionControl.Resize();
          fSelectionControl.Invalidate();
        }
      }
    }

    protected internal override void ReadState(Elrevia.Vcl.Classes.TReader Reader)
    {
      base.ReadState(Reader);
      // Sets the field directly, so no RemovePage, InsertPage or reparenting happens during
      // loading.
      if (Reader.Parent is TSelectionControl)
        fSelectionControl = Reader.Parent as TSelectionControl;
    }
    #region Create

    public TSelectionPage(System.ComponentModel.Component AOwner) : 
      base(AOwner)
    {
      // csAcceptsControls lets child controls be placed on the page. csNoDesignVisible keeps it
      // hidden at design time while it is not visible.
      ControlStyle = ControlStyle | TControlStyle.csAcceptsControls | TControlStyle.
        csNoDesignVisible;
      // Visible and PageVisible are separate flags: the control starts hidden while the page still
      // counts as visible to its owner. ImageIndex -1 means no image, matching its DefaultValue.
      Visible = false;
      fPageVisible = true;
      fImageIndex = -1;
    }
    #endregion Create

    #endregion Methods TSelectionPage(TWinControl)    
    #region Properties TSelectionPage(TWinControl)
    #region SelectionControl

    [Browsable(false)]
    public TSelectionControl SelectionControl
    {
      get { return fSelectionControl; }
      [param: In] 
      set { SetSelectionControl(value); }
    }
    #endregion SelectionControl
    #region Caption

    /// <summary>
    /// Caption, Color and Hint are redeclared with new and simply forward to the base property and
    /// its stored_ check, so they appear on this type.
    /// </summary>
    public new string Caption
    {
      [return: TCaption]
      get { return base.Caption; }
      [param: In, TCaption]
      set { base.Caption = value; }
    }

    public new bool stored_Caption()
    {
      return base.stored_Caption();
    }
    #endregion Caption
    #region Color

    public new TColor Color
    {
      get { return base.Color; }
      set { base.Color = value; }
    }

    public new bool stored_Color()
    {
      return base.stored_Color();
    }
    #endregion Color
    #region Hint

    public new string Hint
    {
      get { return base.Hint; }
      set { base.Hint = value; }
    }

    public new bool stored_Hint()
    {
      return base.stored_Hint();
    }
    #endregion Hint
    #region ImageIndex
    [TImageIndex]
    [DefaultValue((int)(-1))]
    [Browsable(true)]
    public int ImageIndex
    {
      [return: TImageIndex]
      get { return fImageIndex; }
      [param: TImageIndex] 
      set { SetImageIndex(value); }
    }
    #endregion ImageIndex
    #region PageIndex

    public int PageIndex
    {
      get { return GetPageIndex(); }
      set { SetPageIndex(value); }
    }

    /// <summary>
    /// Always false, so the derived page position is never written out through this property.
    /// </summary>
    public bool stored_PageIndex()
    {
      return false;
    }
    #endregion PageIndex
    #region PageVisible
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool PageVisible
    {
      get { return fPageVisible; }
      [param: In] 
      set { SetPageVisible(value); }
    }
    #endregion PageVisible
    #endregion Properties TSelectionPage(TWinControl)

    #endregion Methods TSelectionPage
    static TSelectionPage()
    {
      // Forces the unit's static initializer to run before this class is used.
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    #region Type MetaTSelectionPage
    // ------------------
    // --- Meta Class ---
    // ------------------    
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class MetaTSelectionPage : Elrevia.Vcl.Controls.TWinControl.ga
    {
      public MetaTSelectionPage()
      {
        // Records the instance type and links to the parent meta class through TWinControl.ga.cla.
        FInstanceTypeHandle = typeof(TSelectionPage).TypeHandle;
        FClassParent = Elrevia.Vcl.Controls.TWinControl.ga.cla;
      }

      public new static MetaTSelectionPage Instance = new MetaTSelectionPage();
      static MetaTSelectionPage()
      {
        RuntimeHelpers.RunClassConstructor(typeof(TSelectionPage).TypeHandle);
      }

      #region Create

      /// <summary>
      /// Creates a page owned by AOwner, using the constructor's defaults.
      /// </summary>
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
      {
        return new TSelectionPage(AOwner);
      }
      #endregion Create
    }
    #endregion Type MetaTSelectionPage

  }
}
