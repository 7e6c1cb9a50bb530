/*
 * Builds popup menus whose items are owned consistently. NewPopupMenu creates a TPopupActionBar,
 * names and configures it, and then hands the items to InitMenuItems. InitMenuItems calls SetOwner
 * on each top-level item before adding it to the menu. SetOwner walks the item's whole submenu
 * tree and gives every unowned item the menu's owner.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.ActnPopup
{
    public class Unit
    {
        /// <summary>
        /// Holds a resource lookup key, not the message text itself.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string sActionManagerNotAssigned = "Elrevia.Vcl.ActnPopup:sActionManagerNotAssigned";
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XPActnCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XPStyleActnCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types.Unit).TypeHandle);
            Initialization();
        }

        internal static void SetOwner(TMenu AMenu, TMenuItem Item)
        {
            // Items that already have an owner keep it, and only those without one are inserted
            // into the menu's owner; their children are visited either way.
            if (TComponentHelper.get_Owner(Item) == null)
                TComponentHelper.InsertComponent(TComponentHelper.get_Owner(AMenu), Item);
            // The recursion goes one level deeper per submenu, so an item with child A1, which
            // itself has child A2, leads to three calls.
            int Count = Item.Count;
            for (int I = 0; I < Count; I++)
                SetOwner(AMenu, Item[I]);
        }

        internal static void InitMenuItems(TMenu AMenu, [In] params TMenuItem[] Items)
        {
            // A null Items array counts as empty, so nothing is added. Only the top-level items
            // join AMenu.Items, while their children stay under their parents.
            int Count = Items != null ? Items.Length : 0;
            for (int I = 0; I < Count; I++)
            {
                SetOwner(AMenu, Items[I]);
                AMenu.Items.Add(Items[I]);
            }
        }

        public static TPopupMenu NewPopupMenu(Component Owner, [In] string AName,
                                              TPopupAlignment Alignment, bool AutoPopup,
                                              [In] params TMenuItem[] Items)
        {
            // The result is declared as TPopupMenu, but the instance is always a TPopupActionBar.
            TPopupMenu result = new TPopupActionBar(Owner);
            TComponentHelper.set_Name(result, AName);
            result.AutoPopup = AutoPopup;
            result.Alignment = Alignment;
            InitMenuItems(result, Items);
            return result;
        }

        public static void Initialization()
        {
        }
    }
}
