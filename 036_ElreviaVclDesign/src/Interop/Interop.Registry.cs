// The Interop unit's Unit as far as the palette manager (Elrevia.Vcl.Design.Interop.pas.cs) and
// the component registry (ComponentReg) call it: the process-wide palette manager that TRegClass
// tells of each class registered and unregistered. The full Unit (Elrevia.Vcl.Design.Interop.cs)
// stays out; when it builds, this file goes.
namespace Elrevia.Vcl.Design.Interop
{
    public class Unit
    {
        /// <summary>Set by the first TInteropComponentPaletteManager, cleared by its Dispose.</summary>
        public static TInteropComponentPaletteManager ComponentPaletteManager;
    }
}
