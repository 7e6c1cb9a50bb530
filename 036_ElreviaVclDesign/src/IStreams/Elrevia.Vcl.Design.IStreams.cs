/*
 * Static initialization only: the class constructor runs the constructors of five dependency units
 * in a fixed order, then calls InitializeUnit, which does nothing here.
 */
namespace Elrevia.Vcl.Design.IStreams
{
    using System.Runtime.CompilerServices;

    public class Unit
    {
        /// <summary>
        /// RunClassConstructor runs a type's static constructor at most once, so units shared with
        /// other units are not initialized twice.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit()
        {
        }
    }
}
