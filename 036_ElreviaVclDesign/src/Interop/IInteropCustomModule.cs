using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.Interop
{
    /// <summary>
    /// A custom module handed to the IDE's side (a palette item's CheckValid, the root designer's
    /// CustomModule). It carries no members of its own: the module's wrapper (TInteropCustomModule)
    /// gives the wrapped custom module back through Iget_CustomModule. Declared in no file; written
    /// from its implementers and callers.
    /// </summary>
    [ComVisible(true)]
    public interface IInteropCustomModule
    {
    }

    /// <summary>
    /// Gives the wrapped custom module back (a palette item's CheckValid asks it of the module it
    /// is handed). Declared in no file; written from its implementer, TInteropCustomModule.
    /// </summary>
    public interface Iget_CustomModule
    {
        Elrevia.Vcl.Design.DesignIntf.ICustomModule CustomModule { get; }
    }
}
