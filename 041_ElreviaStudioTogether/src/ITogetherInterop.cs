/*
 * COM-visible counterpart of ITogether: its model and diagram views are returned as IInteropWindow
 * instead of Control, and it adds a lookup that turns a diagram reference into a diagram name.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.Interop;

namespace Elrevia.Studio.Together
{
    [ComVisible(true)]
    [Guid("D709AAAA-8E34-4A1A-A78D-96FA25AE14E0")]
    public interface ITogetherInterop
    {
        void SetHost(ITogetherHost host);
        IInteropWindow GetModelView();
        IInteropWindow GetDiagramView(String diagramRef);
        void ViewActivated();
        void NotifyViewActivated(String name);
        void NotifyViewClosed(String name);
        String GetDiagramName(String diagramRef);
    }
}
