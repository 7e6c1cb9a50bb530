/*
 * Supplies the drag object used while customizing action bars and the Standard style's factory for
 * action bar parts. The drag object links a dragged client item to its customize form, and when
 * the drag ends it frees the form's scratch bar. The style class answers the framework's queries
 * by returning metaclasses. It picks each one from the runtime type of the bar and, for controls,
 * also from the item being shown.
 */
namespace Elrevia.Vcl
{
  using Elrevia.Delphi;
  using Elrevia.Vcl.Units;

  internal partial class TCustomizeDragObject : TActionItemDragObject
  {
    internal TCustomizeFrm FCustomizeFrm;

    /// <summary>
    /// Lets the base class finish the drag first, then frees the customize form's scratch bar.
    /// </summary>
    protected internal override void Finished(object Target, int X, int Y, bool Accepted)
    {
      base.Finished(Target,X,Y,Accepted);
      // FreeAndNil takes an object by ref, so the typed field is copied to a local and freed
      // through it. The value FreeAndNil leaves behind is then written back, which clears the
      // field as well.
      object fScratchBar = this.FCustomizeFrm.FScratchBar;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref fScratchBar);
      this.FCustomizeFrm.FScratchBar=fScratchBar as TActionBarItem;
    }

    public TCustomizeDragObject(TCustomizeFrm CustomizeFrm, TActionClientItem Client)
    {
      this.FCustomizeFrm=CustomizeFrm;
      base.ClientItem=Client;
    }
  }


  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.StdStyleActnCtrls")]
  public partial class TStandardStyleActionBars : TActionBarStyleEx
  {
    public override TCustomActionBarColorMap.MetaClass GetColorMapClass(TCustomActionBar ActionBar)
    {
      TCustomActionBarColorMap.MetaClass x = TStandardColorMap.MetaClass.Instance;
      return x;
    }

    public override TCustomActionControl.MetaClass GetControlClass(TCustomActionBar ActionBar, TActionClientItem AnItem)
    {
      TCustomActionControl.MetaClass x;
      // Checks run in order and the first matching bar type wins. Using `as` and then `is` is just
      // a type test, and a null bar falls through to the plain button.
      if(ActionBar as TCustomActionToolBar is TCustomActionToolBar)
      {
        if(AnItem.HasItems)
          x=TStandardDropDownButton.MetaClass.Instance;
        else
        {
          // A leaf item on a toolbar gets a combo control only when its action is a static or
          // virtual list action; any other action gets a button.
          if(!(AnItem.Action is TStaticListAction) && !(AnItem.Action is TVirtualListAction))
            x=TStandardButtonControl.MetaClass.Instance;
          else
            x=TCustomComboControl.MetaClass.Instance;
        }
      }
      else if(ActionBar as TCustomActionMainMenuBar is TCustomActionMainMenuBar)
        x=TStandardMenuButton.MetaClass.Instance;
      else if(ActionBar as TCustomizeActionToolBar is TCustomizeActionToolBar)
      {
        TCustomizeActionToolBar a1 = ActionBar as TCustomizeActionToolBar;
        // On a customize toolbar, only children of the root menu's AdditionalItem become
        // add/remove items. Without a root menu, every item is a plain menu item.
        if(a1.RootMenu == null || !object.Equals(AnItem.ParentItem, (a1.RootMenu as TCustomizeActionToolBar).AdditionalItem))
          x=TStandardMenuItem.MetaClass.Instance;
        else
          x=TStandardAddRemoveItem.MetaClass.Instance;
      }
      else if(ActionBar as TCustomActionPopupMenu is TCustomActionPopupMenu)
        x=TStandardMenuItem.MetaClass.Instance;
      else
        x=TStandardButtonControl.MetaClass.Instance;
      return x;
    }

    public override TCustomActionPopupMenu.MetaClass GetPopupClass(TCustomActionBar ActionBar)
    {
      TCustomActionPopupMenu.MetaClass x;
      // Toolbars get the customize popup, and every other kind of bar gets the menu popup.
      if(ActionBar as TCustomActionToolBar is TCustomActionToolBar)
        x=TStandardCustomizePopup.MetaClass.Instance;
      else
        x=TStandardMenuPopup.MetaClass.Instance;
      return x;
    }

    public override TCustomAddRemoveItem.MetaClass GetAddRemoveItemClass(TCustomActionBar ActionBar)
    {
      TCustomAddRemoveItem.MetaClass x = TStandardAddRemoveItem.MetaClass.Instance;
      return x;
    }

    public override string GetStyleName()
    {
      string x = "Standard";
      return x;
    }

    public override TCustomToolScrollBtn.MetaClass GetScrollBtnClass()
    {
      TCustomToolScrollBtn.MetaClass x = TStandardToolScrollBtn.MetaClass.Instance;
      return x;
    }

  }

}
