using System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// The form members the active form re-publishes (TCustomActiveForm, written from its calls):
    /// the form's own events, PrintScale and Scaled, and the stored_* tests of a form file. A form
    /// kept as a control (IsControl: an active form or a form placed in another) stores none of
    /// its form-only properties and events (IsForm).
    /// </summary>
    public partial class TCustomForm
    {
        internal bool FIsControl;
        internal TPrintScale FPrintScale = TPrintScale.poProportional;
        internal bool FScaled = true;

        /// <summary>Whether the form is stored as a control, without its form-only properties.</summary>
        public bool IsControl { get { return FIsControl; } set { FIsControl = value; } }

        internal bool IsForm() { return !FIsControl; }

        /// <summary>How the form is scaled when printed.</summary>
        public TPrintScale PrintScale { get { return FPrintScale; } set { FPrintScale = value; } }

        /// <summary>
        /// Whether the form is scaled to the screen's fonts when loaded; a form that is not scaled
        /// is kept at the 96 pixels per inch it was designed at.
        /// </summary>
        public bool Scaled
        {
            get { return FScaled; }
            set
            {
                if (FScaled == value)
                    return;
                FScaled = value;
                if (!FScaled)
                    FPixelsPerInch = 96;
            }
        }

        internal TNotifyEvent FOnActivate;
        public event TNotifyEvent OnActivate { add { FOnActivate += value; } remove { FOnActivate -= value; } }
        public TNotifyEvent get_OnActivate() { return FOnActivate; }
        public void set_OnActivate(TNotifyEvent Value) { FOnActivate = Value; }

        internal TNotifyEvent FOnCreate;
        public event TNotifyEvent OnCreate { add { FOnCreate += value; } remove { FOnCreate -= value; } }
        public TNotifyEvent get_OnCreate() { return FOnCreate; }
        public void set_OnCreate(TNotifyEvent Value) { FOnCreate = Value; }

        internal TNotifyEvent FOnDestroy;
        public event TNotifyEvent OnDestroy { add { FOnDestroy += value; } remove { FOnDestroy -= value; } }
        public TNotifyEvent get_OnDestroy() { return FOnDestroy; }
        public void set_OnDestroy(TNotifyEvent Value) { FOnDestroy = Value; }

        internal TNotifyEvent FOnDeactivate;
        public event TNotifyEvent OnDeactivate { add { FOnDeactivate += value; } remove { FOnDeactivate -= value; } }
        public TNotifyEvent get_OnDeactivate() { return FOnDeactivate; }
        public void set_OnDeactivate(TNotifyEvent Value) { FOnDeactivate = Value; }

        internal TNotifyEvent FOnPaint;
        public event TNotifyEvent OnPaint { add { FOnPaint += value; } remove { FOnPaint -= value; } }
        public TNotifyEvent get_OnPaint() { return FOnPaint; }
        public void set_OnPaint(TNotifyEvent Value) { FOnPaint = Value; }

        /// <summary>The form is being freed: OnDestroy (Dispose runs it once).</summary>
        protected internal virtual void DoDestroy()
        {
            if (FOnDestroy != null)
                FOnDestroy(this);
        }

        // A form file stores these only for a form (IsForm); PrintScale and Scaled only when not
        // their defaults.
        public bool stored_ActiveControl() { return IsForm(); }
        public bool stored_HorzScrollBar() { return IsForm(); }
        public bool stored_VertScrollBar() { return IsForm(); }
        public bool stored_PopupMenu() { return IsForm(); }
        public bool stored_PrintScale() { return IsForm() && FPrintScale != TPrintScale.poProportional; }
        public bool stored_Scaled() { return IsForm() && !FScaled; }
        public bool stored_OnActivate() { return IsForm(); }
        public bool stored_OnCreate() { return IsForm(); }
        public bool stored_OnDestroy() { return IsForm(); }
        public bool stored_OnDeactivate() { return IsForm(); }
        public bool stored_OnPaint() { return IsForm(); }
        public bool stored_OnDblClick() { return IsForm(); }
        public bool stored_OnDragDrop() { return IsForm(); }
        public bool stored_OnDragOver() { return IsForm(); }
        public bool stored_OnKeyDown() { return IsForm(); }
        public bool stored_OnKeyPress() { return IsForm(); }
        public bool stored_OnKeyUp() { return IsForm(); }
        public bool stored_OnMouseDown() { return IsForm(); }
        public bool stored_OnMouseMove() { return IsForm(); }
        public bool stored_OnMouseUp() { return IsForm(); }
    }
}
