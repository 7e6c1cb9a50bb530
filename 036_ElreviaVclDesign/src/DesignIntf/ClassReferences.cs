// The class references (metaclasses) of the design-time base classes, under the names the
// DesignIntf and DesignEditors units and the design packages call them by. The file that held them
// in another version (Interop/Elrevia.Studio.Vcl.Design.cs, nested "ClassType") stays out; see README.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.DesignIntf
{
    public partial class TBasePropertyEditor
    {
        /// <summary>
        /// Root of the property-editor reference chain. The constructor records only
        /// TBasePropertyEditor's type handle and sets no parent, and the virtual constructor
        /// returns null, so only a descendant reference such as TPropertyEditor.MetaTPropertyEditor
        /// produces an editor.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class bt : ClassReference
        {
            /// <summary>
            /// TPropertyEditor's reference reads this field through the qualified name to fill its
            /// parent link, and the static initializer ensures it is non-null by then.
            /// </summary>
            public static bt Instance = new bt();
            public bt()
            {
                FInstanceTypeHandle = typeof(TBasePropertyEditor).TypeHandle;
            }
            public virtual object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return null;
            }
        }
    }

    public partial class TBaseComponentEditor
    {
        /// <summary>
        /// Unlike bt, the component, selection and custom-module roots build their own base class,
        /// so calling a root reference directly still yields an object.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class bu : ClassReference
        {
            public static bu Instance = new bu();
            public bu()
            {
                FInstanceTypeHandle = typeof(TBaseComponentEditor).TypeHandle;
            }
            /// <summary>
            /// The argument order is component then designer, and every override in the
            /// component-editor chain keeps that order.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(Component AComponent, IDesigner ADesigner)
            {
                return new TBaseComponentEditor(AComponent, ADesigner);
            }
        }
    }

    public partial class TBaseSelectionEditor
    {
        [CLSCompliant(false), ComVisible(false)]
        public class bv : ClassReference
        {
            public static bv Instance = new bv();
            public bv()
            {
                FInstanceTypeHandle = typeof(TBaseSelectionEditor).TypeHandle;
            }
            public virtual object __n44d8890f883820620ec58307([In] IDesigner ADesigner)
            {
                return new TBaseSelectionEditor(ADesigner);
            }
        }
    }

    public partial class TBaseCustomModule
    {
        [CLSCompliant(false), ComVisible(false)]
        public class bw : ClassReference
        {
            public static bw Instance = new bw();
            public bw()
            {
                FInstanceTypeHandle = typeof(TBaseCustomModule).TypeHandle;
            }
            /// <summary>
            /// The root component comes first and the designer second, the same pair that
            /// TCustomModule's override passes on.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(Component ARoot, [In] IDesigner Designer)
            {
                return new TBaseCustomModule(ARoot, Designer);
            }
        }
    }

    public partial class TDesignerSelections
    {
        /// <summary>
        /// The selections, design-object and class-wrapper classes each keep a singleton Meta
        /// reference. Each constructor records one type handle, and each factory passes its
        /// argument straight to the class's constructor; the factory for TDesignerSelections takes
        /// no argument.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class Meta : ClassReference
        {
            public static Meta Instance = new Meta();
            public Meta()
            {
                FInstanceTypeHandle = typeof(TDesignerSelections).TypeHandle;
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TDesignerSelections();
            }
        }
    }

    internal partial class TDesignObject
    {
        [CLSCompliant(false), ComVisible(false)]
        public class Meta : ClassReference
        {
            public static Meta Instance = new Meta();
            public Meta()
            {
                FInstanceTypeHandle = typeof(TDesignObject).TypeHandle;
            }
            public virtual object __n44d8890f883820620ec58307(MarshalByRefObject APersistent)
            {
                return new TDesignObject(APersistent);
            }
        }
    }

    internal partial class TClassWrapper
    {
        [CLSCompliant(false), ComVisible(false)]
        public class Meta : ClassReference
        {
            public static Meta Instance = new Meta();
            public Meta()
            {
                FInstanceTypeHandle = typeof(TClassWrapper).TypeHandle;
            }
            public virtual object __n44d8890f883820620ec58307(ClassReference AClass)
            {
                return new TClassWrapper(AClass);
            }
        }
    }

    public partial class TDragTarget
    {
        [CLSCompliant(false), ComVisible(false)]
        public class cc : ClassReference
        {
            public static cc Instance = new cc();
            public cc()
            {
                FInstanceTypeHandle = typeof(TDragTarget).TypeHandle;
            }
            /// <summary>The target's virtual constructor; TDragTarget is abstract, so only a descendant's class makes one.</summary>
            public virtual object __n44d8890f883820620ec58307(IDesigner ADesigner) => null;
        }
    }

    public partial class TEventInfo
    {
        /// <summary>
        /// The event-info reference's factory takes a reflection MemberInfo and builds a TEventInfo
        /// from it.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class bs : ClassReference
        {
            public static bs Instance = new bs();
            public bs()
            {
                FInstanceTypeHandle = typeof(TEventInfo).TypeHandle;
            }
            public virtual object __n44d8890f883820620ec58307(System.Reflection.MemberInfo APropInfo)
            {
                return new TEventInfo(APropInfo);
            }
        }
    }
}
