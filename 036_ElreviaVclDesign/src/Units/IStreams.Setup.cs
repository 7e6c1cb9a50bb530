/*
 * Static class IStreams; its static constructor runs InitializeStreams once, when the type is
 * first used, and that method's body is empty.
 */
namespace Elrevia.Vcl.Design.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Studio.ToolsAPI;
    using Elrevia.Vcl.Units;

    public sealed class IStreams
    {
        static IStreams()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IStreams).TypeHandle);
            InitializeStreams();
        }

        public static void InitializeStreams()
        {
        }
    }
}
