/*
 * Exposes TCustomActionList's image list, state and four events as public, browsable members of
 * TActionList without changing their behaviour, because every property body, accessor and event
 * handler only forwards to the base class. The get_/set_ accessors and the event add/remove blocks
 * are marked Synchronized, so the runtime holds a lock on the list instance for the length of each
 * call. The nested MetaClass records the type it stands for and can build a new TActionList for a
 * given owner. Its static constructor ensures that TActionList's class constructor, and through it
 * Unit's, has run before the metaclass is used.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ActnList {
    using Elrevia.Vcl.Units;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.ImgList;

    [TUnitNameAttribute("Elrevia.Vcl.ActnList")]
    public partial class TActionList : TCustomActionList {
        [Browsable(true)]
        new public TCustomImageList Images {
            get {
                TCustomImageList result = base.Images;
                return result;
            }
            set {
                base.Images = value;
            }
        }
        /// <summary>
        /// Browsable shows the inherited state in property grids. DefaultValue of 0 tells
        /// ComponentModel designers that 0 is the default, so only other values count as changed.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        new public TActionListState State {
            get {
                TActionListState result = base.State;
                return result;
            }
            [param: In]
            set {
                base.State = value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        new public TNotifyEvent get_OnChange() {
            TNotifyEvent result = base.get_OnChange();
            return result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        new public void set_OnChange(TNotifyEvent Value) {
            base.set_OnChange(Value);
        }
        /// <summary>
        /// Adding or removing a handler here edits the base class's own OnChange list, so handlers
        /// attached through a base-typed reference land in the same list.
        /// </summary>
        new public event TNotifyEvent OnChange {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnChange += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnChange -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        new public TActionEvent get_OnExecute() {
            TActionEvent result = base.get_OnExecute();
            return result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        new public void set_OnExecute(TActionEvent Value) {
            base.set_OnExecute(Value);
        }
        new public event TActionEvent OnExecute {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnExecute += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnExecute -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        new public TNotifyEvent get_OnStateChange() {
            TNotifyEvent result = base.get_OnStateChange();
            return result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        new public void set_OnStateChange(TNotifyEvent Value) {
            base.set_OnStateChange(Value);
        }
        new public event TNotifyEvent OnStateChange {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnStateChange += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnStateChange -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        new public TActionEvent get_OnUpdate() {
            TActionEvent result = base.get_OnUpdate();
            return result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        new public void set_OnUpdate(TActionEvent Value) {
            base.set_OnUpdate(Value);
        }
        new public event TActionEvent OnUpdate {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnUpdate += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnUpdate -= value;
            }
        }
        /// <summary>
        /// Runs Unit's class constructor before TActionList is first used, so whatever that unit
        /// sets up already exists when an action list is built.
        /// </summary>
        static TActionList() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TActionList(Component AOwner)
            : base(AOwner) {
        }
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaClass : TCustomActionList.ni {
            /// <summary>
            /// Stores TActionList's runtime type handle and the parent metaclass value, which
            /// together describe the type this metaclass creates.
            /// </summary>
            public MetaClass() {
                FInstanceTypeHandle = typeof(TActionList).TypeHandle;
                FClassParent = TCustomActionList.ni.aul;
            }
            static MetaClass() {
                // The single metaclass instance is kept in bgv before TActionList's class
                // constructor is forced to run.
                bgv = new TActionList.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TActionList).TypeHandle);
            }
            /// <summary>
            /// Builds a new TActionList owned by AOwner and returns it as object, so code that
            /// holds only the metaclass can still construct the type.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner) {
                object result = new TActionList(AOwner);
                return result;
            }
        }
    }
}
