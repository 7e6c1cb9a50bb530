using System.ComponentModel;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The steps the page control overrides and calls as base, written from it: the designer's
    /// child order (the component's rule), a dock drag over a site (its OnDockOver answers),
    /// and showing a control inside this one (each parent up the chain shows it in turn).
    /// </summary>
    public partial class TControl
    {
        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }
    }

    public partial class TWinControl
    {
        protected internal virtual void DockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept)
        {
            DoDockOver(Source, X, Y, State, ref Accept);
        }

        protected internal virtual void DoDockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept)
        {
            if (OnDockOver != null)
                OnDockOver(this, Source, X, Y, State, ref Accept);
        }

        protected internal virtual void ShowControl(TControl AControl)
        {
            if (Parent != null)
                Parent.ShowControl(this);
        }
    }
}
