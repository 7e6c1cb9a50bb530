/*
 * Managed contract, hidden from COM, for a component that takes a host, supplies Windows Forms
 * controls for model and diagram views, and receives view notifications.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Together
{
    [ComVisible(false)]
    public interface ITogether
    {
        void SetHost(ITogetherHost host);
        Control GetModelView();
        Control GetDiagramView(String diagramRef);
        void ViewActivated();
        void NotifyViewActivated(String name);
        void NotifyViewClosed(String name);
    }
}
