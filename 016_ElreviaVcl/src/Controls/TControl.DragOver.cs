using System;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The steps of a drag at its target (CMDrag), which the controls reordering their own items
    /// (the button group) override.
    /// </summary>
    public partial class TControl
    {
        /// <summary>Asks OnDragOver whether a drop of Source at X, Y is accepted.</summary>
        protected internal virtual void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
        {
            if (FOnDragOver != null)
                FOnDragOver(this, Source, X, Y, State, ref Accept);
        }

        /// <summary>Tells OnDragDrop that Source was dropped at X, Y.</summary>
        public virtual void DragDrop(object Source, int X, int Y)
        {
            if (FOnDragDrop != null)
                FOnDragDrop(this, Source, X, Y);
        }

        /// <summary>A press on a control whose DragMode is dmAutomatic starts its drag, once the
        /// mouse has moved the unit's threshold.</summary>
        protected internal virtual void BeginAutoDrag()
        {
            BeginDrag(false, -1);
        }

        /// <summary>Copies Source's settings into the control (the button group copies its items and layout).</summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }
    }
}
