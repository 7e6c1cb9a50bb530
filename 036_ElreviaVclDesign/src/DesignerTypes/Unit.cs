/*
 * Empty unit class whose static constructor forces the runtime system unit's class constructor to
 * run, then calls its own empty InitializeUnit.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl.Design.DesignerTypes
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
	public class Unit
	{
        static Unit()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            InitializeUnit();
        }
        public static void InitializeUnit()
        {
        }
    }
}
