/*
 * Implements the in-place menu designer. A TMenuDesigner holds one level of menu items and tracks
 * which of them is selected, being edited or marked, turning keyboard, click and drag events into
 * changes of those items and their State flags. Each item can own a SubMenuDesigner, so designers
 * form a tree linked upward through Parent.Designer, and selection, activation and Escape move
 * focus along those links. TSiteDesigner is the root attached to the manager's container control:
 * it derives its geometry from that control, owns the drag item for the whole tree, and walks the
 * tree to find the active designer or hide sub-menus. The manager must be supplied at construction
 * because the item list is created from it, and painting is left to subclasses through Redraw.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design;

namespace Elrevia.Vcl.Design.VCLMenuDesigner
{
  public abstract partial class TMenuDesigner : TSize, IMenuDesigner
  {
    internal bool IsVisible;
    internal bool IsMarked;
    internal IDesignerItem ParentItem;
    internal IDesignerItem CurrentSelection;
    internal IDesignerItem EditingItem;
    internal IDesignerItemList ItemList;
    internal IMenuManager MenuManager;
    internal int ItemCounter;
    internal int ItemIndex;
    internal ISiteDesigner Site;
    protected internal bool Disposed_;
    public TMenuDesigner ( IMenuManager AManager ) : base ( )
    {
      {
        IsVisible = false;
        IsMarked = false;
        ParentItem = null;
        CurrentSelection = null;
        EditingItem = null;
        // The manager field is assigned before the assertion and the item-list creation because
        // both read it through the Manager property.
        MenuManager = AManager;
        if (! ( Manager != null) ) Elrevia.Delphi.Units.System._Assert ( "Assertion failure" , "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenuDesigner.pas" , 2302 ) ;
        // The manager creates the list with this designer as its owner; the list is not replaced
        // anywhere in this class.
        ItemList = Manager.CreateDesignerItemList (  (  this as IMenuDesigner  )  ) ;
        ItemCounter = 0;
        ItemIndex = 0;
        Site = null;
      }
    }
    public virtual void Dispose ( )
    {
      // This local hides the field and only holds the constant true. Visibility is turned off only
      // when it is currently on, and it goes through the virtual setter, so a TSiteDesigner also
      // shrinks its control and hides its sub-menus. Disposed_ turns later calls into no-ops.
      bool IsVisible = true;
      {
        if (! (  Disposed_  )  )
        {
          if ( Visible == IsVisible ) Visible = false;
          Disposed_ = true;
        }
      }
    }
    public bool GetVisible ( )
    {
      return IsVisible;
    }
    public virtual void SetVisible ( bool Value )
    {
      IsVisible = Value;
    }
    public bool GetMarked ( )
    {
      return IsMarked;
    }
    public virtual void SetMarked ( bool Value )
    {
      IsMarked = Value;
    }
    public IDesignerItem GetParent ( )
    {
      return ParentItem;
    }
    public virtual void SetParent ( IDesignerItem Value )
    {
      ParentItem = Value;
    }
    public IDesignerItemList GetItems ( )
    {
      return ItemList;
    }
    public IDesignerItem GetSelectedItem ( )
    {
      return CurrentSelection;
    }
    /// <summary>
    /// Moves the selection to Value, or clears it on null. The parent item's designer is
    /// deactivated first, so focus leaves the upper level when this level takes it.
    /// </summary>
    public virtual void SetSelectedItem ( IDesignerItem Value )
    {
      if (  Parent != null ) 
      {
        Parent.Designer.Active = false;
        Parent.Designer.Redraw();
      }
      if (  CurrentSelection != null ) 
      {
        // The old selection loses its selected and hover flags and closes its sub-menu before the
        // new item is flagged.
        CurrentSelection.HideSubMenuDesigner();
        CurrentSelection.State &= ~ ( TDesignerState.isSelected | TDesignerState.isHover ) ;
      }
      if (  Value != null ) 
      {
        Value.State |= TDesignerState.isSelected;
        // The framework's selection is left unchanged while a drag is in progress, so dragging
        // over items only highlights them here.
        if (  DragItem == null  ) Manager.Framework.Select ( Value ) ;
        if (  !(  Active  )  ) Active = true;
      }
      // The editing field is cleared directly rather than through SetEditedItem, so no isEditing
      // flag or sub-menu is touched. The new selection is stored before ShowSubMenuDesigner and
      // Redraw so that both see it.
      EditingItem = null;
      CurrentSelection = Value;
      if (  Value != null ) Value.ShowSubMenuDesigner();
      Redraw();
    }
    public IDesignerItem GetEditedItem ( )
    {
      return EditingItem;
    }
    public virtual void SetEditedItem ( IDesignerItem Value )
    {
      // Setting the item that is already being edited does nothing, not even a redraw.
      if (  Value != EditingItem  ) 
      {
        if (  EditingItem != null ) 
        {
          EditingItem.HideSubMenuDesigner();
          EditingItem.State &= ~ ( TDesignerState.isEditing ) ;
        }
        if (  Value != null ) 
        {
          // The edited item also becomes the selection by direct assignment, bypassing
          // SetSelectedItem. The previous selection's flags and the framework selection stay as
          // they were.
          Value.State |= TDesignerState.isSelected | TDesignerState.isEditing | TDesignerState.isUpdate;
          CurrentSelection = Value;
        }
        EditingItem = Value;
        // An item's sub-menu stays hidden while the item is being edited.
        if (  Value != null && Value.SubMenuDesigner != null ) Value.SubMenuDesigner.Visible = false;
        Redraw();
      }
    }
    public IDesignerItem GetDragItem ( )
    {
      IDesignerItem result = null;
      // Drag state is kept by the site designer found for this designer. If none is found, the
      // getter returns null and the setter ignores the value.
      ISiteDesigner SiteDesigner = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetSiteDesigner (  (  this as IMenuDesigner  )  ) ;
      if (  SiteDesigner != null ) result = SiteDesigner.DragItem;
      return result;
    }
    public void SetDragItem ( IDesignerItem Value )
    {
      ISiteDesigner SiteDesigner = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetSiteDesigner (  (  this as IMenuDesigner  )  ) ;
      if (  SiteDesigner != null ) SiteDesigner.DragItem = Value;
    }
    public IMenuManager GetManager ( )
    {
      return MenuManager;
    }
    public void SetManager ( IMenuManager Value )
    {
      MenuManager = Value;
    }
    public virtual void Activate ( IMenuDesigner Designer , bool Active )
    {
      bool IsActive = true;
      {
        // Passing true marks this designer; passing false leaves Marked as it is. The call then
        // climbs the parent chain. TSiteDesigner overrides Activate with an empty body, so the
        // climb stops at the root or wherever Parent is null.
        if (  Active == IsActive  ) Marked = true;
        if (  Parent != null && Parent.Designer != null  ) Parent.Designer.Activate ( Designer , Active ) ;
      }
    }
    public void OnBeginDrag ( IDesignerItem DragItem , ref bool Accept )
    {
      {
        // Empty placeholder items cannot be dragged. Any other item is accepted and its open
        // sub-menu is closed first.
        if (  ( DragItem.State & TDesignerState.isEmpty ) != 0  ) Accept = false;
          else
        {
          Accept = true;
          DragItem.HideSubMenuDesigner();
        }
      }
    }
    public virtual void OnDragOver ( IDesignerItem DragItem , IDesignerItem OverItem , ref bool Accept )
    {
      {
        // Accept is set only for two distinct, non-null items; otherwise the caller's value is
        // kept. Manager.Write receives the handler name.
        if (  DragItem != null && OverItem != null && DragItem != OverItem  ) 
        {
          Accept = true;
          Manager.Write ( "TMenuDesigner.OnDragOver" ) ;
          // Hovering selects the target within its own designer. If the target is already
          // selected, this designer is just re-activated and repainted.
          if (  OverItem.Designer.SelectedItem != OverItem  ) OverItem.Designer.SelectedItem = OverItem; else
          {
            Active = true;
            Redraw();
          }
        }
      }
    }
    public virtual void OnDragDrop ( IDesignerItem DragItem , IDesignerItem OverItem )
    {
      {
        // The dragged item is removed from its own list and then inserted at the target's index,
        // so it lands just before the target. For example, with [A,B,C], dropping C on A gives
        // [A,B] and then [C,A,B]; dropping A on C gives [B,C] and then [B,A,C].
        if (  DragItem != OverItem  ) 
        {
          int Index = DragItem.Designer.Items.IndexOf ( DragItem ) ;
          if (  Index >= 0 ) DragItem.Designer.Items.Delete ( Index ) ;
          Index = OverItem.Designer.Items.IndexOf ( OverItem ) ;
          // If the target is not found, the item stays removed, keeps its old designer and is
          // still selected there.
          if (  Index >= 0 ) 
          {
            OverItem.Designer.Items.Insert ( Index , DragItem ) ;
            DragItem.Designer = OverItem.Designer;
          }
          DragItem.Designer.SelectedItem = DragItem;
        }
      }
    }
    public void OnKeyPress ( TKey Key , TShiftState Shift )
    {
      // This stays null unless the Escape branch finds a parent designer to hand focus to.
      IMenuDesigner Designer = default ( IMenuDesigner );
      {
        switch ( Key )
        {
          case TKey.kEnter:
          {
            if (  EditedItem == null  ) 
            {
              // Enter on the empty placeholder first appends a new item from the manager, and then
              // the placeholder goes into editing. With no selection, assigning null to EditedItem
              // does nothing.
              if (  SelectedItem != null && ( SelectedItem.State & TDesignerState.isEmpty ) != 0  ) 
              {
                IDesignerItem Item = Manager.CreateDesignerItem (  (  this as IMenuDesigner  )  ) ;
                Items.Add ( Item ) ;
              }
              EditedItem = SelectedItem;
            }
            else
            {
              if (  SelectedItem == null  ) 
              {
                return;
              }
              // This test always holds here, because the outer branch is taken only while an item
              // is being edited.
              if (  EditedItem != null  ) 
              {
                IDesignerItem EditedItem_ = EditedItem;
                // Ending the edit clears editing and then selection, so the item loses its
                // editing, selected and hover flags and the parent designer is deactivated.
                EditedItem = null;
                SelectedItem = null;
                // On the top-level site designer, an item with a sub-menu opens it and selects its
                // first entry. This requires the sub-menu to hold at least one item.
                if (  Elrevia.Vcl.Units.SysUtils.Supports ( this , typeof ( ISiteDesigner ).TypeHandle  ) && EditedItem_.SubMenuDesigner != null  ) 
                {
                  EditedItem_.ShowSubMenuDesigner();
                  EditedItem_.SubMenuDesigner.SelectedItem = EditedItem_.SubMenuDesigner.Items [ 0 ] ;
                }
                else
                {
                  // Otherwise the selection moves to the next item. With four items, finishing the
                  // edit at index 2 selects index 3; at index 3 the index becomes 4, which is not
                  // below the count, so nothing stays selected.
                  int Index = Items.IndexOf ( EditedItem_ ) ;
                  Index++;
                  if (  Index < Items.Count() ) SelectedItem = Items [ Index ] ;
                }
              }
              Redraw();
            }
            break;
          }
          case TKey.kEscape:
          {
            if (  EditedItem != null  ) 
            {
              // Escape while editing drops only the edit and leaves the item selected.
              EditedItem.State &= ~ ( TDesignerState.isEditing ) ;
              EditedItem = null;
            }
            else
            {
              if (  SelectedItem == null  ) 
              {
                return;
              }
              // The parent designer is taken before SelectedItem is cleared, since the chain is
              // reached through the selection.
              if (  SelectedItem.Designer != null && SelectedItem.Designer.Parent != null && SelectedItem.Designer.Parent.Designer != null  ) Designer = SelectedItem.Designer.Parent.Designer;
              Active = false;
              SelectedItem = null;
              // At the top level there is no parent designer, so Escape just deselects and
              // deactivates this designer.
              if (  Designer == null  ) 
              {
                return;
              }
              Designer.Active = true;
              Designer.Redraw();
            }
            break;
          }
          case TKey.kUp:
          case TKey.kDown:
          case TKey.kLeft:
          case TKey.kRight:
          case TKey.kHome:
          case TKey.kEnd:
          {
            // Up and Down end any edit; the other movement keys keep it.
            if (  Key == TKey.kUp || Key == TKey.kDown ) if (  EditedItem != null  ) EditedItem = null;
            // The key value is cast straight to TItemDirection, so these TKey members must have
            // matching values in that enum. The item found may belong to another designer, which
            // then takes the selection and the active state from this one.
            IDesignerItem Item = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.FindItem ( SelectedItem , (  (  TItemDirection  )  Key  )  ) ;
            if (  Item != null  ) 
            {
              Active = false;
              Item.Designer.SelectedItem = Item;
              Item.Designer.Active = true;
              Item.Designer.Redraw();
              Redraw();
            }
            // The menu designer returned by the Unit helper is made visible on every movement key,
            // whether or not an item was found.
            Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetMenuDesigner().Visible = true;
            break;
          }
          case TKey.kDelete:
          {
            // Delete ignores an empty selection and the placeholder; the framework performs the
            // removal.
            if (  SelectedItem == null || ( SelectedItem.State & TDesignerState.isEmpty ) != 0  ) 
            {
              return;
            }
            Manager.Framework.Delete ( SelectedItem ) ;
            break;
          }
          case TKey.kInsert:
          {
            // Insert works only when the framework is writable and an item is selected. A blank
            // item with cleared State and an empty caption is placed before the selection and
            // becomes the new selection.
            if (  !(  Manager.Framework.IsReadOnly()  ) && SelectedItem != null  ) 
            {
              IDesignerItem Item = Manager.CreateDesignerItem (  (  this as IMenuDesigner  )  ) ;
              Item.State = default ( TDesignerState ) ;
              Item.Caption = "";
              int Index = Items.IndexOf ( SelectedItem ) ;
              Items.Insert ( Index , Item ) ;
              SelectedItem = Item;
              Redraw();
            }
            break;
          }
        }
      }
    }
    public void OnDoubleClick ( IDesignerItem Item )
    {
      // Double-click passes the item to the framework's ViewCode.
      Manager.Framework.ViewCode ( Item ) ;
    }
    public void OnClick ( IDesignerItem Item )
    {
      {
        // A click on the item that is already selected starts editing it, adding a new item first
        // when it is the placeholder, the same as Enter. A click on any other item only selects
        // it.
        if (  Item == SelectedItem  ) 
        {
          if (  ( Item.State & TDesignerState.isEmpty ) != 0  ) 
          {
            // The manager is reached here through the item list's designer rather than this
            // designer's own Manager property.
            IDesignerItem Newitem = Items.Designer.Manager.CreateDesignerItem (  (  this as IMenuDesigner  )  ) ;
            Items.Add ( Newitem ) ;
          }
          EditedItem = Item;
        }
         else SelectedItem = Item;
      }
    }
    /// <summary>
    ///Visible
    /// </summary>
    /// <remarks>
    ///Implemented through <see cref="GetVisible"/> and <see cref="SetVisible"/>
    /// </remarks>
    [Browsable ( false ) ]
    public bool Visible 
    {
      get { return GetVisible();}
      set { SetVisible ( value ) ;}
    }
    /// <summary>
    ///Marked
    /// </summary>
    /// <remarks>
    ///Implemented through <see cref="GetMarked"/> and <see cref="SetMarked"/>
    /// </remarks>
    [Browsable ( false ) ]
    public bool Marked 
    {
      get { return GetMarked();}
      set { SetMarked ( value ) ;}
    }
    /// <summary>
    ///Parent
    /// </summary>
    /// <remarks>
    ///Implemented through <see cref="GetParent"/> and <see cref="SetParent"/>
    /// </remarks>
    [Browsable ( false ) ]
    public IDesignerItem Parent 
    {
      get { return GetParent();}
      set { SetParent ( value ) ;}
    }
    /// <summary>
    ///Items
    /// </summary>
    /// <remarks>
    ///Implemented through <see cref="GetItems"/>
    /// </remarks>
    [Browsable ( false ) ]
    public IDesignerItemList Items 
    {
      get { return GetItems();}
    }
    /// <summary>
    ///SelectedItem
    /// </summary>
    /// <remarks>
    ///Implemented through <see cref="GetSelectedItem"/> and <see cref="SetSelectedItem"/>
    /// </remarks>
    [Browsable ( false ) ]
    public IDesignerItem SelectedItem 
    {
      get { return GetSelectedItem();}
      set { SetSelectedItem ( value ) ;}
    }
    /// <summary>
    ///EditedItem
    /// </summary>
    /// <remarks>
    ///Implemented through <see cref="GetEditedItem"/> and <see cref="SetEditedItem"/>
    /// </remarks>
    [Browsable ( false ) ]
    public IDesignerItem EditedItem 
    {
      get { return GetEditedItem();}
      set { SetEditedItem ( value ) ;}
    }
    /// <summary>
    ///DragItem
    /// </summary>
    /// <remarks>
    ///Implemented through <see cref="GetDragItem"/> and <see cref="SetDragItem"/>
    /// </remarks>
    [Browsable ( false ) ]
    public IDesignerItem DragItem 
    {
      get { return GetDragItem();}
      set { SetDragItem ( value ) ;}
    }
    /// <summary>
    ///Manager
    /// </summary>
    /// <remarks>
    ///Implemented through <see cref="GetManager"/> and <see cref="SetManager"/>
    /// </remarks>
    [Browsable ( false ) ]
    public IMenuManager Manager 
    {
      get { return GetManager();}
      set { SetManager ( value ) ;}
    }
    /// <summary>
    ///Active
    /// </summary>
    /// <remarks>
    ///Implemented through <see cref="GetActive"/> and <see cref="SetActive"/>
    /// </remarks>
    [Browsable ( false ) ]
    public bool Active 
    {
      get { return GetActive();}
      set { SetActive ( value ) ;}
    }
    static TMenuDesigner ( )
    {
      // Forces the Unit class's static constructor to run before this type is first used, so its
      // helpers have their static state ready.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLMenuDesigner.Unit).TypeHandle);
    }
    /// <summary>
    /// These size members only forward to TSize; TSiteDesigner overrides them to derive its bounds
    /// from the manager's control.
    /// </summary>
    public override int GetLeft ( )
    {
      return base.GetLeft();
    }
    public override void SetLeft ( int Value )
    {
      base.SetLeft ( Value ) ;
    }
    public override int GetTop ( )
    {
      return base.GetTop();
    }
    public override void SetTop ( int Value )
    {
      base.SetTop ( Value ) ;
    }
    public override int GetWidth ( )
    {
      return base.GetWidth();
    }
    public override void SetWidth ( int Value )
    {
      base.SetWidth ( Value ) ;
    }
    public override int GetHeight ( )
    {
      return base.GetHeight();
    }
    public override void SetHeight ( int Value )
    {
      base.SetHeight ( Value ) ;
    }
    public override void Assign ( ISize Size )
    {
      base.Assign ( Size ) ;
    }
    /// <summary>
    /// Subclasses paint the designer; every state change above ends by calling this.
    /// </summary>
    public abstract void Redraw();
  }
  
  /// <summary>
  /// The root designer for the menu bar of the manager's control. Its bounds come from that
  /// control, it keeps the drag item for the whole designer tree, and it can search or hide every
  /// nested sub-menu designer.
  /// </summary>
  public abstract class TSiteDesigner : TMenuDesigner, ISiteDesigner
  {
    internal bool IsReady;
    internal IContainerControl ContainerControl;
    /// <summary>
    /// The drag item for the whole tree. Designers below reach it through GetSiteDesigner, and its
    /// isDragging flag is kept in step by SetDragItem.
    /// </summary>
    internal IDesignerItem DraggedItem;
    public TSiteDesigner ( IMenuManager AManager ) : base ( AManager ) 
    {
      {
        IsReady = false;
        DraggedItem = null;
      }
    }
    public override void Dispose ( )
    {
      {
        if (  !(  Disposed_  )  ) 
        {
          // base.Dispose hides the site through the SetVisible override, which also shrinks the
          // control and hides its sub-menus.
          base.Dispose();
          Disposed_ = true;
        }
      }
    }
    public override int GetLeft ( )
    {
      if (  !(  Manager != null  )  ) Elrevia.Delphi.Units.System._Assert ( "Assertion failure" , "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenuDesigner.pas" , 2770 ) ;
      if (  !(  Manager.Control != null  )  ) Elrevia.Delphi.Units.System._Assert ( "Assertion failure" , "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenuDesigner.pas" , 2771 ) ;
      // Left sits one window border inside the control. For example, Left 100 with a border of 4
      // gives 104.
      return Manager.Control.Left + Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetWindowsBorderWidth() ;
    }
    /// <summary>
    /// The bounds are always computed from the control, so assignments to the size setters and
    /// Assign are ignored.
    /// </summary>
    public override void SetLeft ( int Value )
    {
    }
    public override int GetTop ( )
    {
      if (  !(  Manager != null  )  ) Elrevia.Delphi.Units.System._Assert ( "Assertion failure" , "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenuDesigner.pas" , 2783 ) ;
      if (  !(  Manager.Control != null  )  ) Elrevia.Delphi.Units.System._Assert ( "Assertion failure" , "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenuDesigner.pas" , 2784 ) ;
      // Top sits below the control's caption and top border.
      return Manager.Control.Top + Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetWindowsCaptionHeight() + Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetWindowsBorderHeight() ;
    }
    public override void SetTop ( int Value )
    {
    }
    public override int GetWidth ( )
    {
      if (  !(  Manager != null  )  ) Elrevia.Delphi.Units.System._Assert ( "Assertion failure" , "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenuDesigner.pas" , 2796 ) ;
      if (  !(  Manager.Control != null  )  ) Elrevia.Delphi.Units.System._Assert ( "Assertion failure" , "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenuDesigner.pas" , 2797 ) ;
      // The width leaves two borders and five more pixels. For example, width 400 with a border of
      // 4 gives 400 - (8 + 5) = 387.
      return Manager.Control.Width - (  (  ( Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetWindowsBorderWidth() ) << 1  ) + 5  ) ;
    }
    public override void SetWidth ( int Value )
    {
    }
    public override int GetHeight ( )
    {
      if (  !(  Manager != null  )  ) Elrevia.Delphi.Units.System._Assert ( "Assertion failure" , "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenuDesigner.pas" , 2812 ) ;
      if (  !(  Manager.Control != null  )  ) Elrevia.Delphi.Units.System._Assert ( "Assertion failure" , "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenuDesigner.pas" , 2813 ) ;
      // The height is the system menu-bar height, whatever size the control has.
      return Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetWindowsMenuHeight() ;
    }
    public override void SetHeight ( int Value )
    {
    }
    public IDesignerItem GetDragItem ( )
    {
      return DraggedItem;
    }
    public void SetDragItem ( IDesignerItem Value )
    {
      // Moves the isDragging flag from the old drag item to the new one. Setting the same item
      // again does nothing.
      if (  Value != DraggedItem  ) 
      {
        if (  DraggedItem != null ) DraggedItem.State &= ~ ( TDesignerState.isDragging ) ;
        if (  Value != null ) Value.State |= TDesignerState.isDragging;
        DraggedItem = Value;
      }
    }
    public override void Assign ( ISize Size )
    {
    }
    /// <summary>
    /// The empty body ends the upward Activate chain started by sub-menu designers.
    /// </summary>
    public override void Activate ( IMenuDesigner Designer , bool Active )
    {
    }
    public override void SetVisible ( bool Value )
    {
      bool IsVisible = true;
      {
        // The field is updated before the control is resized, so the nested HideAll finds Visible
        // already false and does not call back in here. Each call adds or removes one menu height,
        // so visibility should be set only when it actually changes; HideAll and Dispose set false
        // only when the site is visible.
        base.SetVisible ( Value ) ;
        if (  Value == IsVisible  ) Control.Height = Control.Height + Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetWindowsMenuHeight() ; else
        {
          Control.Height = Control.Height - Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetWindowsMenuHeight() ;
          HideAll();
        }
        Control.Refresh();
      }
    }
    public IMenuDesigner GetActiveDesigner ( )
    {
      // Searches downward from this site designer for the deepest designer along the selected or
      // dragging items.
      return FindActiveDesigner (  (  this as IMenuDesigner  )  ) ;
    }
    public IContainerControl GetControl ( )
    {
      return ContainerControl;
    }
    public void SetControl ( IContainerControl Value )
    {
      ContainerControl = Value;
    }
    public void Select ( IDesignerItem Item )
    {
    }
    public void HideAll ( )
    {
      // When the site is visible, the setter hides it and runs this method again from inside
      // SetVisible. As a result, sub-menu designers are hidden twice on that path.
      if (  Visible  ) Visible = false;
      ForEachSubMenuDesigner ( new TDesignerEvent ( HideDesigner ) ) ;
    }
    /// <summary>
    /// Applies Event to every item's sub-menu designer and to every nested one below it, but not to
    /// the site designer itself.
    /// </summary>
    public void ForEachSubMenuDesigner ( TDesignerEvent Event )
    {
      DesignerEventHolder Z;
      Z.Event = Event;
      int Index = 0;
      {
        // Delphi-style counted loop: with an empty list, the stop value is -1 and the body is
        // skipped.
        int _stop = Items.Count() - 1;
        if (  _stop >= Index  ) do 
        {
          ApplyEventRecursive ( ref Z , Items [ Index ] .SubMenuDesigner ) ;
          Index = Index + 1;
        }
        while (  Index != _stop + 1  ) ;
      }
    }
    /// <summary>
    ///ActiveDesigner
    /// </summary>
    /// <remarks>
    ///Implemented through <see cref="GetActiveDesigner"/>
    /// </remarks>
    [Browsable ( false ) ]
    public IMenuDesigner ActiveDesigner 
    {
      get { return GetActiveDesigner();}
    }
    /// <summary>
    ///Control
    /// </summary>
    /// <remarks>
    ///Implemented through <see cref="GetControl"/> and <see cref="SetControl"/>
    /// </remarks>
    [Browsable ( false ) ]
    public IContainerControl Control 
    {
      get { return GetControl();}
      set { SetControl ( value ) ;}
    }
    /// <summary>
    ///DragItem
    /// </summary>
    /// <remarks>
    ///Implemented through <see cref="GetDragItem"/> and <see cref="SetDragItem"/>
    /// </remarks>
    [Browsable ( false ) ]
    public IDesignerItem DragItem 
    {
      get { return GetDragItem();}
      set { SetDragItem ( value ) ;}
    }
    static TSiteDesigner ( )
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLMenuDesigner.Unit).TypeHandle);
    }
    /// <summary>
    /// Re-declared members that forward to the base class for ISiteDesigner and add no behaviour of
    /// their own.
    /// </summary>
    public bool GetVisible ( )
    {
      return base.GetVisible();
    }
    public bool GetMarked ( )
    {
      return base.GetMarked();
    }
    public override void SetMarked ( bool Value )
    {
      base.SetMarked ( Value ) ;
    }
    public IDesignerItem GetParent ( )
    {
      return base.GetParent();
    }
    public override void SetParent ( IDesignerItem Value )
    {
      base.SetParent ( Value ) ;
    }
    public IDesignerItemList GetItems ( )
    {
      return base.GetItems();
    }
    public IDesignerItem GetSelectedItem ( )
    {
      return base.GetSelectedItem();
    }
    public override void SetSelectedItem ( IDesignerItem Value )
    {
      base.SetSelectedItem ( Value ) ;
    }
    public IDesignerItem GetEditedItem ( )
    {
      return base.GetEditedItem();
    }
    public override void SetEditedItem ( IDesignerItem Value )
    {
      base.SetEditedItem ( Value ) ;
    }
    public IMenuManager GetManager ( )
    {
      return base.GetManager();
    }
    public void SetManager ( IMenuManager Value )
    {
      base.SetManager ( Value ) ;
    }
    public void OnBeginDrag ( IDesignerItem DragItem , ref bool Accept )
    {
      base.OnBeginDrag ( DragItem , ref Accept ) ;
    }
    public override void OnDragOver ( IDesignerItem DragItem , IDesignerItem OverItem , ref bool Accept )
    {
      base.OnDragOver ( DragItem , OverItem , ref Accept ) ;
    }
    public override void OnDragDrop ( IDesignerItem DragItem , IDesignerItem OverItem )
    {
      base.OnDragDrop ( DragItem , OverItem ) ;
    }
    public void OnKeyPress ( TKey Key , TShiftState Shift )
    {
      base.OnKeyPress ( Key , Shift ) ;
    }
    public void OnDoubleClick ( IDesignerItem Item )
    {
      base.OnDoubleClick ( Item ) ;
    }
    public void OnClick ( IDesignerItem Item )
    {
      base.OnClick ( Item ) ;
    }
    private static IMenuDesigner FindActiveDesigner (IMenuDesigner Designer)
    {
      IMenuDesigner result = null;
      if (  Designer != null  ) 
      {
        int Index = 0;
        {
          int _stop = Designer.Items.Count() - 1;
          if (  _stop >= Index  ) do 
          {
            IDesignerItem Item = Designer.Items [ Index ] ;
            // Only the first item flagged selected or dragging at each level is followed. If its
            // sub-menu yields nothing, this designer is the answer; if no item is flagged, the
            // result is null. For example, a selected bar item whose sub-menu has no flagged item
            // returns that sub-menu designer.
            if (  ( Item.State & TDesignerState.isSelected ) != 0 || ( Item.State & TDesignerState.isDragging ) != 0  ) 
            {
              result = FindActiveDesigner ( Item.SubMenuDesigner ) ;
              if (  result != null  ) 
              {
                break;
              }
              result = Designer;
              break;
            }
            Index = Index + 1;
          }
          while (  Index != _stop + 1  ) ;
        }
      }
      return result;
    }
    private static void ApplyEventRecursive (ref DesignerEventHolder Z, IMenuDesigner Designer)
    {
      if (  Designer != null  ) 
      {
        // Pre-order walk: the event runs on a designer before any of its descendants, and null
        // sub-menus are skipped.
        Z.Event ( Designer ) ;
        int Index = 0;
        {
          int _stop = Designer.Items.Count() - 1;
          if (  _stop >= Index  ) do 
          {
            ApplyEventRecursive ( ref Z , Designer.Items [ Index ] .SubMenuDesigner ) ;
            Index = Index + 1;
          }
          while (  Index != _stop + 1  ) ;
        }
      }
    }
    internal void HideDesigner (IMenuDesigner Designer)
    {
      // Callback used by HideAll through ForEachSubMenuDesigner.
      Designer.Visible = false;
    }
  }
}
