/*
 * Unit-level declarations for design-time local menus: raw menu data, a flag set joining the base,
 * module, selection and component menu types, and a lookup array.
 */
using global::System;
using global::System.ComponentModel;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
namespace Elrevia.Vcl.Design.DesignMenus
{
	public class Unit
	{
		internal static byte[] LocalMenuData;
		public const TLocalMenuTypes CAllLocalMenus = TLocalMenuTypes.lmBase | TLocalMenuTypes.lmModule | TLocalMenuTypes.lmSelection | TLocalMenuTypes.lmComponent;
		public static readonly TLocalMenuTypes[] CLocalMenusIf;
        public static void InitializeUnit()
        {
        }
    }
}
