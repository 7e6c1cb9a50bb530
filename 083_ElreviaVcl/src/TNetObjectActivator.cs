/*
 * Holds one activated object for an owner and reports each activation. Activate either stores a
 * given object, creates one from a Type with its parameterless constructor, or resolves an
 * assembly and type by name and then takes the Type path. Every path that reaches the assignment
 * fires OnActivate and returns whether an object is now held. Active simply means FObj is
 * non-null. Clear drops the object without firing the event, and the owner is fixed at
 * construction.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.NetActivator")]
    public partial class TNetObjectActivator
    {
        /// <summary>
        /// Set only in the constructor and only read back through Owner.
        /// </summary>
        internal object FOwner;
        /// <summary>
        /// The current activated object; null means inactive.
        /// </summary>
        internal object FObj;
        /// <summary>
        /// A single handler slot; see OnActivate for how add and remove treat it.
        /// </summary>
        internal TNotifyEvent FOnActivate;
        internal bool GetActive()
        {
            return this.FObj != null;
        }

        public TNetObjectActivator(object AOwner)
        {
            this.FOwner = AOwner;
        }

        /// <summary>
        /// Stores the object before firing, so a handler reading Obj or Active sees the new state.
        /// Example: Activate(null) replaces any held object with null, fires OnActivate, and
        /// returns false.
        /// </summary>
        public bool Activate(object AObject)
        {
            this.FObj = AObject;
            bool result = this.GetActive();

            if (this.FOnActivate != null)
            {
                this.FOnActivate(this);
            }

            return result;
        }

        /// <summary>
        /// Activator.CreateInstance throws for abstract types, for a null type, or for types
        /// lacking a public parameterless constructor. In those cases FObj keeps its previous value
        /// and no event fires.
        /// </summary>
        public bool Activate(Type AObjectType)
        {
            this.FObj = Activator.CreateInstance(AObjectType);
            bool result = this.GetActive();

            if (this.FOnActivate != null)
            {
                this.FOnActivate(this);
            }

            return result;
        }

        /// <summary>
        /// Returns false when LoadWithPartialName finds no assembly or when GetType finds no type
        /// with that full name. In those cases FObj is unchanged and nothing fires.
        /// Assembly.GetType(string) is case-sensitive and returns null rather than throwing on a
        /// missing name.
        /// </summary>
        public bool Activate([In] string AAssemblyName, [In] string AObjectName)
        {
            System.Reflection.Assembly assembly;
            bool ret = false;
            assembly = System.Reflection.Assembly.LoadWithPartialName(AAssemblyName);
            if (assembly != null) {
                Type objType = assembly.GetType(AObjectName);
                if (objType != null) {
                    ret = Activate(objType);
                }
            }
            return ret;
        }

        /// <summary>
        /// Does not raise OnActivate, so subscribers are not told when the object is dropped.
        /// </summary>
        public void Clear()
        {
            this.FObj = null;
        }

        [Browsable(false)]
        public object Owner
        {
            get
            {
                return this.FOwner;
            }
        }

        [Browsable(false)]
        public object Obj
        {
            get
            {
                return this.FObj;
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
        /// Synchronized locks this, which is the same monitor the event's add and remove accessors
        /// take.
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
        /// add replaces the stored handler rather than combining with it. remove clears it only for
        /// the identical delegate reference.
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
        public static string ClassName(TNetObjectActivator.MetaTNetObjectActivator Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(0x4)]
        public static bool ClassNameIs(TNetObjectActivator.MetaTNetObjectActivator Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(0x4)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(TNetObjectActivator.MetaTNetObjectActivator Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(0x4)]
        public static Type ClassInfo(TNetObjectActivator.MetaTNetObjectActivator Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(0x4)]
        public static bool InheritsFrom(TNetObjectActivator.MetaTNetObjectActivator Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(0x4)]
        public static System.Reflection.MemberInfo MethodAddress(TNetObjectActivator.MetaTNetObjectActivator Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(0x4)]
        public static string MethodName(TNetObjectActivator.MetaTNetObjectActivator Self, System.Reflection.MemberInfo ACode)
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
        /// Ensures the NetActivator unit's static constructor runs before this class is used.
        /// </summary>
        static TNetObjectActivator()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NetActivator).TypeHandle);
        }
    }
}
