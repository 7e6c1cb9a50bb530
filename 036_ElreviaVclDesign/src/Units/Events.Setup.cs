/*
 * Static class Events, whose static constructor calls InitializeEvents once on first use of the
 * type; that method's body is empty.
 */
namespace Elrevia.Vcl.Design.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    public sealed class Events
    {
        static Events()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Events).TypeHandle);
            InitializeEvents();
        }

        public static void InitializeEvents()
        {
        }
    }
}
