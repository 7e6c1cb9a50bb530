/*
 * Declares the same four top-level operations twice: a COM-visible form that works on IComponent
 * for interop callers, and a managed form that works on the Component class. In both forms a
 * window is named by a uint handle.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.Interop
{
    [ComVisible(true)]
    [Guid("3DA56E12-9FA3-4CAE-8211-76DB97377336")]
    public interface IInteropTopLevelsHandler
    {
        IComponent ComponentFromHandle(uint Window);
        bool Activate([In] IComponent Component);
        string GetCaptionOf([In] IComponent Component);
        bool IsDesignerRoot([In] IComponent Component);
    }
}

namespace Elrevia.Vcl.Design.TopLevels
{
    public interface ITopLevelsHandler
    {
        Component ComponentFromHandle(uint Window);
        bool Activate(Component Component);
        string GetCaptionOf(Component Component);
        bool IsDesignerRoot(Component Component);
    }
}
