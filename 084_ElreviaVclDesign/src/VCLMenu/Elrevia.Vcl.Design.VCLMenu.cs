/*
 * Keeps a designer item list in step with the child items of a root TMenuItem. Add and Insert
 * update the base list first, then put the item's menu item under the root. Delete and Clear
 * remove from both. Assigning MenuItem rebuilds the list with one bound designer item per child
 * plus one unbound item. TMainMenuDesigner only passes its constructor and SetVisible through to
 * TVCLSiteDesigner.
 */
namespace Elrevia.Vcl.Design.VCLMenu
{
    public class TVCLWin32DesignerItemList : Elrevia.Vcl.Design.VCLMenuDesigner.TDesignerItemList, Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItemList, IVCLWin32MenuItem {
  internal Elrevia.Vcl.Menus.TMenuItem RootMenuItem;
  internal int FindMenuItemIndex(Elrevia.Vcl.Menus.TMenuItem Item) {
    int Result = 0;
    Result = -1;
    return Result;
  }
  public TVCLWin32DesignerItemList() {
  }
  public override void Add( Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Item) {
    base.Add(Item);
    bool b;
    IVCLWin32MenuItem c;
    object d;
    b = Elrevia.Vcl.Units.SysUtils.Supports(Item, typeof(IVCLWin32MenuItem).TypeHandle, out d);
    c = d as IVCLWin32MenuItem;
    // c is used only when Supports succeeded, and the IndexOf check keeps the same menu item from
    // being placed under the root twice.
    if ( b && ( (object)c.MenuItem!=null)  &&  (MenuItem.IndexOf (c.MenuItem) == -1) )
      MenuItem.Add (c.MenuItem);
  }
  public override void Insert(int Index, Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Item) {
    base.Insert(Index, Item);
    bool b;
    IVCLWin32MenuItem c;
    object d;
    b = Elrevia.Vcl.Units.SysUtils.Supports(Item, typeof(IVCLWin32MenuItem).TypeHandle, out d);
    c = d as IVCLWin32MenuItem;
    if ( b && ( (object)c.MenuItem!=null)  &&  (MenuItem.IndexOf (c.MenuItem) == -1) )
      MenuItem.Insert (Index, c.MenuItem);
  }
  public override bool Delete(int Index) {
    bool DeleteOK=false;
    bool b;
    Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem DesignerItem;
    object d;
    DesignerItem =  this[Index];
    b = Elrevia.Vcl.Units.SysUtils.Supports(DesignerItem, typeof(IVCLWin32MenuItem).TypeHandle, out d);
    // An item without IVCLWin32MenuItem stays in both lists; the user sees a message and false is
    // returned.
    if (b == true)
    {
      DeleteOK = base.Delete (Index);
      // The Count check covers a designer item with no matching child, such as the trailing
      // unbound item, so no menu child is deleted for it.
      if ( ( DeleteOK == true ) &&  ( (object)RootMenuItem!=null )  &&  ( Index  <  MenuItem.Count ) )
        MenuItem.Delete (Index);
    }
    else
      Elrevia.Vcl.Dialogs.Unit.ShowMessage( "TVCLWin32DesignerItemList.Delete Failed" );
    return DeleteOK;
  }
  public override void Clear() {
    base.Clear();
    // Empties both the designer list and the root's children.
    if ((object)RootMenuItem!=null)  RootMenuItem.Clear();
  }
  public Elrevia.Vcl.Menus.TMenuItem GetMenuItem() {
    Elrevia.Vcl.Menus.TMenuItem Result = null;
    Result = RootMenuItem;
    return Result;
  }
  public void SetMenuItem(Elrevia.Vcl.Menus.TMenuItem Value) {
    // Designer and its Manager must be set before a menu item is assigned, because both are used
    // to create designer items.
    if (Designer == null)
      Elrevia.Delphi.Units.System.AssertFailed( "Assertion failure", "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenu.pas", 1230 );
    if (Designer.Manager == null)
      Elrevia.Delphi.Units.System.AssertFailed( "Assertion failure", "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.VCLMenu.pas", 1231 );
    // Assigning the same root again does nothing. base.Clear is used rather than Clear, so the old
    // root keeps its children.
    if ( !object.Equals ((object)RootMenuItem, (object)Value))
    {
      base.Clear();
      RootMenuItem = Value;
      int i, iMax;
      Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem DesignerItem;
      {
        i = 0;
        iMax = MenuItem.Count - 1;
        if (iMax >= i) {
        // iMax becomes Count, so i runs from 0 to Count-1. For 3 children, 3 designer items are
        // created, each bound to the child at its index.
        iMax++;
        do {
            DesignerItem = Designer.Manager.CreateDesignerItem( Designer);
            base.Add(DesignerItem);
            bool b;
            IVCLWin32MenuItem c;
            object d;
            b = Elrevia.Vcl.Units.SysUtils.Supports(DesignerItem, typeof(IVCLWin32MenuItem).TypeHandle, out d);
            c = d as IVCLWin32MenuItem;
            if (b)
                c.MenuItem = RootMenuItem[i];
            i +=  1;
        } while ( i != iMax);
        }
      }
      // One more designer item with no menu item is appended, so 3 children give 4 entries.
      DesignerItem = Designer.Manager.CreateDesignerItem( Designer);
      base.Add(DesignerItem);
    }
  }
  [global::System.ComponentModel.Browsable(false)]
  public  Elrevia.Vcl.Menus.TMenuItem MenuItem {
    get { return GetMenuItem();}
    set { SetMenuItem(value);}
  }

  static TVCLWin32DesignerItemList() {
    // Runs Unit's static constructor before this type is first used.
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
  }

  /// <summary>
  /// These public members forward to the base list.
  /// </summary>
  public Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem GetItem( int Index) {
    return base.GetItem(Index);
  }
  public int IndexOf( Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Item) {
    return base.IndexOf(Item);
  }
  public int Count() {
    return base.Count();
  }
  public Elrevia.Vcl.Design.VCLMenuDesigner.IMenuDesigner GetDesigner() {
    return base.GetDesigner();
  }
  public override void SetDesigner( Elrevia.Vcl.Design.VCLMenuDesigner.IMenuDesigner Value) {
    base.SetDesigner(Value);
  }
    }
    public class TMainMenuDesigner : TVCLSiteDesigner {
  public override void SetVisible( bool Value) {
    base.SetVisible(Value);
  }
  static TMainMenuDesigner() {
    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
  }
  public TMainMenuDesigner( Elrevia.Vcl.Design.VCLMenuDesigner.IMenuManager AManager) : base( AManager)  {
  }
    }
}
