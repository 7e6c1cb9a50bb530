/*
 * Holds four size limits for a control, each kept in a field and exposed through a property whose
 * setter passes an index to SetConstraint. SetConstraint keeps each minimum at or below its
 * maximum whenever that maximum is nonzero, then raises Change, which calls the single OnChange
 * handler with this object as sender. AssignTo copies all four fields onto another instance at
 * once and raises one Change there. The remaining members forward persistence and class queries to
 * TPersistentHelper and TObjectHelper.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Controls
{
    public partial class TSizeConstraints : MarshalByRefObject, IPersistentHelper
    {
        /// <summary>
        /// The control given to the constructor, returned by the Control property; this class only
        /// stores it and never reads its state.
        /// </summary>
        private TControl FControl;
        /// <summary>
        /// All four limits start at zero; for a maximum, zero means no limit, because SetConstraint
        /// clamps only against maxima greater than zero.
        /// </summary>
        private TConstraintSize FMaxHeight;
        private TConstraintSize FMaxWidth;
        private TConstraintSize FMinHeight;
        private TConstraintSize FMinWidth;
        /// <summary>
        /// Holds at most one handler, since the OnChange add accessor overwrites this field instead
        /// of combining delegates.
        /// </summary>
        private TNotifyEvent FOnChange;

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class gt : ClassReference
        {
            /// <summary>
            /// Records the TSizeConstraints type handle in the inherited FInstanceTypeHandle field.
            /// </summary>
            public gt(){
              FInstanceTypeHandle = typeof(TSizeConstraints).TypeHandle;
            }

            /// <summary>
            /// Stores one instance in clt, then forces the static constructor of TSizeConstraints
            /// itself to run.
            /// </summary>
            static gt()
            {
                clt = new TSizeConstraints.gt();
                RuntimeHelpers.RunClassConstructor(typeof(TSizeConstraints).TypeHandle);
            }

            /// <summary>
            /// Builds a new TSizeConstraints bound to the given control and returns it typed as
            /// Object.
            /// </summary>
            public virtual Object __n44d8890f883820620ec58307(TControl Control)
            {
                return new TSizeConstraints(Control);
            }
        }

        /// <summary>
        /// Index picks the limit: 0 MaxHeight, 1 MaxWidth, 2 MinHeight, 3 MinWidth; any other index
        /// matches no case and changes nothing. Setting a limit to its current value also does
        /// nothing, so Change fires only when a field really changes.
        /// </summary>
        internal void SetConstraint(int Index, TConstraintSize Value)
        {
            switch ((Index)) 
            {
                case 0: if ((Value) != (this.FMaxHeight))
                    {
                        this.FMaxHeight = Value;
                        // A nonzero maximum pulls a larger minimum down to it: with MinHeight 50,
                        // setting MaxHeight to 30 leaves both at 30, while setting MaxHeight to 0
                        // leaves MinHeight at 50.
                        if ((Value > ((TConstraintSize) 0)) & (Value < this.FMinHeight)) this.FMinHeight = Value;
                        // Runs after both fields are settled, so a handler always sees the clamped
                        // pair, never a minimum above a nonzero maximum.
                        this.Change();
                    }   
                    break;
                case 1: if ((Value) != (this.FMaxWidth))
                    {
                        // Widths follow the same rule as heights in case 0.
                        this.FMaxWidth = Value;
                        if ((Value > ((TConstraintSize) 0)) & (Value < this.FMinWidth)) this.FMinWidth = Value;
                        this.Change();
                    }   
                    break;
                case 2: if ((Value) != (this.FMinHeight))
                    {
                        this.FMinHeight = Value;
                        // A minimum above a nonzero maximum pushes the maximum up: with MaxHeight
                        // 60, setting MinHeight to 80 leaves both at 80; with MaxHeight 0 the
                        // maximum stays 0.
                        if ((this.FMaxHeight > ((TConstraintSize) 0)) & (Value > this.FMaxHeight)) this.FMaxHeight = Value;
                        this.Change();
                    }   
                    break;
                case 3: if ((Value) != (this.FMinWidth))
                    {
                        this.FMinWidth = Value;
                        if ((this.FMaxWidth > ((TConstraintSize) 0)) & (Value > this.FMaxWidth)) this.FMaxWidth = Value;
                        this.Change();
                    }   
                    break;
            }
        }

        /// <summary>
        /// Invoke the event OnChange
        /// </summary>
        protected internal virtual void Change()
        {
            // The sender is this object; with no handler assigned the call does nothing.
            if (this.FOnChange != null) this.FOnChange(this);
        }

        /// <summary>
        /// Writes the destination's fields directly rather than through its properties, so no
        /// clamping runs and the destination ends with exactly this object's four limits. Change
        /// then fires once on the destination, even when no value differed. Any other destination
        /// type goes to TPersistentHelper.AssignTo.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            if (Dest is TSizeConstraints)        
            {
                TSizeConstraints tmp103__ = Dest as TSizeConstraints;
                tmp103__.FMinHeight = this.FMinHeight;
                tmp103__.FMaxHeight = this.FMaxHeight;
                tmp103__.FMinWidth = this.FMinWidth;
                tmp103__.FMaxWidth = this.FMaxWidth;
                tmp103__.Change();
            }
            else
                TPersistentHelper.AssignTo(this, Dest);
        }

        /// <summary>
        /// Routes helper calls into the virtual AssignTo, so a subclass override still takes
        /// effect.
        /// </summary>
        void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        protected internal TControl Control
        {
            get
            {
                return this.FControl;
            }
        }

        /// <summary>
        /// Runs TPersistentHelper.Create before storing the control; the limits keep their default
        /// of zero.
        /// </summary>
        public TSizeConstraints(TControl Control)
        {
            TPersistentHelper.Create(this);
            this.FControl = Control;
        }

        /// <summary>
        /// Synchronized locks on this instance for each call, so reads and writes of the handler
        /// field are serialized per object.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange(){ return FOnChange; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value){ FOnChange = Value; }

        [Browsable(false)]
        public event TNotifyEvent OnChange
        {            
            // Adding replaces whatever handler was there; removing clears the field only when the
            // given delegate equals the stored one, otherwise the stored handler stays.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChange(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnChange() == value)
                    set_OnChange(null);
            }
        }

        /// <summary>
        /// DefaultValue(0) marks zero as the default for designers and serializers, matching the
        /// zero every limit starts with.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        public TConstraintSize MaxHeight
        {
            get
            {
                return this.FMaxHeight;
            }
            set
            {
                this.SetConstraint(0, value);
            }
        }

        [Browsable(true)]
        [DefaultValue(0)]
        public TConstraintSize MaxWidth
        {
            get
            {
                return this.FMaxWidth;
            }
            set
            {
                this.SetConstraint(1, value);
            }
        }

        [Browsable(true)]
        [DefaultValue(0)]
        public TConstraintSize MinHeight
        {
            get
            {
                return this.FMinHeight;
            }
            set
            {
                this.SetConstraint(2, value);
            }
        }

        [Browsable(true)]
        [DefaultValue(0)]
        public TConstraintSize MinWidth
        {
            get
            {
                return this.FMinWidth;
            }
            set
            {
                this.SetConstraint(3, value);
            }
        }

        /// <summary>
        /// These members only forward to TPersistentHelper; each explicit interface member calls
        /// back into the matching virtual method, so overrides are honoured.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer){ TPersistentHelper.DefineProperties(this, Filer); }
        void IPersistentHelper.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }
        protected internal virtual MarshalByRefObject GetOwner(){ return TPersistentHelper.GetOwner(this); }
        MarshalByRefObject IPersistentHelper.GetOwner()
        {
            return this.GetOwner();
        }
        public virtual void Assign(MarshalByRefObject Source){ TPersistentHelper.Assign(this, Source); }
        public virtual string GetNamePath(){ return TPersistentHelper.GetNamePath(this); }
        public virtual IDesignerNotify GetRootDesigner(){ return TPersistentHelper.GetRootDesigner(this); }

        /// <summary>
        /// Free and ClassType forward this instance to TObjectHelper; the static queries below take
        /// a gt reference instead of an instance.
        /// </summary>
        public void Free(){ TObjectHelper.Free(this); }
        [return: TAliasTypeAttribute(typeof(TClass))]
        public ClassReference ClassType(){ return TObjectHelper.ClassType(this); }

        //returns the class name
        public static string ClassName(TSizeConstraints.gt Self){ return TObjectHelper.ClassName(Self); }

        //returns true if the class name equals the name specified
        public static bool ClassNameIs(TSizeConstraints.gt Self, [In] string Name){ return TObjectHelper.ClassNameIs(Self, Name); }

        //returns the parent class
        [return: TAliasTypeAttribute(typeof(TClass))]
        public static ClassReference ClassParent(TSizeConstraints.gt Self){ return TObjectHelper.ClassParent(Self); }

        //returns the type information of the class
        public static System.Type ClassInfo(TSizeConstraints.gt Self){ return TObjectHelper.ClassInfo(Self); }

        //returns true if the class inherits from the class reference
        public static bool InheritsFrom(TSizeConstraints.gt Self, ClassReference AClass){ return TObjectHelper.InheritsFrom(Self, AClass); }

        //returns the method named AName
        public static System.Reflection.MemberInfo MethodAddress(TSizeConstraints.gt Self, [In] string AName){ return TObjectHelper.MethodAddress(Self, AName); }

        //returns the method name of the method with the code in argument
        public static string MethodName(TSizeConstraints.gt Self, System.Reflection.MemberInfo ACode){ return TObjectHelper.MethodName(Self, ACode); }

        //returns the field address of the field named AName
        public object FieldAddress([In] string AName){ return TObjectHelper.FieldAddress(this, AName); }

        //Vcl method dispatch
        public void Dispatch(ref object Message){ TObjectHelper.Dispatch(this, ref Message); }
        /// <summary>
        /// Forces the static constructor of the Unit type to run before any TSizeConstraints member
        /// is first used.
        /// </summary>
        static TSizeConstraints()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
    }// TSizeConstraints
} // Elrevia.Vcl.Controls
