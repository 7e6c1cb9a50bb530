/*
 * Runs the static constructors of the System, Classes and SysUtils units in that order, then calls
 * Initialization, whose body is empty.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.DfmConvert
{
    /// <summary>
    /// Unit initialization
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// The runtime runs this at most once, before Unit is first used, so the units it depends
        /// on are set up first.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            Initialization();
        }
        public static void Initialization()
        {
        }
    }
}
