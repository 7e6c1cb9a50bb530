/*
 * Gives a container control a TNetControlActivator and adopts whatever control that activator
 * produces. Init creates the activator and subscribes OnControlActivate to its OnActivate event.
 * The handler stores the activator's control as this component's Control and may set a default
 * text on it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.NetControl")]
    public class TNetControl : Elrevia.Vcl.TNetControlContainer
    {
        protected internal override void Init()
        {
            this.FActivator = new TNetControlActivator(this);
            this.FActivator.set_OnActivate(new TNotifyEvent(this.OnControlActivate));
        }
        internal void OnControlActivate(object Sender)
        {
            this.Control = this.FActivator.Control;
            // When bit 16 of the component state is set, an activated control with empty text gets
            // the component's Name as its text. A control that already has text keeps it.
            if (((((int)(TComponentHelper.get_ComponentState(this)) & 16)) != 0))
            {
                if ((this.Control != null) && (System.String.CompareOrdinal(this.Control.Text, "") == 0))
                {
                    this.Control.Text = this.Name;
                }
            }

        }
        [BrowsableAttribute(false)]
        public Elrevia.Vcl.TNetControlActivator Activator
        {
            get
            {
                Elrevia.Vcl.TNetControlActivator _result = this.FActivator;
                return _result;
            }
        }
        public TNetControl(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
        public TNetControl(System.ComponentModel.Component AOwner, Elrevia.Vcl.TWinControl AParent)
            : base(AOwner, AParent)
        {
        }
        public TNetControl(Elrevia.Vcl.TWinControl AOwnerAndParent)
            : base(AOwnerAndParent)
        {
        }
        /// <summary>
        /// Assigned in Init, so Activator returns null until Init has run.
        /// </summary>
        internal TNetControlActivator FActivator;
        static TNetControl()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NetControl).TypeHandle);
        }
    }
}
