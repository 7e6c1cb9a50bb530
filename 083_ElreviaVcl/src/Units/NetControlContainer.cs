/*
 * Initializes the unit that holds TNetControlContainer, TWndProcHook and TMessageEvent. Its static
 * constructor forces nine unit types to initialize in the listed order, starting with System and
 * Windows and ending with Forms, then calls Initialize.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.NetControlContainer;

namespace Elrevia.Vcl.Units
{
    public sealed class NetControlContainer
    {
        public static void Initialize()
        {
        }

        private class TypeReferences
        {
            private TMessageEvent TMessageEvent;
            private TWndProcHook TWndProcHook;
            private TNetControlContainer TNetControlContainer;
        }

        /// <summary>
        /// TWndProcHook's static constructor triggers this one, so Windows, whose P/Invoke methods
        /// that class calls, is initialized before a hook is first used.
        /// </summary>
        static NetControlContainer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);

            NetControlContainer.Initialize();
        }
    }
}
