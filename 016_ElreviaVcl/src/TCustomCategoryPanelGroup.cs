/*
 * Implements a scrolling container that holds only category panels, stacks them top-aligned in the
 * order they are added, and shares one set of header settings among them. These settings cover
 * chevron, gradient, font, image, height, style and image list. Property setters store a new value
 * and then ask every panel to redraw its header, usually only when bit 1 of ComponentState is
 * clear. Panels join through InsertPanel and leave through RemovePanel, which keep FPanels and
 * each panel's FPanelGroup back-reference in step. An image-list change link and free notification
 * keep headers current when the shared image list changes or is removed.
 */
namespace Elrevia.Vcl.ExtCtrls
{
  using System.ComponentModel;
  using System.Runtime.InteropServices;

  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ExtCtrls")]
  public class TCustomCategoryPanelGroup : TScrollingWinControl
  {

    /// <summary>
    /// Runs through FImageChangeLink's OnChange, which the constructor wires up, whenever the
    /// registered image list changes; headers are refreshed only once a window handle exists.
    /// </summary>
    internal void ImageListChange(object Sender)
    {
      if (HandleAllocated())
      {
        this.UpdatePanelHeaders();
      }
    }

    /// <summary>
    /// Sets the back-reference and places the panel just below the current last one, one pixel
    /// apart. For example, if the last panel has Top 0 and Height 100, the new one gets Top 101.
    /// The panel is added to FPanels only after that position is read, so an empty list gives Top
    /// 0.
    /// </summary>
    internal void InsertPanel(TCustomCategoryPanel Panel)
    {
      Panel.FPanelGroup = this;
      if (this.FPanels.Count == 0)
      {
        Panel.Top = 0;
      }
      else
      {
        TCustomCategoryPanel lastPanel = this.FPanels.get_Items(this.FPanels.Count - 1) as TCustomCategoryPanel;
        Panel.Top = lastPanel.Top + lastPanel.Height + 1;
      }
      this.FPanels.Add(Panel);
      Panel.Left = 0;
      Panel.Align = TAlign.alTop;
      Panel.Alignment = this.FHeaderAlignment;
      // Scrolls the new panel into view unless bit 1 of ComponentState is set.
      if ((((int)TComponentHelper.get_ComponentState(this)) & 1) == 0)
      {
        this.AutoScrollInView(Panel);
      }
    }

    /// <summary>
    /// Clears the back-reference and drops the panel from both FPanels and the control list;
    /// removing a panel that is not in FPanels leaves the list as it was.
    /// </summary>
    internal void RemovePanel(TCustomCategoryPanel Panel)
    {
      Panel.FPanelGroup = null;
      this.FPanels.Remove(Panel);
      RemoveControl(Panel);
    }

    internal void SetChevronAlignment([In] TAlignment Value)
    {
      // Assigning the current value does nothing, so no header refresh runs; the other color,
      // gradient and style setters below follow the same pattern.
      if (Value != this.FChevronAlignment)
      {
        this.FChevronAlignment = Value;
        if ((((int)TComponentHelper.get_ComponentState(this)) & 1) == 0)
        {
          this.UpdatePanelHeaders();
        }
      }
    }

    internal void SetChevronColor([In] TColor Value)
    {
      if (Value != this.FChevronColor)
      {
        this.FChevronColor = Value;
        if ((((int)TComponentHelper.get_ComponentState(this)) & 1) == 0)
        {
          this.UpdatePanelHeaders();
        }
      }
    }

    internal void SetChevronHotColor([In] TColor Value)
    {
      if (Value != this.FChevronHotColor)
      {
        this.FChevronHotColor = Value;
        if ((((int)TComponentHelper.get_ComponentState(this)) & 1) == 0)
        {
          this.UpdatePanelHeaders();
        }
      }
    }

    internal void SetGradientBaseColor([In] TColor Value)
    {
      if (Value != this.FGradientBaseColor)
      {
        this.FGradientBaseColor = Value;
        if ((((int)TComponentHelper.get_ComponentState(this)) & 1) == 0)
        {
          this.UpdatePanelHeaders();
        }
      }
    }

    internal void SetGradientColor([In] TColor Value)
    {
      if (Value != this.FGradientColor)
      {
        this.FGradientColor = Value;
        if ((((int)TComponentHelper.get_ComponentState(this)) & 1) == 0)
        {
          this.UpdatePanelHeaders();
        }
      }
    }

    internal void SetGradientDirection([In] TGradientDirection Value)
    {
      if (Value != this.FGradientDirection)
      {
        this.FGradientDirection = Value;
        if ((((int)TComponentHelper.get_ComponentState(this)) & 1) == 0)
        {
          this.UpdatePanelHeaders();
        }
      }
    }

    internal void SetHeaderAlignment([In] TAlignment Value)
    {
      // Unlike the sibling setters, this refresh is not gated on ComponentState.
      if (Value != this.FHeaderAlignment)
      {
        this.FHeaderAlignment = Value;
        this.UpdatePanelHeaders();
      }
    }

    internal void SetHeaderFont([In] TFont Value)
    {
      // Copies the font's settings into the group's own TFont instead of keeping the caller's
      // object, so the caller still owns Value.
      this.FHeaderFont.Assign(Value);
      if ((((int)TComponentHelper.get_ComponentState(this)) & 1) == 0)
      {
        this.UpdatePanelHeaders();
      }
    }

    internal void SetHeaderHeight([In] int Value)
    {
      // Each panel gets both the old and new height, e.g. ResizeHeader(24, 30), so it can adjust
      // by the difference. Without a window handle only the field changes and panels are not
      // resized.
      if (Value != this.FHeaderHeight)
      {
        int oldHeight = this.FHeaderHeight;
        this.FHeaderHeight = Value;
        if (HandleAllocated())
        {
          for (int index = this.FPanels.Count - 1; index >= 0; index--)
          {
            (this.FPanels.get_Items(index) as 
              TCustomCategoryPanel).ResizeHeader(oldHeight, this.FHeaderHeight);
          }
        }
      }
    }

    internal void SetHeaderImage([In] TPicture Value)
    {
      // Like HeaderFont, the picture is copied into the group's own TPicture.
      if (! object.Equals(Value,this.FHeaderImage))
      {
        this.FHeaderImage.Assign(Value);
        if ((((int)TComponentHelper.get_ComponentState(this)) & 1) == 0)
        {
          this.UpdatePanelHeaders();
        }
      }
    }

    internal void SetHeaderStyle([In] TCustomCategoryPanelGroup.THeaderStyle Value)
    {
      if (Value != this.FHeaderStyle)
      {
        this.FHeaderStyle = Value;
        if ((((int)TComponentHelper.get_ComponentState(this)) & 1) == 0)
        {
          this.UpdatePanelHeaders();
        }
      }
    }

    internal void SetImages([In] TImageList Value)
    {
      if (! object.Equals(Value,this.FImages))
      {
        // Detaches the change link from the old list first, so a replaced list no longer triggers
        // ImageListChange.
        if (this.FImages != null)
        {
          this.FImages.UnRegisterChanges(this.FImageChangeLink);
        }
        this.FImages = Value;
        if (this.FImages != null)
        {
          // Registers the link for change callbacks and asks the list to report its own removal
          // through Notification, which then clears FImages.
          this.FImages.RegisterChanges(this.FImageChangeLink);
          this.FImages.FreeNotification(this);
        }
        // Headers update here whether or not a handle exists, unlike ImageListChange.
        for (int index = 0; index < this.FPanels.Count; index++)
        {
          (this.FPanels.get_Items(index) as TCustomCategoryPanel).UpdateHeader();
        }
      }
    }

    /// <summary>
    /// Shared refresh path for every header setting; it walks FPanels in order, and an empty list
    /// does nothing.
    /// </summary>
    internal void UpdatePanelHeaders()
    {
      for (int index = 0; index < this.FPanels.Count; index++)
      {
        (this.FPanels.get_Items(index) as TCustomCategoryPanel).UpdateHeader();
      }
    }

    [Elrevia.Delphi.MessageMethod(0xB00D)]
    public virtual void CMColorChanged(ref TMessage Message)
    {
      // After the base handling, every panel is invalidated so it repaints against the new group
      // color.
      base.CMColorChanged(ref Message);
      if (HandleAllocated())
      {
        for (int index = 0; index < this.FPanels.Count; index++)
        {
          ((TWinControl)(this.FPanels.get_Items(index) as 
            TCustomCategoryPanel)).Invalidate();
        }
      }
    }

    [Elrevia.Delphi.MessageMethod(0xB04F)]
    public virtual void CMDoubleBufferedChanged(ref TMessage Mesage)
    {
      base.CMDoubleBufferedChanged(ref Mesage);
      // The window is recreated only while the control is showing; otherwise the base handling is
      // all that runs.
      if (Showing)
      {
        RecreateWnd();
      }
    }

    [Elrevia.Delphi.MessageMethod(0x84)]
    public virtual void WMNCHitTest(ref TWMPosition Message)
    {
      TCustomCategoryPanelGroup group = this;
      // DefaultHandler takes an object by ref, so the message is passed through a local object and
      // cast back with as. The result is null if the handler stored something that is not a
      // TWMPosition.
      object boxedMessage = (object)Message;
      ((TWinControl)group).DefaultHandler(ref boxedMessage);
      Message = boxedMessage as TWMPosition;
    }

    protected internal override void ControlListChanging(bool Inserting, ref 
      TControlListItem Item)
    {
      // Rejects any control other than a category panel being inserted with this group as its
      // parent, by raising the SInvalidCategoryPanelGroupChild resource message.
      if (Inserting && object.Equals(Item.Parent,this) && ! ((object)Item.Control is 
        TCustomCategoryPanel))
      {
        throw ExceptionHelper.CreateRes(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SInvalidCategoryPanelGroupChild"));
      }
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      // AutoScroll is switched on at handle creation only when bit 1 of ComponentState is clear;
      // Loaded turns it on unconditionally.
      if ((((int)TComponentHelper.get_ComponentState(this)) & 1) == 0)
      {
        AutoScroll = true;
      }
    }

    /// <summary>
    /// CreatePanel builds panels through this class reference, so descendants override it to supply
    /// a different panel type.
    /// </summary>
    protected internal virtual TCustomCategoryPanel.ty GetCategoryPanelClass()
    {
      return TCategoryPanel.ua.bav;
    }

    protected internal override void Loaded()
    {
      base.Loaded();
      AutoScroll = true;
    }

    protected internal override void Notification(Component AComponent, TOperation 
      Operation)
    {
      base.Notification(AComponent, Operation);
      // When the shared image list is being removed, the field is cleared before the refresh so
      // headers stop using it.
      if (object.Equals(AComponent,this.FImages) && Operation == TOperation.opRemove)
      {
        this.FImages = null;
        this.UpdatePanelHeaders();
      }
    }

    protected internal virtual void ReorderPanels()
    {
      // The flag is reset before sorting and read afterwards; only code run during Sort can change
      // it in between, and the controls are re-inserted only if it was set.
      this.FReorderPanels = false;
      this.FPanels.Sort(new TListSortCompare(
                          Elrevia.Vcl.Units.ExtCtrls.ComparePanels));
      if (this.FReorderPanels)
      {
        // Alignment is held off while controls are re-inserted and restored in the finally block,
        // even if a step throws.
        DisableAlign();
        try
        {
          for (int index = this.FPanels.Count - 1; index >= 0; index--)
          {
            TControl panel;
            // The recreating flag is set around each remove and insert unless it was already on.
            // It is cleared afterwards only when this loop set it, so an outer recreation keeps
            // its flag.
            bool wasRecreating = (ControlState & TControlState.csRecreating) != 0;
            if (! wasRecreating)
            {
              UpdateRecreatingFlag(true);
            }
            try
            {
              panel = this.FPanels.get_Items(index) as TControl;
              // Removing and inserting in reverse sorted order rebuilds the control list to follow
              // FPanels.
              RemoveControl(panel);
              InsertControl(panel);
            }
            finally
            {
              if (!wasRecreating)
              {
                UpdateRecreatingFlag(false);
              }
            }
          }
        }
        finally
        {
          EnableAlign();
        }
      }
    }

    protected internal override void WndProc(ref TMessage Message)
    {
      base.WndProc(ref Message);
    }

    public TCustomCategoryPanelGroup(Component AOwner) : base(AOwner)
    {
      // Sets the group's visual and behavioural defaults. The header defaults are 24 pixels high,
      // gradient style, vertical direction and left-justified header and chevron.
      Align = TAlign.alLeft;
      BorderWidth = (TBorderWidth)1;
      Color = TColor.clMedGray;
      ControlStyle = TControlStyle.csAcceptsControls | 
        TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | 
          TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | 
            TControlStyle.csPannable;
      this.FChevronAlignment = TAlignment.taLeftJustify;
      this.FChevronColor = TColor.clBlack;
      this.FChevronHotColor = TColor.clGray;
      this.FGradientBaseColor = (TColor)15790320;
      this.FGradientColor = TColor.clSilver;
      this.FGradientDirection = TGradientDirection.gdVertical;
      this.FHeaderAlignment = TAlignment.taLeftJustify;
      this.FHeaderFont = new TFont();
      this.FHeaderHeight = 24;
      this.FHeaderImage = new TPicture();
      this.FHeaderStyle = TCustomCategoryPanelGroup.THeaderStyle.hsGradient;
      this.FImageChangeLink = new TChangeLink();
      // Links image-list change callbacks to ImageListChange; SetImages registers this link on
      // whichever list is assigned.
      this.FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
      this.FPanels = new TList();
      Height = 350;
      Width = 200;
      VertScrollBar.Tracking = true;
    }

    public override void Dispose()
    {
      // Disposed_ guards against a second run. Each panel's back-reference is cleared first so
      // surviving panels no longer point at this group.
      if (! this.Disposed_)
      {
        for (int index = 0; index < this.FPanels.Count; index++)
        {
          (this.FPanels.get_Items(index) as 
            TCustomCategoryPanel).FPanelGroup = null;
        }
        // Each owned object is copied into an object local so it can be passed by ref to
        // FreeAndNil, and the result is cast back into the field.
        object headerFont = this.FHeaderFont;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref headerFont);
        this.FHeaderFont = headerFont as TFont;
        object headerImage = this.FHeaderImage;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref headerImage);
        this.FHeaderImage = headerImage as TPicture;
        object imageChangeLink = this.FImageChangeLink;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref imageChangeLink);
        this.FImageChangeLink = imageChangeLink as TChangeLink;
        object panels = this.FPanels;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref panels);
        this.FPanels = panels as TList;
        // The owned objects and the panel list are released before the base Dispose runs, and
        // Disposed_ is set last.
        base.Dispose();
        this.Disposed_ = true;
      }
    }

    /// <summary>
    /// Calls Collapse on each panel in list order.
    /// </summary>
    public void CollapseAll()
    {
      for (int index = 0; index < this.FPanels.Count; index++)
      {
        (this.FPanels.get_Items(index) as TCustomCategoryPanel).Collapse();
      }
    }

    public TCustomCategoryPanel CreatePanel(Component AOwner)
    {
      // Builds the panel through GetCategoryPanelClass, so the concrete type follows any override.
      // Setting Parent passes through ControlListChanging, and the PanelGroup assignment follows
      // it.
      TCustomCategoryPanel panel = GetCategoryPanelClass().Create(AOwner) as 
        TCustomCategoryPanel;
      panel.Parent = this;
      panel.PanelGroup = this;
      return panel;
    }

    public void ExpandAll()
    {
      // Expands each panel and then scrolls back to the top.
      for (int index = 0; index < this.FPanels.Count; index++)
      {
        (this.FPanels.get_Items(index) as TCustomCategoryPanel).Expand();
      }
      VertScrollBar.Position = 0;
    }

    [Browsable(false)]
    public TAlignment ChevronAlignment
    {
      get
      {
        return this.FChevronAlignment;
      }
      // The header and chevron property setters route through the Set methods so that changes also
      // refresh panel headers.
      [param: In]
      set
      {
        SetChevronAlignment(value);
      }
    }

    [Browsable(false)]
    public TColor ChevronColor
    {
      get
      {
        return this.FChevronColor;
      }
      [param: In]
      set
      {
        SetChevronColor(value);
      }
    }

    [Browsable(false)]
    public TColor ChevronHotColor
    {
      get
      {
        return this.FChevronHotColor;
      }
      [param: In]
      set
      {
        SetChevronHotColor(value);
      }
    }

    /// <summary>
    /// Color accessors and stored_Color pass straight through to the base implementation.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public TColor get_Color()
    {
      return base.Color;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Color(TColor Value)
    {
      base.Color = Value;
    }

    public bool stored_Color()
    {
      return base.stored_Color();
    }

    [Browsable(false)]
    public TColor GradientBaseColor
    {
      get
      {
        return this.FGradientBaseColor;
      }
      [param: In]
      set
      {
        SetGradientBaseColor(value);
      }
    }

    [Browsable(false)]
    public TColor GradientColor
    {
      get
      {
        return this.FGradientColor;
      }
      [param: In]
      set
      {
        SetGradientColor(value);
      }
    }

    [Browsable(false)]
    public TGradientDirection GradientDirection
    {
      get
      {
        return this.FGradientDirection;
      }
      [param: In]
      set
      {
        SetGradientDirection(value);
      }
    }

    [Browsable(false)]
    public TAlignment HeaderAlignment
    {
      get
      {
        return this.FHeaderAlignment;
      }
      [param: In]
      set
      {
        SetHeaderAlignment(value);
      }
    }

    [Browsable(false)]
    public TFont HeaderFont
    {
      get
      {
        return this.FHeaderFont;
      }
      [param: In]
      set
      {
        SetHeaderFont(value);
      }
    }

    /// <summary>
    /// Changing the height resizes existing panel headers only once a window handle exists, as
    /// described in SetHeaderHeight.
    /// </summary>
    [Browsable(false)]
    public int HeaderHeight
    {
      get
      {
        return this.FHeaderHeight;
      }
      [param: In]
      set
      {
        SetHeaderHeight(value);
      }
    }

    [Browsable(false)]
    public TPicture HeaderImage
    {
      get
      {
        return this.FHeaderImage;
      }
      [param: In]
      set
      {
        SetHeaderImage(value);
      }
    }

    [Browsable(false)]
    public TCustomCategoryPanelGroup.THeaderStyle HeaderStyle
    {
      get
      {
        return this.FHeaderStyle;
      }
      [param: In]
      set
      {
        SetHeaderStyle(value);
      }
    }

    [Browsable(false)]
    public TImageList Images
    {
      get
      {
        return this.FImages;
      }
      [param: In]
      set
      {
        SetImages(value);
      }
    }

    /// <summary>
    /// Returns the group's own list rather than a copy, so changes to it act directly on the panels
    /// the group tracks.
    /// </summary>
    [Browsable(false)]
    public TList Panels
    {
      get
      {
        return this.FPanels;
      }
    }

    static TCustomCategoryPanelGroup()
    {
      // Forces the ExtCtrls unit's static constructor to run before this type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
    }

    [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaClass : TScrollingWinControl.mz
    {

      /// <summary>
      /// Records the group's type handle and its parent class reference.
      /// </summary>
      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TCustomCategoryPanelGroup).TypeHandle;
        FClassParent = TScrollingWinControl.mz.auc;
      }

      static MetaClass()
      {
        // Stores a single MetaClass instance in bau and then runs the group's static constructor.
        bau = new TCustomCategoryPanelGroup.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TCustomCategoryPanelGroup).TypeHandle);
      }

      /// <summary>
      /// Creates a new group owned by AOwner.
      /// </summary>
      public override object Create(Component AOwner)
      {
        object _result = new TCustomCategoryPanelGroup(AOwner);
        return _result;
      }

    }
  }
}
