/*
 * Sets the initialization order for the wrapper unit. The static constructor makes System,
 * Messages, NetControl, NetControlContainer, Controls, Windows, Dialogs and NetActivator run their
 * class constructors in that order, then calls Initialize. NetControl itself pulls in NetActivator
 * and NetControlContainer, so the later explicit calls for those find them already initialized and
 * return at once.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Units
{
    public sealed class NetControlWrapper
    {
        public static void Initialize()
        {
        }

        private class TypeReferences
        {
            private TNetEventHandler TNetEventHandler;
            private TNetControlData TNetControlData;
            private TNetControlWrapper TNetControlWrapper;
        }

        static NetControlWrapper()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetControl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetControlContainer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NetActivator).TypeHandle);

            NetControlWrapper.Initialize();
        }
    }
}
