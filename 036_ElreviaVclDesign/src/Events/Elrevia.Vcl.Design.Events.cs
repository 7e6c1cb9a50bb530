/*
 * Forces the class constructors of the base system unit and the classes unit to run, then calls an
 * initialization hook that is empty.
 */
namespace Elrevia.Vcl.Design.Events
{
    using System.Runtime.CompilerServices;

    public class Unit
    {
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit()
        {
        }
    }
}
