/*
 * Pairs a plain record that names a .NET assembly and control with an abstract VCL control that
 * loads that control on demand. Init builds the record, lets the subclass fill it through
 * InitControlData, and registers a window message. Creating the window handle posts that message
 * to the control itself, and WndProc answers it by activating the control. GetControl also
 * activates first, so asking for the control before the posted message is handled still loads it.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.NetControlWrapper")]
    public partial class TNetControlData
    {
        /// <summary>
        /// Set by the subclass in InitControlData; together with ControlName it is passed unchanged
        /// to Activator.Activate.
        /// </summary>
        public String AssemblyName;
        public String ControlName;

        /// <summary>
        /// Free and the members below forward to TObjectHelper, giving the record the usual object
        /// members; the class-level ones take the metaclass as Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static String ClassName(TNetControlData.MetaTNetControlData Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static Boolean ClassNameIs(TNetControlData.MetaTNetControlData Self, [In] String Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethod(4)]
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(TNetControlData.MetaTNetControlData Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static System.Type ClassInfo(TNetControlData.MetaTNetControlData Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static Boolean InheritsFrom(TNetControlData.MetaTNetControlData Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(TNetControlData.MetaTNetControlData Self, [In] String AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethod(4)]
        public static String MethodName(TNetControlData.MetaTNetControlData Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public Object FieldAddress([In] String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Forces the unit type's class constructor to run before this type is used, so unit-level
        /// initialisation always comes first.
        /// </summary>
        static TNetControlData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NetControlWrapper).TypeHandle);
        }
    }
    [TUnitName("Elrevia.Vcl.NetControlWrapper")]
    public abstract partial class TNetControlWrapper : Elrevia.Vcl.NetControl.TNetControl
    {
        /// <summary>
        /// Subclasses fill the AssemblyName and ControlName of FControlData here; Init calls this
        /// right after creating the record.
        /// </summary>
        protected internal abstract void InitControlData();
        /// <summary>
        /// Activating first lets the base return the loaded control even if the posted activation
        /// message has not been processed yet.
        /// </summary>
        protected internal override System.Windows.Forms.Control GetControl()
        {
            this.ActivateControl();
            return base.GetControl();
        }
        public TNetControlWrapper(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
        public TNetControlWrapper(System.ComponentModel.Component AOwner, Elrevia.Vcl.Controls.TWinControl AParent)
            : base(AOwner, AParent)
        {
        }
        public TNetControlWrapper(Elrevia.Vcl.Controls.TWinControl AOwnerAndParent)
            : base(AOwnerAndParent)
        {
        }
        protected override void CreateHandle()
        {
            base.CreateHandle();
            // PostMessage only queues the message, so loading waits until the message loop
            // delivers it, after handle creation has finished.
            Elrevia.Vcl.Units.Windows.PostMessage(this.Handle, ((uint)(this.WM_ACTIVATE_CONTROL)), 0, 0);
        }
        protected override void WndProc(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            // Only the registered activation message is consumed here; every other message goes to
            // the base handler.
            if ((Message.Msg == this.WM_ACTIVATE_CONTROL))
            {
                this.ActivateControl();
            }
            else
            {
                base.WndProc(ref Message);
            }
        }
        protected internal override void Init()
        {
            // base.Init runs first, so the Activator exists before InitControlData runs or
            // ActivateControl can be reached.
            base.Init();
            this.FControlData = new Elrevia.Vcl.TNetControlData();
            this.InitControlData();
            // RegisterWindowMessage returns the same number for the same string, so every instance
            // recognises one shared message.
            this.WM_ACTIVATE_CONTROL = ((int)(Elrevia.Vcl.Units.Windows.RegisterWindowMessage("Elrevia.Vcl.Activator.Activate")));
        }
        protected internal void ActivateControl()
        {
            // Activate is called only while the activator is not Active; the names come from the
            // record built in Init.
            if ((!this.Activator.Active))
            {
                Elrevia.Vcl.TNetControlData ControlData_ = this.FControlData;
                this.Activator.Activate(ControlData_.AssemblyName, ControlData_.ControlName);
            }
        }
        internal int WM_ACTIVATE_CONTROL;
        internal Elrevia.Vcl.TNetControlData FControlData;
        protected internal Elrevia.Vcl.TNetControlData ControlData
        {
            get
            {
                return this.FControlData;
            }
        }
        static TNetControlWrapper()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NetControlWrapper).TypeHandle);
        }
    }
}
