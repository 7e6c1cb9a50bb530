/*
 * Builds popup action bars from menu items and gives every ownerless item in each tree an owner.
 * NewPopupMenu creates the bar and sets its name, auto-popup and alignment. It then passes the
 * items to InitMenuItems, which walks each top item's subtree through AddMenuItemTree before
 * adding that item to the menu. The static constructor runs the static setup of the listed
 * dependency units in order before calling the empty InitActnPopup.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices ;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
    public sealed class ActnPopup
    {
        [TResourceKeyStringAttribute]
        public const string sActionManagerNotAssigned = "Elrevia.Vcl.ActnPopup:sActionManagerNotAssigned";
        /// <summary>
        /// The walk is depth-first: ownerless items are inserted into the menu's own owner, and
        /// items that already have an owner keep it.
        /// </summary>
        internal static void AddMenuItemTree([In] ref InsertContext context, TMenuItem Item)
        {
            if (TComponentHelper.get_Owner(Item) == null)
            {
                TComponentHelper.InsertComponent(TComponentHelper.get_Owner(context.AMenu), Item);
            }
            // The bound is Count - 1, so an item with no children skips the loop.
            for (int I = 0; I <= Item.Count - 1; I++)
            {
                AddMenuItemTree(ref context, Item[I]);
            }
        }
        internal static void InitMenuItems(TMenu AMenu, [In] params TMenuItem[] Items)
        {
            InsertContext context = new InsertContext();
            context.AMenu = AMenu;
            // A null array gives last = -1 and the loop runs zero times, while three items give
            // last = 2.
            int last = (Items != null ? Items.Length : 0) - 1;
            for (int I = 0; I <= last; I++)
            {
                AddMenuItemTree(ref context, Items[I]);
                // Ownership is set before Add, so the whole item tree is already owned when it
                // joins the menu.
                context.AMenu.Items.Add(Items[I]);
            }
        }
        public static TPopupMenu NewPopupMenu(Component Owner, [In] string AName, TPopupAlignment Alignment, bool AutoPopup, [In] params TMenuItem[] Items)
        {
            TPopupMenu Result = default(TPopupMenu);
            // The variable's type is TPopupMenu, but the instance is a TPopupActionBar, so callers
            // receive the action-bar subclass through the base type.
            Result = new TPopupActionBar(Owner);
            Result.Name = AName;
            Result.AutoPopup = AutoPopup;
            Result.Alignment = Alignment;
            InitMenuItems(Result, Items);
            return Result;
        }
        public static void InitActnPopup()
        {
        }
        /// <summary>
        /// Each call ensures that type's static constructor has run before InitActnPopup, and the
        /// runtime runs any one of them at most once.
        /// </summary>
        static ActnPopup()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ActnPopup).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XPActnCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XPStyleActnCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            InitActnPopup();
        }
    }
}
