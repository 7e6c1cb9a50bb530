/*
 * Holds constants and static fields for design-time local menus, plus a nested class whose private
 * fields are typed as the menu interfaces and the local menu type and set. Unlike its sibling
 * units, it has no static constructor.
 */
namespace Elrevia.Vcl.Design.Units
{
    using System.Runtime.CompilerServices;
    using System.Runtime;
    using global::Elrevia.Delphi;
    using global::Elrevia.Vcl;
    using global::Elrevia.Vcl.Units;

    public sealed class DesignMenus
    {
        internal static byte[] CNoLocalMenus;
        /// <summary>
        /// Combining all four LocalMenuKinds flags gives a single value that stands for every local
        /// menu kind.
        /// </summary>
        public const LocalMenuKinds CAllLocalMenus = LocalMenuKinds.lmBase | LocalMenuKinds.lmModule | LocalMenuKinds.lmSelection | LocalMenuKinds.lmComponent;

        public static readonly TLocalMenuTypes[] CLocalMenusIf;

        public static void InitDesignMenus()
        {
        }

        /// <summary>
        /// The private fields only name the types; nothing shown reads or writes them.
        /// </summary>
        private abstract class MenuFields
        {
            private IMenuItems IMenuItems;
            private IMenu IMenu;
            private IMainMenu IMainMenu;
            private IPopupMenu IPopupMenu;
            private IMenuItem IMenuItem;
            private IMenuItem2 IMenuItem2;
            private TLocalMenuType TLocalMenuType;
            private TLocalMenuTypes TLocalMenuTypes;
            private IDesignLocalMenu IDesignLocalMenu;
        }
    }

}
