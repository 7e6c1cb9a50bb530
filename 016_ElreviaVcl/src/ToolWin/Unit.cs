/*
 * Holds three small integer lookup tables and makes sure the units it depends on are initialised
 * first. The static constructor runs their class constructors in order, then calls the empty dat.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ToolWin
{
    public class Unit
    {
        /// <summary>
        /// These fixed tables are readonly references, though their elements can still be written.
        /// </summary>
        internal static readonly int[] innerEdgeStyles = new int[] {0, 4, 8};
        internal static readonly int[] outerEdgeStyles = new int[] {0, 1, 2};
        internal static readonly int[] monoFlags = new int[] {32768, 0};
        /// <summary>
        /// Forces dependency initialisation before any member of this class is used.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(
                typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            dat();
        }

        public static void dat()
        {
        }
    }
}
