// The VclFormContainer unit's members under the names its callers read them by, and what no file
// of the unit declares: the container form's parts, the host wrapper's free-notification
// component TComponentNexus, and the class references of the unit's custom modules.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.VclFormContainer
{
    public partial class TFormContainerForm
    {
        /// <summary>The designed form or control the container holds (Control).</summary>
        internal TControl wj { get { return FControl; } set { FControl = value; } }
        /// <summary>The parent of the designed components (Container).</summary>
        internal TWinControl wk { get { return FContainer; } set { FContainer = value; } }
        /// <summary>The root component being designed, the one a selection is compared with.</summary>
        internal Component wl { get { return FComponent; } set { FComponent = value; } }
        /// <summary>The sizer around the designed control (Sizer).</summary>
        internal TControlSizer a { get { return FSizer; } }
    }

    internal partial class TFormHostWrapper
    {
        /// <summary>Tells the wrapper when the container form is freed elsewhere.</summary>
        internal TComponentNexus ws;
    }

    /// <summary>
    /// A component that only watches others: each one it is told of (FreeNotification) that is
    /// freed is handed to OnComponentDestroyed.
    /// </summary>
    internal class TComponentNexus : Component
    {
        internal TComponentDestroyedEvent FOnComponentDestroyed;

        public TComponentNexus(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        public void set_OnComponentDestroyed(TComponentDestroyedEvent Value)
        {
            FOnComponentDestroyed = Value;
        }

        public void Notification(Component AComponent, TOperation Operation)
        {
            if (Operation == TOperation.opRemove && FOnComponentDestroyed != null)
                FOnComponentDestroyed(this, AComponent);
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
    }

    public partial class TCustomFormCustomModule
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ie : TCustomModule.ClassRef
        {
            public static ie afl = new ie();
            public ie() { FInstanceTypeHandle = typeof(TCustomFormCustomModule).TypeHandle; FClassParent = TCustomModule.ClassRef.Instance; }
            public override object __n44d8890f883820620ec58307(Component ARoot, [In] IDesigner Designer) { return new TCustomFormCustomModule(ARoot, Designer); }
        }
    }

    public partial class TDataModuleCustomModule
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ii : TCustomModule.ClassRef
        {
            public static ii afo = new ii();
            public ii() { FInstanceTypeHandle = typeof(TDataModuleCustomModule).TypeHandle; FClassParent = TCustomModule.ClassRef.Instance; }
            public override object __n44d8890f883820620ec58307(Component ARoot, [In] IDesigner Designer) { return new TDataModuleCustomModule(ARoot, Designer); }
        }
    }

    public partial class TWinControlCustomModule
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ik : TCustomModule.ClassRef
        {
            public static ik afq = new ik();
            public ik() { FInstanceTypeHandle = typeof(TWinControlCustomModule).TypeHandle; FClassParent = TCustomModule.ClassRef.Instance; }
            public override object __n44d8890f883820620ec58307(Component ARoot, [In] IDesigner Designer) { return new TWinControlCustomModule(ARoot, Designer); }
        }
    }

    public partial class TFrameModule
    {
        [CLSCompliant(false), ComVisible(false)]
        public class il : TCustomModule.ClassRef
        {
            public static il afr = new il();
            public il() { FInstanceTypeHandle = typeof(TFrameModule).TypeHandle; FClassParent = TCustomModule.ClassRef.Instance; }
            public override object __n44d8890f883820620ec58307(Component ARoot, [In] IDesigner Designer) { return new TFrameModule(ARoot, Designer); }
        }
    }
}
