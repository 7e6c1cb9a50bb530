/*
 * Wraps a TNetObjectActivator so the activated object is exposed as a Windows Forms Control. The
 * constructor creates the inner activator with the given owner and subscribes OnObjActivate to it.
 * Each Activate overload forwards to the inner activator, which raises its own event;
 * OnObjActivate then re-raises it with this wrapper as Sender. Owner, Control and Active read
 * straight through to the inner activator, so all activation state lives there. Dispose frees the
 * inner activator once and marks the wrapper disposed.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.NetActivator")]
    public partial class TNetControlActivator : IDisposable
    {
        /// <summary>
        /// Holds all activation state; it is created in the constructor and freed by Dispose.
        /// </summary>
        internal TNetObjectActivator FObjActivator;
        /// <summary>
        /// A single handler slot rather than a combined multicast list; the add accessor replaces
        /// it.
        /// </summary>
        internal TNotifyEvent FOnActivate;
        /// <summary>
        /// Guards Dispose so that a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;
        internal bool GetActive()
        {
            return this.FObjActivator.Active;
        }

        /// <summary>
        /// Uses as, so an activated object that is not a Control yields null here even while Active
        /// is true.
        /// </summary>
        internal System.Windows.Forms.Control GetControl()
        {
            return this.FObjActivator.Obj as System.Windows.Forms.Control;
        }

        internal object GetOwner()
        {
            return this.FObjActivator.Owner;
        }

        /// <summary>
        /// Handler installed on the inner activator. It ignores the inner Sender and passes this
        /// wrapper instead, so subscribers see the TNetControlActivator rather than the
        /// TNetObjectActivator.
        /// </summary>
        internal void OnObjActivate(object Sender)
        {
            if (this.FOnActivate != null)
            {
                this.FOnActivate(this);
            }
        }

        /// <summary>
        /// Wiring the forwarding handler here means every Activate call, through any overload,
        /// reaches FOnActivate.
        /// </summary>
        public TNetControlActivator(object AOwner)
        {
            this.FObjActivator = new TNetObjectActivator(AOwner);
            this.FObjActivator.set_OnActivate(new TNotifyEvent(this.OnObjActivate));
        }

        /// <summary>
        /// Frees the inner activator and then sets Disposed_, so repeated Dispose calls free it
        /// only once.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.Disposed_ == false)
            {
                this.FObjActivator.Free();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Passing null still fires OnActivate but returns false, because the inner activator
        /// stores null and derives Active from it.
        /// </summary>
        public bool Activate(System.Windows.Forms.Control AControl)
        {
            return this.FObjActivator.Activate((object)AControl);
        }

        /// <summary>
        /// The inner activator creates the instance with the type's parameterless constructor. A
        /// type without a public one makes that call throw, and no event fires.
        /// </summary>
        public bool Activate(Type AControlType)
        {
            return this.FObjActivator.Activate(AControlType);
        }

        /// <summary>
        /// Returns false without firing OnActivate when the assembly or the type name cannot be
        /// resolved.
        /// </summary>
        public bool Activate([In] string AAssemblyName, [In] string AControlName)
        {
            return this.FObjActivator.Activate(AAssemblyName, AControlName);
        }

        public void Clear()
        {
            this.FObjActivator.Clear();
        }

        [Browsable(false)]
        public object Owner
        {
            get
            {
                return this.GetOwner();
            }
        }

        [Browsable(false)]
        public System.Windows.Forms.Control Control
        {
            get
            {
                return this.GetControl();
            }
        }

        [Browsable(false)]
        public bool Active
        {
            get
            {
                return this.GetActive();
            }
        }

        /// <summary>
        /// Synchronized locks this, which is the same monitor the add and remove accessors take, so
        /// all four are serialized with each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnActivate()
        {
            return this.FOnActivate;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnActivate(TNotifyEvent Value)
        {
            this.FOnActivate = Value;
        }

        /// <summary>
        /// add replaces any existing handler instead of combining with it. remove clears the slot
        /// only when given the very delegate instance stored, because the comparison is by
        /// reference; a separately created delegate for the same method leaves the handler in
        /// place.
        /// </summary>
        [Browsable(false)]
        public event TNotifyEvent OnActivate
        {
            add
            {
                lock (this)
                {
                    this.FOnActivate = value;
                }
            }

            remove
            {
                lock (this)
                {
                    if ((object)this.FOnActivate == (object)value)
                    {
                        this.FOnActivate = null;
                    }
                }
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(0x4)]
        public static string ClassName(TNetControlActivator.MetaTNetControlActivator Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(0x4)]
        public static bool ClassNameIs(TNetControlActivator.MetaTNetControlActivator Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(0x4)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(TNetControlActivator.MetaTNetControlActivator Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(0x4)]
        public static Type ClassInfo(TNetControlActivator.MetaTNetControlActivator Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(0x4)]
        public static bool InheritsFrom(TNetControlActivator.MetaTNetControlActivator Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(0x4)]
        public static System.Reflection.MemberInfo MethodAddress(TNetControlActivator.MetaTNetControlActivator Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(0x4)]
        public static string MethodName(TNetControlActivator.MetaTNetControlActivator Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Makes the NetActivator unit's static constructor run before this class is first used.
        /// </summary>
        static TNetControlActivator()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NetActivator).TypeHandle);
        }
    }
}
