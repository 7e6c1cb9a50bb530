using System;
using System.ComponentModel;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The overridable steps of a control that the controls built on it (labels, splitters,
    /// headers, tool buttons, radio groups, dock forms, page scrollers) override and call as
    /// base: the component's own steps go to TComponentHelper, the mouse steps to the control's
    /// events. Written from those callers.
    /// </summary>
    public partial class TControl
    {
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        public virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        /// <summary>
        /// A control copies its caption, enabled state, visibility and click into an action;
        /// anything else goes to the persistent rule (which refuses).
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TCustomAction Action = Dest as TCustomAction;
            if (Action == null)
            {
                TPersistentHelper.AssignTo(this, Dest);
                return;
            }
            Action.Enabled = Enabled;
            Action.Caption = Caption;
            Action.Visible = Visible;
            Action.set_OnExecute(FOnClick);
        }

        /// <summary>The palette the control draws with; none (0) unless a control has one.</summary>
        [return: Elrevia.Vcl.Windows.HPALETTE]
        protected internal virtual uint GetPalette()
        {
            return 0;
        }

        protected internal virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (FOnMouseDown != null)
                FOnMouseDown(this, Button, Shift, X, Y);
        }

        protected internal virtual void MouseMove(TShiftState Shift, int X, int Y)
        {
            if (FOnMouseMove != null)
                FOnMouseMove(this, Shift, X, Y);
        }

        protected internal virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (FOnMouseUp != null)
                FOnMouseUp(this, Button, Shift, X, Y);
        }
    }

    public partial class TWinControl
    {
        /// <summary>Told after a child is inserted and before one is removed.</summary>
        protected internal virtual void ControlChange(bool Inserting, TControl Child)
        {
        }

        /// <summary>Told before a child is inserted and after one is removed.</summary>
        protected internal virtual void ControlListChange(bool Inserting, TControl Child)
        {
        }

        /// <summary>A client docking here becomes one of the site's children.</summary>
        protected internal virtual void DoAddDockClient(TControl Client, TRect ARect)
        {
            Client.Parent = this;
        }

        /// <summary>Told after a client has left the site.</summary>
        protected internal virtual void DoRemoveDockClient(TControl Client)
        {
        }

        /// <summary>
        /// Mirrors the children left to right in the client area (left-aligned ones become
        /// right-aligned and back); AllLevels mirrors the windowed children's children too.
        /// </summary>
        public virtual void FlipChildren(bool AllLevels)
        {
            if (FControls.Count == 0)
                return;
            DisableAlign();
            try
            {
                DoFlipChildren();
                if (AllLevels)
                    foreach (TControl Child in FControls.ToArray())
                        if (Child is TWinControl)
                            ((TWinControl)Child).FlipChildren(true);
            }
            finally
            {
                EnableAlign();
            }
        }

        /// <summary>The mirroring itself; a scrolling control mirrors over its scroll range.</summary>
        protected internal virtual void DoFlipChildren()
        {
            int W = ClientWidth;
            foreach (TControl Child in FControls.ToArray())
            {
                if (Child.Align == TAlign.alLeft)
                    Child.Align = TAlign.alRight;
                else if (Child.Align == TAlign.alRight)
                    Child.Align = TAlign.alLeft;
                Child.Left = W - Child.Left - Child.Width;
            }
        }
    }
}
