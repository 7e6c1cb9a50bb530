/*
 * Static class Update, set up through its static constructor with an empty InitializeUpdate, plus
 * AreMethodsEqual, which compares two TMethod values with that type's equality operator.
 */
namespace Elrevia.Vcl.Design.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    public sealed class Update
    {
        static Update()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Update).TypeHandle);
            InitializeUpdate();
        }

        internal static bool AreMethodsEqual([System.Runtime.InteropServices.In] TMethod first, [System.Runtime.InteropServices.In] TMethod second)
        {
            return first == second;
        }

        public static void InitializeUpdate()
        {
        }
    }
}
