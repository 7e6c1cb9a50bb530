using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Units
{
    public sealed class NetControlContainer
    {
        public static void Initialize()
        {
        }

        /// <summary>
        /// Fields whose only purpose is to name the unit's types so they are referenced.
        /// </summary>
        private class TypeReferences
        {
            private TMessageEvent TMessageEvent;
            private TWndProcHook TWndProcHook;
            private TNetControlContainer TNetControlContainer;
        }

        /// <summary>
        /// Each listed unit's static setup is forced to run first, in this order, before
        /// Initialize.
        /// </summary>
        static NetControlContainer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);

            NetControlContainer.Initialize();
        }
    }
}
