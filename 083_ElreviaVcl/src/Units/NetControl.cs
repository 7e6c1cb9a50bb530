/*
 * Initializes the unit for TNetControl. The static constructor runs the class constructors of
 * System, NetActivator, NetControlContainer, Controls and Classes in that order, then calls
 * Initialize. RunClassConstructor does nothing for a type already initialized, so a unit shared
 * with another chain runs only once.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.NetControl;

namespace Elrevia.Vcl.Units
{
    public sealed class NetControl
    {
        public static void Initialize()
        {
        }

        private class TypeReferences
        {
            private TNetControl TNetControl;
        }

        static NetControl()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetActivator).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetControlContainer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);

            NetControl.Initialize();
        }
    }
}
