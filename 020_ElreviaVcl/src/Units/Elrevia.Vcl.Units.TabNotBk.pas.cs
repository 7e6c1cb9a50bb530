/*
 * Holds a message constant and a Registered flag; the static constructor sets the flag to false
 * and then calls the empty InitializeUnit.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
    public sealed class TabNotBk
    {
        public const ushort CM_TABFONTCHANGED = 45156;
        internal static bool Registered;

        static TabNotBk()
        {
            Registered = false;
            InitializeUnit();
        }

        public static void InitializeUnit()
        {
        }
    }
}
