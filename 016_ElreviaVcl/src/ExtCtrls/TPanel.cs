/*
 * Republishes TCustomPanel's appearance properties on TPanel. Each property declared with new
 * hides the inherited member of the same name and passes reads and writes to base, so the value is
 * kept in TCustomPanel. Code holding the object as TCustomPanel reaches the inherited member
 * instead. MetaTPanel is the class reference: one object whose factory makes a TPanel for an
 * owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>
    /// The panel component: TCustomPanel with its look published. Written from its callers (the
    /// picture dialogs of ExtDlgs, the customize form of 018, the standard registration of 087):
    /// its constructor, the published properties they set and its class reference.
    /// </summary>
    public class TPanel : TCustomPanel
    {
        /// <summary>
        /// Sets no state here; all setup is done by TCustomPanel's constructor.
        /// </summary>
        public TPanel(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// The wrappers add no checks, so a value is accepted or refused exactly as the base setter
        /// does.
        /// </summary>
        public new Elrevia.Vcl.Classes.TAlignment Alignment { get { return base.Alignment; } set { base.Alignment = value; } }
        public new Elrevia.Vcl.Controls.TBevelCut BevelInner { get { return base.BevelInner; } set { base.BevelInner = value; } }
        public new Elrevia.Vcl.Controls.TBevelCut BevelOuter { get { return base.BevelOuter; } set { base.BevelOuter = value; } }
        public new Elrevia.Vcl.Controls.TBevelWidth BevelWidth { get { return base.BevelWidth; } set { base.BevelWidth = value; } }
        public new Elrevia.Vcl.Controls.TBorderWidth BorderWidth { get { return base.BorderWidth; } set { base.BorderWidth = value; } }
        public new Elrevia.Vcl.Forms.TBorderStyle BorderStyle { get { return base.BorderStyle; } set { base.BorderStyle = value; } }
        public new Elrevia.Vcl.Graphics.TColor Color { get { return base.Color; } set { base.Color = value; } }
        public new bool FullRepaint { get { return base.FullRepaint; } set { base.FullRepaint = value; } }
        public new bool Locked { get { return base.Locked; } set { base.Locked = value; } }
        public new bool ParentColor { get { return base.ParentColor; } set { base.ParentColor = value; } }
        public new Elrevia.Vcl.Classes.TVerticalAlignment VerticalAlignment { get { return base.VerticalAlignment; } set { base.VerticalAlignment = value; } }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTPanel : TCustomPanelClass
        {
            public static readonly MetaTPanel Instance = new MetaTPanel();

            public MetaTPanel()
            {
                FInstanceTypeHandle = typeof(TPanel).TypeHandle;
                // The parent is the TCustomPanelClass.cpt object, which ties the panel's reference
                // to its base class's reference.
                FClassParent = TCustomPanelClass.cpt;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                // Returns the new panel as object; the caller casts it to the control type it
                // needs.
                return new TPanel(AOwner);
            }
        }
    }
}
