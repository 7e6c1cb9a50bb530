/*
 * Value type holding design-surface display settings: grid visibility and spacing, and flags for
 * captions, designer hints, non-visual components and extended control hints.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.Design;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Design {
    [StructLayout(LayoutKind.Auto)]
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public struct TDesignSurfaceOptions
    {
        public bool DisplayGrid;
        public TPoint GridSize;
        public bool ShowComponentCaptions;
        public bool ShowDesignerHints;
        public bool ShowNonVisualComponents;
        public bool ShowExtendedControlHints;
        /// <summary>
        /// Forces the ComponentDesigner unit's class constructor to run before the struct's statics
        /// are used.
        /// </summary>
        static TDesignSurfaceOptions() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
}
