/*
 * Opens a menu designer window for a menu component and acts as the framework that the window
 * calls back into to select, copy, cut, paste, delete, name and create menu items. A companion
 * notifier keeps the window in step with the IDE selection. The constructor subscribes to the
 * designer-deactivated event and registers a TMenuDesignNotifier, and Dispose removes both. Edit,
 * OnDesignerDeactivate and the notifier all share one designer slot, read through GetMenuDesigner
 * and written through SetMenuDesigner. Copy and Paste move items through the clipboard as a
 * component stream, and GenerateName and FreeNonMenuComponent act as reader callbacks that rename
 * pasted items and drop components that are not menu items.
 */
namespace Elrevia.Vcl.Design.VCLMenuEditor
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Design.ComponentDesigner;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignInterfaces;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.VCLEditors;
    using Elrevia.Vcl.Design.VCLMenu;
    using Elrevia.Vcl.Design.VCLMenuDesigner;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Clipbrd;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    
    public partial class TVCLWin32MenuEditor : TComponentEditor, IFramework, IVCLWin32Framework, IDisposable
    {
        
        /// <summary>
        /// Kept so that Dispose can unregister the same notifier instance that the constructor
        /// registered.
        /// </summary>
        internal IDesignNotification DesignNotifier;
        
        /// <summary>
        /// Guards Dispose so the event removal and the unregistration run at most once, even when
        /// Dispose is called again.
        /// </summary>
        protected internal bool Disposed_;
        
        /// <summary>
        /// Per-component callback for ReadComponents in Paste: any component read from the
        /// clipboard that is not a TMenuItem is freed, so only menu items are kept.
        /// </summary>
        internal void FreeNonMenuComponent(Component b)
        {
            if (!(b is TMenuItem))
                TObjectHelper.Free(b);
        }
        
        /// <summary>
        /// OnSetName handler for the reader in Paste: each streamed TMenuItem gets a fresh name
        /// built from its caption through CreateName, so it does not clash with names already in
        /// the designer. Other components keep the name the reader passed in.
        /// </summary>
        internal void GenerateName(TReader b, Component c, ref string d)
        {
            if (c is TMenuItem)
                d = this.CreateName(((TMenuItem)(c)).Caption);
        }
        
        public TVCLWin32MenuEditor(Component AComponent, IDesigner ADesigner) : 
                base(AComponent, ADesigner)
        {
            // Each hook is installed only when the global event list or registration proc is set,
            // so construction still succeeds when either is missing.
            if (Elrevia.Vcl.Design.ComponentDesigner.Unit.EvDesignerDeactivated != null)
                Elrevia.Vcl.Design.ComponentDesigner.Unit.EvDesignerDeactivated.Add(new TNotifyEvent(this.OnDesignerDeactivate));
            this.DesignNotifier = new TMenuDesignNotifier();
            if (Elrevia.Vcl.Design.DesignIntf.Unit.RegisterDesignNotificationProc != null)
                Elrevia.Vcl.Design.DesignIntf.Unit.RegisterDesignNotificationProc(this.DesignNotifier);
        }
        
        /// <summary>
        /// Undoes the two hooks from the constructor under the same null checks, then marks the
        /// instance as disposed.
        /// </summary>
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                if (Elrevia.Vcl.Design.ComponentDesigner.Unit.EvDesignerDeactivated != null)
                    Elrevia.Vcl.Design.ComponentDesigner.Unit.EvDesignerDeactivated.Remove(new TNotifyEvent(this.OnDesignerDeactivate));
                if (Elrevia.Vcl.Design.DesignIntf.Unit.UnregisterDesignNotificationProc != null)
                    Elrevia.Vcl.Design.DesignIntf.Unit.UnregisterDesignNotificationProc(this.DesignNotifier);
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Hides the current menu designer and empties the shared slot. A later Edit or selection
        /// change therefore finds no designer until a new one is created.
        /// </summary>
        public void OnDesignerDeactivate(object Sender)
        {
            ISiteDesigner LDesigner = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetMenuDesigner();
            if (LDesigner != null)
            {
                LDesigner.Visible = false;
                Elrevia.Vcl.Design.VCLMenuDesigner.Unit.SetMenuDesigner(null);
            }
        }
        
        /// <summary>
        /// Does nothing unless the IDE designer supports IWindowsSurface. Otherwise any existing
        /// menu designer is hidden and dropped before a new one is built, so the slot ends up
        /// holding only the new designer.
        /// </summary>
        public override void Edit()
        {
            object g = this.Designer;
            object o;
            bool LAllowed = Elrevia.Vcl.Units.SysUtils.Supports(g, typeof(IWindowsSurface).TypeHandle, out o);
            IWindowsSurface LSurface = o as IWindowsSurface;
            if (LAllowed)
            {
                ISiteDesigner LSiteDsgn;
                LSiteDsgn = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetMenuDesigner();
                if (LSiteDsgn != null)
                    LSiteDsgn.Visible = false;
                Elrevia.Vcl.Design.VCLMenuDesigner.Unit.SetMenuDesigner(null);
                IMenuManager LManager;
                // The component is passed as TMainMenu, so a component of any other type reaches
                // TMenuManager as null.
                LManager = new TMenuManager(LSurface, this,
                         this.Component as TMainMenu);
                LSiteDsgn = LManager.CreateSiteDesigner();
                // The new designer is shown and activated before it is stored, so code that reads
                // the slot gets a designer that is already visible.
                LSiteDsgn.Visible = true;
                LSiteDsgn.Active = true;
                Elrevia.Vcl.Design.VCLMenuDesigner.Unit.SetMenuDesigner(LSiteDsgn);
            }
        }
        
        /// <summary>
        /// Verb 0 is the only verb and opens the designer through Edit. Any other index does
        /// nothing.
        /// </summary>
        public override void ExecuteVerb(int Index)
        {
            if (Index == 0)
                this.Edit();
        }
        
        public override string GetVerb(int Index)
        {
            if (Index == 0)
                return "Menu Designer";
            else
                return "";
        }
        
        /// <summary>
        /// Must agree with GetVerb and ExecuteVerb, which handle only index 0.
        /// </summary>
        public override int GetVerbCount()
        {
            return 1;
        }
        
        /// <summary>
        /// Builds a component name from a caption. ValidIdentifier turns the caption into an
        /// identifier, and an empty result falls back to "MenuItem". This happens, for example, for
        /// the empty caption set in CreateMenuItem. The IDE designer then makes the name unique.
        /// </summary>
        public string CreateName(string Caption)
        {
            string Result;
            Result = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.ValidIdentifier(Caption);
            if (string.IsNullOrEmpty(Result))
                Result = "MenuItem";
            Result = ((IDesigner60)this.Designer).UniqueName(Result);
            return Result;
        }
        
        /// <summary>
        /// Replaces the IDE selection with the TMenuItem objects behind the given designer items.
        /// Null entries and items that do not support IVCLWin32MenuItem are skipped, and a null
        /// list sends an empty selection list.
        /// </summary>
        public void Select(IDesignerItemList Items)
        {
            IDesignerSelections Selections = Elrevia.Vcl.Design.DesignIntf.Unit.CreateSelectionList();
            if (Items != null)
            {
                int Index;
                for (Index = 0; Index<=(Items.Count() - 1); Index++)
                {                    
                    IDesignerItem LItem = Items[Index];
                    if (LItem != null)
                    {
                        object LMenuItemIntf = LItem;
                        object o;
                        bool LAllowed = Elrevia.Vcl.Units.SysUtils.Supports(LMenuItemIntf, typeof(IVCLWin32MenuItem).TypeHandle, out o);
                        IVCLWin32MenuItem LMenuItem = o as IVCLWin32MenuItem;
                        if (LAllowed)
                            Selections.Add(LMenuItem.MenuItem);
                    }
                }
            }
            ((IDesigner60)this.Designer).SetSelections(Selections);
        }
        
        /// <summary>
        /// A null item clears the IDE selection. So does an item whose IVCLWin32MenuItem holds no
        /// menu item, such as an empty placeholder slot. Any other item is wrapped in a one-element
        /// list and passed to the list overload.
        /// </summary>
        public void Select(IDesignerItem Item)
        {
            if (Item == null)
                ((IDesigner60)this.Designer).NoSelection();
            else
            {
                bool LAllowed;
                if (Item != null)
                {
                    object LMenuItemIntf = Item;
                    object o;
                    LAllowed = Elrevia.Vcl.Units.SysUtils.Supports(LMenuItemIntf, typeof(IVCLWin32MenuItem).TypeHandle, out o);
                    IVCLWin32MenuItem LMenuItem = o as IVCLWin32MenuItem;
                    if (LAllowed && LMenuItem.MenuItem == null)
                    {
                        ((IDesigner60)this.Designer).NoSelection();
                        return;
                    }
                }
                IDesignerItemList LItemList = new TDesignerItemList();
                LItemList.Add(Item);
                this.Select(LItemList);
            }
        }
        
        public bool IsReadOnly()
        {
            return ((IDesigner60)this.Designer).IsSourceReadOnly();
        }
        
        /// <summary>
        /// Copy must run before Delete, because Delete frees the menu item and clears the
        /// reference, which would leave nothing to copy.
        /// </summary>
        public void Cut(IDesignerItem Item)
        {
            this.Copy(Item);
            this.Delete(Item);
        }
        
        /// <summary>
        /// Null items and items flagged isEmpty are ignored. The item's TMenuItem is streamed as a
        /// signature, the component and a list end into a memory stream, which is then placed on
        /// the clipboard. Nothing happens unless the IDE designer supports IRoot and the item
        /// supports IVCLWin32MenuItem.
        /// </summary>
        public void Copy(IDesignerItem Item)
        {
            if (Item != null && (Item.State & TDesignerState.isEmpty) == 0)
            {
                object LRootIntf = this.Designer;
                object o;
                bool LAllowed1 = Elrevia.Vcl.Units.SysUtils.Supports(LRootIntf, typeof(IRoot).TypeHandle, out o);
                IRoot LRoot = o as IRoot;
                if (LAllowed1)
                {
                    object LMenuItemIntf = Item;
                    object o1;
                    bool LAllowed2 = Elrevia.Vcl.Units.SysUtils.Supports(LMenuItemIntf, typeof(IVCLWin32MenuItem).TypeHandle, out o1);
                    IVCLWin32MenuItem LMenuItem = o1 as IVCLWin32MenuItem;
                    if (LAllowed2)
                    {
                        TWriter Writer;
                        TMemoryStream LStream = new TMemoryStream();
                        try
                        {
                            Writer = new TWriter(LStream, 1024);
                            try
                            {
                                // The writer's root is the form root, the same root Paste later
                                // reads the stream against.
                                Writer.Root = LRoot.Root;
                                Writer.WriteSignature();
                                Writer.WriteComponent(LMenuItem.MenuItem);
                                Writer.WriteListEnd();
                            }
                            finally
                            {
                                // The writer is freed before CopyStreamToClipboard runs, so it has
                                // finished with the stream before the stream is copied.
                                Writer.Free();
                            }
                            Elrevia.Vcl.Design.VCLEditors.Unit.CopyStreamToClipboard(LStream);
                        }
                        finally
                        {
                            LStream.Free();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns true only when the clipboard has format 1 and its text passes PossibleStream.
        /// Any exception raised while reading the clipboard makes the result false.
        /// </summary>
        public bool CanPaste()
        {
            bool Result;
            bool bFix;
            try
            {
                if (!Elrevia.Vcl.Clipbrd.Unit.Clipboard().HasFormat(1) || !Elrevia.Vcl.Design.DesignEditors.Unit.PossibleStream(Elrevia.Vcl.Clipbrd.Unit.Clipboard().AsText))
                    bFix = false;
                else
                    bFix = true;
                Result = bFix;
            }
            catch (System.Exception)
            {
                Result = false;
            }
            return Result;
        }
        
        /// <summary>
        /// Pastes the first menu item found in the clipboard stream as a new designer item. The new
        /// item is inserted at the selected item's index, which shifts the selected item down by
        /// one. A null list, a null selected item, a clipboard that cannot be pasted or a designer
        /// without IRoot makes this a no-op.
        /// </summary>
        public void Paste(IDesignerItemList Items, IDesignerItem SelectedItem)
        {
            if (Items != null && SelectedItem != null && this.CanPaste() == true)
            {
                object LRootIntf = this.Designer;
                object o;
                bool LAllowed1 = Elrevia.Vcl.Units.SysUtils.Supports(LRootIntf, typeof(IRoot).TypeHandle, out o);
                IRoot LRoot = o as IRoot;
                if (LAllowed1)
                {
                    int LIndex;
                    TStream LStream;
                    IDesignerItem LNew;
                    LIndex = Items.IndexOf(SelectedItem);
                    LStream = Elrevia.Vcl.Design.VCLEditors.Unit.GetClipboardStream();
                    // The new item is created by the manager of the selected item's own designer,
                    // so it belongs to the same list it is inserted into.
                    LNew = SelectedItem.Designer.Manager.CreateDesignerItem(SelectedItem.Designer);
                    object LMenuItemIntf = LNew;
                    object o1;
                    bool LAllowed2 = Elrevia.Vcl.Units.SysUtils.Supports(LMenuItemIntf, typeof(IVCLWin32MenuItem).TypeHandle, out o1);
                    IVCLWin32MenuItem LMenuItem = o1 as IVCLWin32MenuItem;
                    if (LAllowed2)
                    {
                        TReader Reader;
                        TMenuItem LClone;
                        try
                        {
                            Reader = new TReader(LStream, 1024);
                            try
                            {
                                // The naming hook must be set before ReadComponents, because names
                                // are assigned while components are read.
                                Reader.set_OnSetName(new TSetNameEvent(this.GenerateName));
                                // LClone serves only as a temporary parent that the streamed items
                                // are read into.
                                LClone = new TMenuItem(LRoot.Root);
                                Reader.ReadComponents(LRoot.Root, LClone, new TReadComponentsProc(this.FreeNonMenuComponent));
                                // Only the first item that was read is used. It is detached from
                                // LClone before being attached to the new designer item, so
                                // freeing LClone afterwards does not free it. For example, one
                                // copied item yields one child at index 0.
                                TMenuItem LMenuClone = LClone[0];
                                LClone.Delete(0);
                                LMenuItem.MenuItem = LMenuClone;
                                Items.Insert(LIndex, LNew);
                                // The pasted item becomes the designer's selection and the
                                // designer is redrawn to show it.
                                LNew.Designer.SelectedItem = LNew;
                                LNew.Designer.Redraw();
                                LClone.Free();
                            }
                            finally
                            {
                                Reader.Free();
                            }
                        }
                        finally
                        {
                            // The stream from GetClipboardStream is freed here in every case, even
                            // if reading fails.
                            LStream.Free();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Expects a non-null Item that still has a Designer, because both are dereferenced before
        /// any check. An item missing from its list only has its menu item freed.
        /// </summary>
        public void Delete(IDesignerItem Item)
        {
            int LIndex = Item.Designer.Items.IndexOf(Item);
            if (LIndex >= 0)
            {
                Item.Designer.Items.Delete(LIndex);
                // Selection moves to the previous item, or to the new first item when the first is
                // deleted. For example, deleting index 3 of 5 selects index 2.
                LIndex--;
                if (LIndex < 0)
                    LIndex = 0;
                // If the list is now empty, the index becomes 0 and is not below Count 0, so the
                // selection is cleared. For example, deleting the only item gives -1, then 0, then
                // a null selection.
                if (LIndex < Item.Designer.Items.Count())
                    Item.Designer.SelectedItem = Item.Designer.Items[LIndex];
                else
                    Item.Designer.SelectedItem = null;
                // The item is detached only after the list and the selection are updated, because
                // both steps go through Item.Designer.
                Item.Designer = null;
            }
            object LMenuItemIntf = Item;
            object o;
            bool LAllowed = Elrevia.Vcl.Units.SysUtils.Supports(LMenuItemIntf, typeof(IVCLWin32MenuItem).TypeHandle, out o);
            IVCLWin32MenuItem LMenuItem = o as IVCLWin32MenuItem;
            // The menu item is freed and the reference cleared. Later calls then see a null
            // MenuItem, which the single-item Select treats as "no selection".
            if (LAllowed && LMenuItem.MenuItem != null)
            {
                LMenuItem.MenuItem.Free();
                LMenuItem.MenuItem = null;
            }
        }
        
        /// <summary>
        /// Acts only on an item that is selected and not flagged isEmpty. It looks up the component
        /// editor registered for the underlying TMenuItem and runs its Edit, if an editor exists.
        /// </summary>
        public void ViewCode(IDesignerItem Item)
        {
            if (Item != null && (Item.State & TDesignerState.isSelected) != 0 && (Item.State & TDesignerState.isEmpty) == 0)
            {
                object LMenuItemIntf = Item;
                object o;
                bool LAllowed = Elrevia.Vcl.Units.SysUtils.Supports(LMenuItemIntf, typeof(IVCLWin32MenuItem).TypeHandle, out o);
                IVCLWin32MenuItem LMenuItem = o as IVCLWin32MenuItem;
                if (LAllowed)
                {
                    IComponentEditor LEditor;
                    LEditor = Elrevia.Vcl.Design.DesignEditors.Unit.GetComponentEditor(LMenuItem.MenuItem, this.Designer);
                    if (LEditor != null)
                        LEditor.Edit();
                }
            }
        }
        
        /// <summary>
        /// The new item is owned by the designer root. Because its caption is empty, CreateName
        /// falls back to "MenuItem", which the designer then makes unique.
        /// </summary>
        public TMenuItem CreateMenuItem()
        {
            TMenuItem Result = new TMenuItem(((IDesigner60)this.Designer).Root);
            Result.Caption = "";
            Result.Name = this.CreateName(Result.Caption);
            return Result;
        }
        /// <summary>
        /// Runs the class constructor of Unit before this type is first used.
        /// </summary>
        static TVCLWin32MenuEditor()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    
    public partial class TMenuDesignNotifier : IDesignNotification
    {
        
        /// <summary>
        /// Only SelectionChanged reacts. Insert, delete, modify, open and close notifications are
        /// ignored.
        /// </summary>
        public void ItemDeleted([In] IDesigner ADesigner, System.MarshalByRefObject AItem)
        {
        }
        
        public void ItemInserted([In] IDesigner ADesigner, System.MarshalByRefObject AItem)
        {
        }
        
        public void ItemsModified([In] IDesigner ADesigner)
        {
        }
        
        /// <summary>
        /// Acts only when exactly one component is selected. A TMenu other than the one the
        /// designer shows hides the designer. A TMenuItem inside the shown menu moves the
        /// designer's selection to it. A TMenuItem owned by a form and found in another menu has
        /// that menu opened and the item selected. Any other component hides the designer.
        /// </summary>
        public void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection)
        {
            System.MarshalByRefObject LItem;
            if (ASelection.Count == 1)
            {
                LItem = ASelection[0];
                if (LItem is TMenu)
                {
                    ISiteDesigner LMenuSact;
                    LMenuSact = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetMenuDesigner();
                    if (LMenuSact != null)
                    {
                        object LMenuIntf = LMenuSact;
                        object o;
                        bool LAllowed = Elrevia.Vcl.Units.SysUtils.Supports(LMenuIntf, typeof(IVCLWin32Menu).TypeHandle, out o);
                        IVCLWin32Menu LMenu = o as IVCLWin32Menu;
                        // If the designer does not support IVCLWin32Menu, it stays as it is.
                        if (LAllowed && !object.Equals(LItem, LMenu.Menu))
                            LMenuSact.Visible = false;
                    }
                }
                else
                    if (LItem is TMenuItem)
                {
                    ISiteDesigner LMenuSact;
                    LMenuSact = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetMenuDesigner();
                    if (LMenuSact != null)
                    {
                        object LMenuDsgnIntf = LMenuSact;
                        object o1;
                        bool LAllowed1 = Elrevia.Vcl.Units.SysUtils.Supports(LMenuDsgnIntf, typeof(IVCLWin32MenuDesigner).TypeHandle, out o1);
                        IVCLWin32MenuDesigner LMenuDsgn = o1 as IVCLWin32MenuDesigner;
                        if (LAllowed1)
                        {
                            object LMenuIntf = LMenuSact;
                            object o2;
                            bool LAllowed2 = Elrevia.Vcl.Units.SysUtils.Supports(LMenuIntf, typeof(IVCLWin32Menu).TypeHandle, out o2);
                            IVCLWin32Menu LMenu = o2 as IVCLWin32Menu;
                            if (LAllowed2 && Elrevia.Vcl.Design.VCLMenu.Unit.Contains(LMenu.Menu, LItem as TMenuItem))
                            {
                                // With no active designer or no selected item there is nothing to
                                // compare, so the call ends here. This also skips the form-owner
                                // branch below.
                                if ((LMenuSact.ActiveDesigner == null) || (LMenuSact.ActiveDesigner.SelectedItem == null))
                                {
                                    return ;
                                }
                                object LItemIntf = LMenuSact.ActiveDesigner.SelectedItem;
                                object o3;
                                bool LAllowed3 = Elrevia.Vcl.Units.SysUtils.Supports(LItemIntf, typeof(IVCLWin32MenuItem).TypeHandle, out o3);
                                IVCLWin32MenuItem LMenuItem = o3 as IVCLWin32MenuItem;
                                // Stops when the designer's current item already wraps this menu
                                // item, so reselecting the item that is already shown ends here.
                                // It also stops when the selected item does not support
                                // IVCLWin32MenuItem.
                                if (!LAllowed3 || object.Equals(LMenuItem.MenuItem, LItem))
                                {
                                    return ;
                                }
                                LMenuDsgn.Select(LItem as TMenuItem);
                                return ;
                            }
                        }
                    }
                    // Reached when there is no designer, when it lacks the designer or menu
                    // interfaces, or when the item is not in its menu. Only items owned by a TForm
                    // are handled. This Contains overload returns the owner's menu that holds the
                    // item.
                    if (TComponentHelper.get_Owner(LItem as TMenuItem) is TForm)
                    {
                        TMenu LMenu;
                        LMenu = Elrevia.Vcl.Design.VCLMenu.Unit.Contains(TComponentHelper.get_Owner(LItem as TMenuItem), LItem as TMenuItem);
                        if (LMenu != null)
                        {
                            ((IDesigner60)ADesigner).Edit(LMenu);
                            ISiteDesigner LMenuDsgn;
                            LMenuDsgn = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetMenuDesigner();
                            if (LMenuDsgn != null)
                            {
                                object LSiteDsgnInfo = LMenuDsgn;
                                object o4;
                                bool LAllowed = Elrevia.Vcl.Units.SysUtils.Supports(LSiteDsgnInfo, typeof(IVCLWin32MenuDesigner).TypeHandle, out o4);
                                IVCLWin32MenuDesigner LSiteDsgn = o4 as IVCLWin32MenuDesigner;
                                if (LAllowed)
                                {
                                    LMenuDsgn.Visible = true;
                                    LSiteDsgn.Select(LItem as TMenuItem);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The single selected component is neither a menu nor a menu item, so the
                    // designer is hidden.
                    ISiteDesigner LMenuDsgn;
                    LMenuDsgn = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetMenuDesigner();
                    if (LMenuDsgn != null)
                        LMenuDsgn.Visible = false;
                }
            }
        }
        
        public void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting)
        {
        }
        
        public void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant)
        {
        }
        /// <summary>
        /// Object-style helpers that forward to TObjectHelper with this instance or the given class
        /// reference.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);
        public static string ClassName(ClassOfNotifier Self) => TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(ClassOfNotifier Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(ClassOfNotifier Self) => TObjectHelper.ClassParent(Self);
        public static System.Type ClassInfo(ClassOfNotifier Self) => TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(ClassOfNotifier Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        public static System.Reflection.MemberInfo MethodAddress(ClassOfNotifier Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(ClassOfNotifier Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Runs the class constructor of Unit before this type is first used.
        /// </summary>
        static TMenuDesignNotifier()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
