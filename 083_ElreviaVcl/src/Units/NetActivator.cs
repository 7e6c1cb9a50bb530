/*
 * Initializes the unit for the activator classes. Its static constructor forces the System,
 * Classes and Forms unit types to initialize, in that order, and then calls Initialize, which adds
 * no work of its own.
 */
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
    public sealed class NetActivator
    {
        public static void Initialize()
        {
        }

        private class TypeReferences
        {
            private TNetObjectActivator TNetObjectActivator;
            private TNetControlActivator TNetControlActivator;
        }

        static NetActivator()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);

            NetActivator.Initialize();
        }
    }
}
