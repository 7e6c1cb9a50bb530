using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The link between an action and a control: each action property that the control still
    /// shows unchanged follows the action. No file held the class; written from the links that
    /// derive from it (window controls, buttons, tool buttons) and the actions that call it.
    /// </summary>
    public partial class TControlActionLink : TActionLink
    {
        protected internal TControl FClient;

        public TControlActionLink(object AClient) : base(AClient)
        {
        }

        protected override void AssignClient(object AClient)
        {
            base.AssignClient(AClient);
            FClient = AClient as TControl;
        }

        private TCustomAction CustomAction { get { return Action as TCustomAction; } }

        protected internal override bool IsCaptionLinked()
        {
            return base.IsCaptionLinked() && FClient.Caption == CustomAction.Caption;
        }

        protected internal override bool IsEnabledLinked()
        {
            return base.IsEnabledLinked() && FClient.Enabled == CustomAction.Enabled;
        }

        protected internal override bool IsVisibleLinked()
        {
            return base.IsVisibleLinked() && FClient.Visible == CustomAction.Visible;
        }

        /// <summary>The control's help follows the action while both use the same help context.</summary>
        protected internal virtual bool IsHelpLinked()
        {
            return base.IsHelpContextLinked() && FClient.HelpContext == CustomAction.HelpContext;
        }

        protected internal override bool IsHelpContextLinked()
        {
            return IsHelpLinked();
        }

        protected internal override void SetCaption([In] string Value)
        {
            if (IsCaptionLinked())
                FClient.Caption = Value;
        }

        protected internal override void SetEnabled(bool Value)
        {
            if (IsEnabledLinked())
                FClient.Enabled = Value;
        }

        protected internal override void SetVisible(bool Value)
        {
            if (IsVisibleLinked())
                FClient.Visible = Value;
        }

        protected internal override void SetHelpContext(THelpContext Value)
        {
            if (IsHelpContextLinked())
                FClient.HelpContext = Value;
        }

        /// <summary>The class reference of TControlActionLink.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class gc : TActionLink.jo
        {
            public static readonly gc cgc = new gc();
            public gc() { FInstanceTypeHandle = typeof(TControlActionLink).TypeHandle; }
        }
    }
}
