/*
 * Implements a floating tool-window form that holds docked controls. Outside design time, hit
 * tests report the client area as caption, and a caption press with docking enabled drags a docked
 * control instead of moving the form. The caption follows the first line of a client's text,
 * visibility is mirrored between form and clients by the two notification handlers, and the form
 * accepts a dock only while empty and releases itself when its last client leaves. Nested class gu
 * creates instances through either constructor.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// Definition of TCustomDockForm class.
    /// </summary>
    public partial class TCustomDockForm : TCustomForm
    {
        /// <summary>
        /// Bit masks tested against ComponentState cast to int; HTCLIENT and HTCAPTION are the
        /// Win32 hit-test codes.
        /// </summary>
        private const int csLoading = 0x0001;
        private const int csDestroying = 0x0008;
        private const int csDesigning = 0x0010;
        private const int HTCLIENT = 1;
        private const int HTCAPTION = 2;

        /// <summary>
        /// 132 is WM_NCHITTEST. The base result comes first; outside design time a client-area hit
        /// becomes a caption hit, so pressing anywhere in the client area acts like pressing the
        /// caption. At design time the result stays as is, and other hit codes are never changed.
        /// </summary>
        [MessageMethod(132)]
        public virtual void WMNCHitTest(ref TWMPosition Message)
        {
            base.WMNCHitTest(ref Message);

            if (((((int)TComponentHelper.get_ComponentState(this)) & csDesigning) == 0) & 
                (Message.Result == HTCLIENT))
                Message.Result = HTCAPTION;
        }

        /// <summary>
        /// Message handler for Windows message WM_NCLBUTTONDOWN.
        /// </summary>
        /// <param name="Message">Windows message data</param>
        [MessageMethod(161)]
        public virtual void WMNCLButtonDown(ref TWMNCHitMessage Message)
        {
            // A drag from the caption is turned into a drag of the docked control only when the
            // form's drag kind is docking, not at design time, not minimized and holds at least one
            // client.
            if ((Message.HitTest == HTCAPTION) & 
                ((DragKind == TDragKind.dkDock) &
                ((((int)TComponentHelper.get_ComponentState(this)) & csDesigning) == 0) &
                (Elrevia.Vcl.Windows.Unit.IsIconic(this.Handle) == 0) &
                (this.DockClientCount > 0)))
            {
                // SWP_NOSIZE, SWP_NOMOVE and SWP_NOZORDER keep the window's bounds and z-order;
                // without SWP_NOACTIVATE the call still activates the form.
                Elrevia.Vcl.Windows.Unit.SetWindowPos(this.Handle, 0, 0, 0, 0, 0, 0x0001 + 0x0002 + 0x0004);
                
                // 0x00a2 is WM_NCLBUTTONUP; posting it with the press's own WParam and LParam
                // queues a matching release, since the base handler is not called for this press.
                Elrevia.Vcl.Windows.Unit.PostMessage(this.Handle, 0x00a2, Elrevia.Vcl.Messages.Unit.UnwrapMessage(Message).WParam, Elrevia.Vcl.Messages.Unit.UnwrapMessage(Message).LParam);
                // The drag starts only if the form is active, and on the control the indexer
                // returns at 0.
                if (this.Active)
                    this[0].BeginDrag(true, -1);
            }
            else
                base.WMNCLButtonDown(ref Message);
        } // WMNCLButtonDown

        /// <summary>
        /// DefaultHandler takes an object by reference, so the message is passed boxed as Object
        /// and cast back before its notify record is read.
        /// </summary>
        [MessageMethod(45378)]
        public virtual void CMDockNotification(ref TCMDockNotification Message)
        {
            Object prmsgmsglocal = Message as Object;
            this.DefaultHandler(ref prmsgmsglocal);
            Message = prmsgmsglocal as TCMDockNotification;

            TDockNotifyRec R = Message.NotifyRec;
            switch (R.ClientMsg)
            {
                // 0x000c is the Win32 WM_SETTEXT code. The caption takes the client's text up to
                // its first CR or LF, so "Tools", CR, LF, "More" becomes "Tools"; null text is
                // assigned unchanged.
                case 0x000c: String A;
                    A = Message.Client.GetText();
                    if (A != null)
                        for (int I = 0; I < A.Length; I++) 
                        {
                            if ((A[I] == '\r') | (A[I] == '\n'))
                            {
                                A = A.Substring(0, I);
                                break;
                            }
                        }  
                    Caption = A;
                    
                    break;
                // 0xB00B is the code this class also handles as CMVisibleChanged; here the form
                // copies the client's Visible value.
                case 0xB00B: 
                    Visible = Message.Client.Visible;
                    break;
            }
        }

        /// <summary>
        /// Runs the base handling, then, unless the form is being destroyed, gives every docked
        /// client the form's current Visible value. With the 0xB00B case in CMDockNotification,
        /// visibility flows both ways between form and clients.
        /// </summary>
        [MessageMethod(0xB00B)]
        public virtual void CMVisibleChanged(ref TMessage Message)
        {
            base.CMVisibleChanged(ref Message);
            if ((((int)TComponentHelper.get_ComponentState(this)) & csDestroying) == 0)
            {
                for (int I = 0; I < this.DockClientCount; I++) 
                {
                    this[I].Visible = Visible;
                }
            }
        }

        /// <summary>
        /// Keeps the base result, then clears the alClient alignment that DoAddDockClient set, so
        /// the undocked client no longer fills a parent.
        /// </summary>
        protected internal override Boolean UndockClient(
            TControl NewTarget, TControl Client)
        {
            Boolean R = base.UndockClient(NewTarget, Client);

            Client.Align = TAlign.alNone;
            return R;
        }

        protected internal override void ControlListChange(
            Boolean Inserting, TControl Child)
        {
            // On removal the child is undocked, and if it still names this form as its host dock
            // site it is docked to NullDockSite with its current bounds.
            base.ControlListChange(Inserting, Child);
            if (Inserting == false)
            {
                UndockClient(null, Child);
                if (Object.Equals(Child.HostDockSite, this))
                    Child.Dock(Elrevia.Vcl.Controls.Unit.NullDockSite, Child.BoundsRect);
            }
        }

        protected internal override void DoAddDockClient(TControl Client, [In] TRect ARect)
        {
            // Only when exactly one client is already docked is the client's text cut to its first
            // line for the caption.
            if (this.DockClientCount == 1)
            {
                String C;
                C = Client.GetText();
                if (C != null)
                    for (int I = 0; I < C.Length; I++) 
                    {
                        if ((C[I] == '\r') | (C[I] == '\n'))
                        {
                            C = C.Substring(0, I);
                            break;
                        }
                    }  
                Caption = C;
                
            }
            // After the base handler, the client is set to fill the form, and unless the form is
            // still loading, the form is shown.
            base.DoAddDockClient(Client, ARect);

            Client.Align = TAlign.alClient;
            if ((((int)TComponentHelper.get_ComponentState(this)) & csLoading) == 0)
                Visible = true;
        }

        /// <summary>
        /// Once the base handler leaves no docked clients, the form calls Release, so an empty dock
        /// form does not stay around.
        /// </summary>
        protected internal override void DoRemoveDockClient(TControl Client)
        {
            base.DoRemoveDockClient(Client);
            if (this.DockClientCount == 0)
                Release();
        }

        /// <summary>
        /// Accepts a dock only while the form has no clients; InfluenceRect is left as passed and
        /// the base method is not called.
        /// </summary>
        public override void GetSiteInfo(
            TControl Client, ref TRect InfluenceRect, 
            TPoint MousePos, ref Boolean CanDock)
        {
            CanDock = (this.DockClientCount == 0);
        }

        /// <summary>
        /// Docks each child control into the client area before base.Loaded runs.
        /// </summary>
        protected internal override void Loaded()
        {
            for (int I = 0; I < this.ControlCount; I++) 
            {
                this.get_Controls(I).Dock(this, this.ClientRect);
            }

            base.Loaded();
        }

        /// <summary>
        /// Chains to the three-argument constructor with zero and a default value, then sets the
        /// dock-form defaults: no scrolling, a sizeable tool-window border, dock site on and
        /// stay-on-top style.
        /// </summary>
        public TCustomDockForm(Component AOwner)
            :this(AOwner, 0, default(va)) 
        {
            AutoScroll = false;
            BorderStyle = TFormBorderStyle.bsSizeToolWin;
            DockSite = true;
            FormStyle = TFormStyle.fsStayOnTop;
        }
        #region property wrappers

        // AutoScroll
        public Boolean get_AutoScroll()
        {
            // The wrappers in this region only forward to the inherited AutoScroll, BorderStyle,
            // FormStyle and PixelsPerInch members, including their stored_ checks.
            return base.AutoScroll;
        }
        public void set_AutoScroll(Boolean Value)
        {
            base.AutoScroll = Value;
        }

        /// <summary>
        /// Helper method for indicating if the AutoScroll property has to be serialized
        /// </summary>
        public Boolean stored_AutoScroll() { return base.stored_AutoScroll(); }

        // BorderStyle
        public TFormBorderStyle get_BorderStyle()
        {
            return base.BorderStyle;
        }
        public void set_BorderStyle(TFormBorderStyle Value)
        {
            base.BorderStyle = Value;
        }

        /// <summary>
        /// Helper method for indicating if the BorderStyle property has to be serialized
        /// </summary>
        public Boolean stored_BorderStyle() { return base.stored_BorderStyle(); }

        // FormStyle
        public TFormStyle get_FormStyle()
        {
            return base.FormStyle;
        }
        public void set_FormStyle(TFormStyle Value)
        {
            base.FormStyle = Value;
        }

        /// <summary>
        /// Helper method for indicating if the FormStyle property has to be serialized
        /// </summary>
        public Boolean stored_FormStyle() { return base.stored_FormStyle(); }

        // PixelsPerInch
        public Int32 get_PixelsPerInch()
        {
            return base.PixelsPerInch;
        }
        public void set_PixelsPerInch(Int32 Value)
        {
            base.PixelsPerInch = Value;
        }

        /// <summary>
        /// Helper method for indicating if the PixelsPerInch property has to be serialized
        /// </summary>
        public Boolean stored_PixelsPerInch() { return base.stored_PixelsPerInch(); }
        #endregion

        #region Constructor
        /// <summary>
        /// Forces the static constructor of the Unit type to run before TCustomDockForm is first
        /// used.
        /// </summary>
        static TCustomDockForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Passes every argument to the base constructor unchanged and sets none of the defaults
        /// the one-argument constructor applies.
        /// </summary>
        public TCustomDockForm(Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In] [DefaultParameterValue(default(va))] va AParams)
            : base(AOwner, Dummy, AParams)
        {
        }
        #endregion

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class gu : TCustomForm.go
        {
            /// <summary>
            /// The single instance made in the static constructor, which then forces the static
            /// constructor of TCustomDockForm to run as well.
            /// </summary>
            public static gu clu;
            public gu(){
              FInstanceTypeHandle = typeof(TCustomDockForm).TypeHandle;
              // The parent class reference is taken from TCustomForm.go.clo.
              FClassParent = TCustomForm.go.clo;
            }

            static gu()
            {
                clu = new TCustomDockForm.gu();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomDockForm).TypeHandle);
            }

            /// <summary>
            /// Uses the one-argument constructor, so the dock-form defaults apply.
            /// </summary>
            public override Object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TCustomDockForm(AOwner);
            }

            /// <summary>
            /// Uses the three-argument constructor, so the new form skips the defaults set in the
            /// one-argument constructor.
            /// </summary>
            public override Object CreateNew(Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In] [DefaultParameterValue(default(va))] va AParams)
            {
                return new TCustomDockForm(AOwner, Dummy, AParams);
            }
        }

    }
} // Elrevia.Vcl.Forms
