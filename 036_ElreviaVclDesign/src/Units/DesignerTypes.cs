/*
 * The static constructor runs the System class constructor, then calls the empty
 * InitDesignerTypes. The nested class holds private fields typed as TShowState and TDesignerState.
 */
namespace Elrevia.Vcl.Design.Units
{
    using System.Runtime.CompilerServices;
    using System.Runtime;
    using global::Elrevia.Delphi;
    using global::Elrevia.Vcl;
    using global::Elrevia.Vcl.Units;

    public sealed class DesignerTypes
    {
        /// <summary>
        /// System's static state is set up before InitDesignerTypes runs.
        /// </summary>
        static DesignerTypes()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            InitDesignerTypes();
        }

        public static void InitDesignerTypes()
        {
        }

        private abstract class DesignerFields
        {
            private TShowState TShowState;
            private TDesignerState TDesignerState;
        }
    }
}
