/*
 * Sets up one class-reference singleton for each type of the ActnMan unit. Each is a nested class
 * whose static constructor builds the single instance, stores it in a static field and then forces
 * the outer type's static constructor. Each instance constructor records the outer type's handle
 * and, except in ag, points FClassParent at the entry for the outer type's base class. The entries
 * therefore form a chain that follows the inheritance tree, for example ad to aa to
 * TCustomActionList's entry. The __n44d8890f883820620ec58307 methods act as factories: from an
 * owner, a collection, a client or nothing, they construct the outer type and return it as object.
 */
namespace Elrevia.Vcl {
    using System.Runtime.InteropServices;
    
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TCustomActionBar : TToolWindow {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class u : TToolWindow.__n70d31665fb210b6bad352d65 {
            
            /// <summary>
            /// fb is assigned before RunClassConstructor, so the singleton already exists when
            /// TCustomActionBar's static constructor runs.
            /// </summary>
            static u() {
                fb = new TCustomActionBar.u();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomActionBar).TypeHandle);
            }
            
            public u() {
                FInstanceTypeHandle = typeof(TCustomActionBar).TypeHandle;
                // Reading this static member may first run TToolWindow's entry type's static
                // constructor, so the parent entry is in place before u links to it.
                FClassParent = TToolWindow.__n70d31665fb210b6bad352d65.Instance;
            }
            
            /// <summary>
            /// A call through the base virtual slot picks the type: on fb it yields a
            /// TCustomActionBar owned by AOwner, while the same call on TCustomActionDockBar.t.fa
            /// yields a TCustomActionDockBar.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = new TCustomActionBar(AOwner);
                return Result;
            }
        }
    }
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TCustomActionControl : TGraphicControl {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class ah : TGraphicControl.__n1c5ec5da141d933a6ea26611 {
            
            static ah() {
                // fm is set first, then TCustomActionControl's static constructor is forced, in
                // the same order the other entries use.
                fm = new TCustomActionControl.ah();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomActionControl).TypeHandle);
            }
            
            public ah() {
                FInstanceTypeHandle = typeof(TCustomActionControl).TypeHandle;
                // The parent is the TGraphicControl entry, which matches TCustomActionControl's
                // base class.
                FClassParent = TGraphicControl.__n1c5ec5da141d933a6ea26611.Instance;
            }
            
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = new TCustomActionControl(AOwner);
                return Result;
            }
        }
    }
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TCustomActionManager : TCustomActionList {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class aa : TCustomActionList.__nf11e8601238c5c66102e5d74 {
            
            static aa() {
                // ff is the entry that ad later reads as its parent, so it must be built before
                // any TActionManager entry links to it.
                ff = new TCustomActionManager.aa();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomActionManager).TypeHandle);
            }
            
            public aa() {
                FInstanceTypeHandle = typeof(TCustomActionManager).TypeHandle;
                FClassParent = TCustomActionList.__nf11e8601238c5c66102e5d74.Instance;
            }
            
            /// <summary>
            /// Builds a TCustomActionManager from the owner; ad overrides this method to build the
            /// derived manager instead.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = new TCustomActionManager(AOwner);
                return Result;
            }
        }
    }
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionBarItem : TActionClient {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class ac : TActionClient.v {
            
            static ac() {
                fh = new TActionBarItem.ac();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionBarItem).TypeHandle);
            }
            
            public ac() {
                FInstanceTypeHandle = typeof(TActionBarItem).TypeHandle;
                // TActionBarItem.ac and TActionClientItem.ai both take TActionClient.v.fc as their
                // parent, so the two item types share one parent entry.
                FClassParent = TActionClient.v.fc;
            }
            
            /// <summary>
            /// This is a collection-item factory: it takes the owning TCollection instead of a
            /// Component owner and passes it to TActionBarItem's constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TCollection Collection) {
                object Result = new TActionBarItem(Collection);
                return Result;
            }
        }
    }
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public abstract partial class TActionBarStyle {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class ag : Elrevia.Delphi.ClassReference {
            
            static ag() {
                fl = new TActionBarStyle.ag();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionBarStyle).TypeHandle);
            }
            
            public ag() {
                // Only the type handle is set here; unlike the other entries in this file, no
                // FClassParent is assigned.
                FInstanceTypeHandle = typeof(TActionBarStyle).TypeHandle;
            }
            
            /// <summary>
            /// Declared virtual, not override, and takes no arguments; Activator.CreateInstance is
            /// called with nonPublic set to true, so a non-public parameterless constructor of
            /// TActionBarStyle may be chosen.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307() {
                object Result = System.Activator.CreateInstance(typeof(TActionBarStyle), true);
                return Result;
            }
        }
    }
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionClientItem : TActionClient {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class ai : TActionClient.v {
            
            static ai() {
                fn = new TActionClientItem.ai();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionClientItem).TypeHandle);
            }
            
            public ai() {
                FInstanceTypeHandle = typeof(TActionClientItem).TypeHandle;
                FClassParent = TActionClient.v.fc;
            }
            
            public override object __n44d8890f883820620ec58307(TCollection Collection) {
                // Passes the owning collection straight to TActionClientItem's constructor and
                // returns the new item as object.
                object Result = new TActionClientItem(Collection);
                return Result;
            }
        }
    }
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionClientLink : TActionLink {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class aj : TActionLink.__n7cbce80409862501e2743d12 {
            
            static aj() {
                fo = new TActionClientLink.aj();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionClientLink).TypeHandle);
            }
            
            public aj() {
                FInstanceTypeHandle = typeof(TActionClientLink).TypeHandle;
                // The parent is the TActionLink entry, which matches TActionClientLink's base
                // class.
                FClassParent = TActionLink.__n7cbce80409862501e2743d12.Instance;
            }
            
            /// <summary>
            /// This is the link factory: AClient is typed object and is handed unchanged to
            /// TActionClientLink's constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(object AClient) {
                object Result = new TActionClientLink(AClient);
                return Result;
            }
        }
    }
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionListItem : TCollectionItem {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class af : TCollectionItem.MetaTCollectionItem {
            
            static af() {
                fk = new TActionListItem.af();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionListItem).TypeHandle);
            }
            
            public af() {
                FInstanceTypeHandle = typeof(TActionListItem).TypeHandle;
                // The parent is the TCollectionItem entry, because TActionListItem derives
                // directly from TCollectionItem rather than from TActionClient.
                FClassParent = TCollectionItem.MetaTCollectionItem.Instance;
            }
            
            /// <summary>
            /// Builds a TActionListItem inside the given collection.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TCollection Collection) {
                object Result = new TActionListItem(Collection);
                return Result;
            }
        }
    }
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TActionManager : TCustomActionManager {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class ad : TCustomActionManager.aa {
            
            static ad() {
                fi = new TActionManager.ad();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionManager).TypeHandle);
            }
            
            public ad() {
                FInstanceTypeHandle = typeof(TActionManager).TypeHandle;
                // ad derives from aa and overrides the same factory, so a caller holding ff or fi
                // as an aa reference gets a TCustomActionManager or a TActionManager respectively.
                FClassParent = TCustomActionManager.aa.ff;
            }
            
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = new TActionManager(AOwner);
                return Result;
            }
        }
    }
}
