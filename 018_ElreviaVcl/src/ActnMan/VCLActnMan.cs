/*
 * Declares one class-reference class for each of seven action-manager types. Each reference stores
 * the handle of the type it describes. All except the style reference point FClassParent at their
 * base class's reference singleton, so the links follow inheritance: TActionManager to
 * TCustomActionManager to TCustomActionList, and TActionBarItem to TActionClient to
 * TCollectionItem. Each static constructor creates its singleton first and then forces the
 * described type's own static constructor to run. The factory overrides build instances either
 * from an owner component or, for collection items, from the owning collection.
 */
namespace Elrevia.Vcl.ActnMan
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Registry;
    using Elrevia.Vcl.StdActns;
    using Elrevia.Vcl.ToolWin;
    using Elrevia.Vcl.Windows;

    /// <summary>
    /// Represents the Elrevia.Vcl.ActnMan.TCustomActionBar class.
    /// </summary>
    public partial class TCustomActionBar : Elrevia.Vcl.ToolWin.TToolWindow
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ak : Elrevia.Vcl.ToolWin.TToolWindow.ToolWindow
        {

            /// <summary>
            /// Parent is TToolWindow's reference, matching TCustomActionBar's base class, so
            /// walking FClassParent moves up one level of inheritance per step.
            /// </summary>
            public ak()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ActnMan.TCustomActionBar).TypeHandle;
                this.FClassParent = Elrevia.Vcl.ToolWin.TToolWindow.ToolWindow.FInstance;
            }

            static ak()
            {
                // jx is assigned before the type's static constructor runs. TCustomActionDockBar's
                // reference reads it as its parent, and that read runs this constructor if it has
                // not run yet.
                Elrevia.Vcl.ActnMan.TCustomActionBar.ak.jx = new Elrevia.Vcl.ActnMan.TCustomActionBar.ak();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.TCustomActionBar).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // The owner is passed straight to the TCustomActionBar constructor; this method
                // does no other setup.
                return new TCustomActionBar(AOwner);
            }
        }
    }

    /// <summary>
    /// Represents the Elrevia.Vcl.ActnMan.TActionClient class.
    /// </summary>
    public partial class TActionClient : Elrevia.Vcl.Classes.TCollectionItem
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class al : Elrevia.Vcl.Classes.TCollectionItem.MetaTCollectionItem
        {

            /// <summary>
            /// Collection-item reference for TActionClient. Its parent is the shared
            /// MetaTCollectionItem instance, not a per-type field declared in this file.
            /// </summary>
            public al()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ActnMan.TActionClient).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Classes.TCollectionItem.MetaTCollectionItem.Instance;
            }

            static al()
            {
                // This jy is the value that TActionBarItem's reference aq later stores as its
                // parent.
                Elrevia.Vcl.ActnMan.TActionClient.al.jy = new Elrevia.Vcl.ActnMan.TActionClient.al();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.TActionClient).TypeHandle);
            }

            /// <summary>
            /// Collection items are built from their owning collection rather than from an owner
            /// component, so this override takes a TCollection.
            /// </summary>
            public override object __Create(Elrevia.Vcl.Classes.TCollection Collection)
            {
                return new TActionClient(Collection);
            }
        }
    }

    /// <summary>
    /// Represents the Elrevia.Vcl.ActnMan.TCustomActionManager class.
    /// </summary>
    public partial class TCustomActionManager : Elrevia.Vcl.ActnList.TCustomActionList
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ao : Elrevia.Vcl.ActnList.TCustomActionList.ni
        {

            public ao()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ActnMan.TCustomActionManager).TypeHandle;
                // Parent is TCustomActionList's reference aul, the base class of
                // TCustomActionManager.
                this.FClassParent = Elrevia.Vcl.ActnList.TCustomActionList.ni.aul;
            }

            static ao()
            {
                // kb is read by TActionManager's reference ar as its parent, so it must be set
                // before that constructor runs.
                Elrevia.Vcl.ActnMan.TCustomActionManager.ao.kb = new Elrevia.Vcl.ActnMan.TCustomActionManager.ao();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.TCustomActionManager).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TCustomActionManager(AOwner);
            }
        }
    }

    /// <summary>
    /// Represents the Elrevia.Vcl.ActnMan.TActionBarItem class.
    /// </summary>
    public partial class TActionBarItem : Elrevia.Vcl.ActnMan.TActionClient
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class aq : Elrevia.Vcl.ActnMan.TActionClient.al
        {

            public aq()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ActnMan.TActionBarItem).TypeHandle;
                // Chains to TActionClient's reference, so TActionBarItem sits one level below
                // TActionClient in the reference hierarchy.
                this.FClassParent = Elrevia.Vcl.ActnMan.TActionClient.al.jy;
            }

            static aq()
            {
                Elrevia.Vcl.ActnMan.TActionBarItem.aq.kd = new Elrevia.Vcl.ActnMan.TActionBarItem.aq();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.TActionBarItem).TypeHandle);
            }

            public override object __Create(Elrevia.Vcl.Classes.TCollection Collection)
            {
                // Inherits the collection-based construction from al and only changes the concrete
                // type that is created.
                return new TActionBarItem(Collection);
            }
        }
    }

    /// <summary>
    /// Represents the Elrevia.Vcl.ActnMan.TActionManager class.
    /// </summary>
    public partial class TActionManager : Elrevia.Vcl.ActnMan.TCustomActionManager
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ar : Elrevia.Vcl.ActnMan.TCustomActionManager.ao
        {

            public ar()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ActnMan.TActionManager).TypeHandle;
                // Reading kb runs TCustomActionManager.ao's static constructor first if needed, so
                // the parent link points at that singleton.
                this.FClassParent = Elrevia.Vcl.ActnMan.TCustomActionManager.ao.kb;
            }

            static ar()
            {
                Elrevia.Vcl.ActnMan.TActionManager.ar.ke = new Elrevia.Vcl.ActnMan.TActionManager.ar();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.TActionManager).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TActionManager(AOwner);
            }
        }
    }

    /// <summary>
    /// Represents the Elrevia.Vcl.ActnMan.TActionListItem class.
    /// </summary>
    public partial class TActionListItem : Elrevia.Vcl.Classes.TCollectionItem
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class au : Elrevia.Vcl.Classes.TCollectionItem.MetaTCollectionItem
        {

            /// <summary>
            /// Follows the same pattern as TActionClient's reference: the parent is the shared
            /// collection-item metaclass, and creation goes through __Create with the owning
            /// collection.
            /// </summary>
            public au()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ActnMan.TActionListItem).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Classes.TCollectionItem.MetaTCollectionItem.Instance;
            }

            static au()
            {
                Elrevia.Vcl.ActnMan.TActionListItem.au.kg = new Elrevia.Vcl.ActnMan.TActionListItem.au();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.TActionListItem).TypeHandle);
            }

            public override object __Create(Elrevia.Vcl.Classes.TCollection Collection)
            {
                return new TActionListItem(Collection);
            }
        }
    }

    /// <summary>
    /// Represents the Elrevia.Vcl.ActnMan.TActionBarStyle class.
    /// </summary>
    public abstract partial class TActionBarStyle
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class av : Elrevia.Delphi.ClassReference
        {

            /// <summary>
            /// Sets only the instance type handle. Unlike every other reference in this file, it
            /// assigns no FClassParent.
            /// </summary>
            public av()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ActnMan.TActionBarStyle).TypeHandle;
            }

            static av()
            {
                // kh is stored before TActionBarStyle's static constructor is forced to run.
                Elrevia.Vcl.ActnMan.TActionBarStyle.av.kh = new Elrevia.Vcl.ActnMan.TActionBarStyle.av();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.TActionBarStyle).TypeHandle);
            }

            /// <summary>
            /// Takes no owner or collection; construction is left entirely to the type itself. The
            /// style class is abstract, so the instance is of the class this reference names.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                // Activator.CreateInstance needs a public parameterless constructor on the type
                // named by FInstanceTypeHandle and throws if there is none.
                return System.Activator.CreateInstance(System.Type.GetTypeFromHandle(this.FInstanceTypeHandle));
            }
        }
    }
}
