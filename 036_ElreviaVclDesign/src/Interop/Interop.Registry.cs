// The Interop unit as far as the component registry (ComponentReg) calls it: the process-wide
// palette manager that TRegClass tells of each class registered and unregistered, and that
// manager's forwarding to the IDE's palette. The full unit (Elrevia.Vcl.Design.Interop.cs) and
// the manager with its palette items (Elrevia.Vcl.Design.Interop.pas.cs) wait on the
// ComponentDesigner unit's IRoot, IDesignerModule, IInternalPaletteItem and IDesignEnvironment;
// when those build, this file goes.
using System;
using Elrevia.Vcl.Design.ComponentReg;

namespace Elrevia.Vcl.Design.Interop
{
    public class Unit
    {
        /// <summary>Set by the first TInteropComponentPaletteManager, cleared by its Dispose.</summary>
        public static TInteropComponentPaletteManager ComponentPaletteManager;
    }

    public class TInteropComponentPaletteManager : IDisposable
    {
        internal IInteropComponentPaletteManager FInteropComponentPaletteManager;
        protected internal bool Disposed_;

        public TInteropComponentPaletteManager()
        {
            if (Unit.ComponentPaletteManager == null)
                Unit.ComponentPaletteManager = this;
        }

        /// <summary>The IDE's palette hands itself in before any class is registered.</summary>
        public void Initialize(IInteropComponentPaletteManager AComponentPaletteManager)
        {
            FInteropComponentPaletteManager = AComponentPaletteManager;
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FInteropComponentPaletteManager = null;
                Unit.ComponentPaletteManager = null;
                Disposed_ = true;
            }
        }

        public void ComponentRegistered(TRegClass ARegClass)
        {
            FInteropComponentPaletteManager.ComponentRegistered(ARegClass.get_Page(), ARegClass.ClassName, ARegClass.QualifiedName, ARegClass.UnitName, ARegClass.PackageName);
        }

        public void ComponentUnregistered(TRegClass ARegClass)
        {
            FInteropComponentPaletteManager.ComponentUnregistered(ARegClass.QualifiedName, ARegClass.UnitName);
        }
    }
}
