// The class references (metaclasses) of the design-time base classes, under the names the
// DesignEditors unit calls them by (see DesignIntf/ClassReferences.cs).
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.DesignEditors
{
    public partial class TPropertyEditor
    {
        /// <summary>
        /// This is TPropertyEditor's class reference, derived from TBasePropertyEditor's reference
        /// bt, so every property-editor reference below can stand in wherever a bt is expected. The
        /// new modifier hides bt.Instance, so TPropertyEditor.MetaTPropertyEditor.Instance and
        /// TBasePropertyEditor.bt.Instance are two different objects.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class MetaTPropertyEditor : TBasePropertyEditor.bt
        {
            public static new MetaTPropertyEditor Instance = new MetaTPropertyEditor();
            public MetaTPropertyEditor()
            {
                FInstanceTypeHandle = typeof(TPropertyEditor).TypeHandle;
                // The base type has to be named here. A bare Instance would refer to this class's
                // own hiding field, which is still null while its initializer is running this very
                // constructor, and that would leave the parent link empty.
                FClassParent = TBasePropertyEditor.bt.Instance;
            }
            /// <summary>
            /// This virtual constructor overrides bt's method, which returns null. A caller holding
            /// any property-editor reference therefore gets an editor of the exact class that
            /// reference stands for, built from the designer and the count of selected properties.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TPropertyEditor(ADesigner, APropCount);
            }
        }
    }

    public partial class TOrdinalProperty
    {
        /// <summary>
        /// TOrdinalProperty's reference sits between MetaTPropertyEditor and the integer, char,
        /// enum and set editors, whose references derive from it and point FClassParent at its
        /// Instance. The parent chain therefore runs, for example, ci, then ClassRef, then
        /// MetaTPropertyEditor, then bt.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class ClassRef : TPropertyEditor.MetaTPropertyEditor
        {
            /// <summary>
            /// This declaration hides the inherited Instance with a field of its own, so the
            /// ordinal editors' references reach this object when they read
            /// TOrdinalProperty.ClassRef.Instance.
            /// </summary>
            public static new ClassRef Instance = new ClassRef();
            public ClassRef()
            {
                FInstanceTypeHandle = typeof(TOrdinalProperty).TypeHandle;
                FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TOrdinalProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TIntegerProperty
    {
        /// <summary>
        /// This reference keeps its singleton in zr, not in Instance. Because it declares no
        /// Instance of its own, TIntegerProperty.ci.Instance resolves to the inherited
        /// TOrdinalProperty.ClassRef.Instance and yields the ordinal reference, not this one.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class ci : TOrdinalProperty.ClassRef
        {
            public static ci zr = new ci();
            public ci()
            {
                FInstanceTypeHandle = typeof(TIntegerProperty).TypeHandle;
                FClassParent = TOrdinalProperty.ClassRef.Instance;
            }
            /// <summary>
            /// Example: a TPropertyEditor.MetaTPropertyEditor variable holding ci.zr, called with a
            /// designer and a count of 3, dispatches here and returns a TIntegerProperty rather
            /// than a TOrdinalProperty.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TIntegerProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TCharProperty
    {
        /// <summary>
        /// Same layout as ci: the singleton is kept in zv and the parent is the ordinal reference.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class cm : TOrdinalProperty.ClassRef
        {
            public static cm zv = new cm();
            public cm()
            {
                FInstanceTypeHandle = typeof(TCharProperty).TypeHandle;
                FClassParent = TOrdinalProperty.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TCharProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TEnumProperty
    {
        [CLSCompliant(false), ComVisible(false)]
        public new class cn : TOrdinalProperty.ClassRef
        {
            public static cn zw = new cn();
            public cn()
            {
                FInstanceTypeHandle = typeof(TEnumProperty).TypeHandle;
                FClassParent = TOrdinalProperty.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TEnumProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TFloatProperty
    {
        /// <summary>
        /// The float, string, class, method, variant, Int64 and date-time references derive
        /// straight from MetaTPropertyEditor and link to its Instance, skipping the ordinal level.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class co : TPropertyEditor.MetaTPropertyEditor
        {
            public static co zx = new co();
            public co()
            {
                FInstanceTypeHandle = typeof(TFloatProperty).TypeHandle;
                FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TFloatProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TStringProperty
    {
        /// <summary>
        /// The string reference's singleton zy is the parent that TComponentNameProperty's
        /// reference names explicitly.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class cp : TPropertyEditor.MetaTPropertyEditor
        {
            public static cp zy = new cp();
            public cp()
            {
                FInstanceTypeHandle = typeof(TStringProperty).TypeHandle;
                FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TStringProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TSetProperty
    {
        /// <summary>
        /// Set editors are parented to the ordinal reference as well, not directly to
        /// MetaTPropertyEditor.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class cq : TOrdinalProperty.ClassRef
        {
            public static cq zz = new cq();
            public cq()
            {
                FInstanceTypeHandle = typeof(TSetProperty).TypeHandle;
                FClassParent = TOrdinalProperty.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TSetProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TClassProperty
    {
        [CLSCompliant(false), ComVisible(false)]
        public new class ct : TPropertyEditor.MetaTPropertyEditor
        {
            /// <summary>
            /// The class editor's singleton is aac. As elsewhere in this file, the class declares
            /// no Instance, so ct.Instance would name MetaTPropertyEditor.Instance.
            /// </summary>
            public static ct aac = new ct();
            public ct()
            {
                FInstanceTypeHandle = typeof(TClassProperty).TypeHandle;
                FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TClassProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TMethodProperty
    {
        [CLSCompliant(false), ComVisible(false)]
        public new class db : TPropertyEditor.MetaTPropertyEditor
        {
            public static db aai = new db();
            public db()
            {
                FInstanceTypeHandle = typeof(TMethodProperty).TypeHandle;
                FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TMethodProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TVariantProperty
    {
        [CLSCompliant(false), ComVisible(false)]
        public new class dc : TPropertyEditor.MetaTPropertyEditor
        {
            public static dc aaj = new dc();
            public dc()
            {
                FInstanceTypeHandle = typeof(TVariantProperty).TypeHandle;
                FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TVariantProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TInterfaceProperty
    {
        /// <summary>
        /// The interface editor's reference derives from the component editor's reference, giving
        /// the chain de, TComponentProperty.ClassRef, MetaTPropertyEditor, bt. TComponentProperty's
        /// reference is declared further down, which does not matter, because its static Instance
        /// is initialized before that field is first read.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class de : TComponentProperty.ClassRef
        {
            public static de aal = new de();
            public de()
            {
                FInstanceTypeHandle = typeof(TInterfaceProperty).TypeHandle;
                FClassParent = TComponentProperty.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TInterfaceProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TComponentProperty
    {
        /// <summary>
        /// This class declares its own Instance with new, so TComponentProperty.ClassRef.Instance
        /// is this reference, and the interface editor's reference above relies on that.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class ClassRef : TPropertyEditor.MetaTPropertyEditor
        {
            public static new ClassRef Instance = new ClassRef();
            public ClassRef()
            {
                FInstanceTypeHandle = typeof(TComponentProperty).TypeHandle;
                FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TComponentProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TInt64Property
    {
        /// <summary>
        /// The Int64 editor gets its own reference rather than joining the ordinal chain, with
        /// MetaTPropertyEditor.Instance as its parent.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class dg : TPropertyEditor.MetaTPropertyEditor
        {
            public static dg aan = new dg();
            public dg()
            {
                FInstanceTypeHandle = typeof(TInt64Property).TypeHandle;
                FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TInt64Property(ADesigner, APropCount);
            }
        }
    }

    public partial class TComponentEditor
    {
        /// <summary>
        /// Component editors form a separate chain rooted at TBaseComponentEditor's reference bu.
        /// Their virtual constructor takes the component and the designer instead of a property
        /// count.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class ClassRef : TBaseComponentEditor.bu
        {
            public static new ClassRef Instance = new ClassRef();
            public ClassRef()
            {
                FInstanceTypeHandle = typeof(TComponentEditor).TypeHandle;
                FClassParent = TBaseComponentEditor.bu.Instance;
            }
            public override object __n44d8890f883820620ec58307(Component AComponent, IDesigner ADesigner)
            {
                return new TComponentEditor(AComponent, ADesigner);
            }
        }
    }

    public partial class TDefaultEditor
    {
        /// <summary>
        /// TDefaultEditor's reference extends the component editor's reference, so its parent is
        /// TComponentEditor.ClassRef.Instance and it overrides the same two-argument constructor.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class MetaTDefaultEditor : TComponentEditor.ClassRef
        {
            public static new MetaTDefaultEditor Instance = new MetaTDefaultEditor();
            public MetaTDefaultEditor()
            {
                FInstanceTypeHandle = typeof(TDefaultEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307(Component AComponent, IDesigner ADesigner)
            {
                return new TDefaultEditor(AComponent, ADesigner);
            }
        }
    }

    public partial class TSelectionEditor
    {
        /// <summary>
        /// Selection editors form a third chain, rooted at bv, whose editors are built from the
        /// designer alone.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class ClassRef : TBaseSelectionEditor.bv
        {
            public static new ClassRef Instance = new ClassRef();
            public ClassRef()
            {
                FInstanceTypeHandle = typeof(TSelectionEditor).TypeHandle;
                FClassParent = TBaseSelectionEditor.bv.Instance;
            }
            /// <summary>
            /// bv's version builds the base TBaseSelectionEditor, so which class comes back depends
            /// only on the reference the caller holds.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner)
            {
                return new TSelectionEditor(ADesigner);
            }
        }
    }

    public partial class TCustomModule
    {
        /// <summary>
        /// Custom-module references form a fourth chain, rooted at bw; their virtual constructor
        /// takes the root component first and the designer second.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class ClassRef : TBaseCustomModule.bw
        {
            public static new ClassRef Instance = new ClassRef();
            public ClassRef()
            {
                FInstanceTypeHandle = typeof(TCustomModule).TypeHandle;
                FClassParent = TBaseCustomModule.bw.Instance;
            }
            public override object __n44d8890f883820620ec58307(Component ARoot, [In] IDesigner Designer)
            {
                return new TCustomModule(ARoot, Designer);
            }
        }
    }

    public partial class TComponentNameProperty
    {
        /// <summary>
        /// The component-name editor's reference extends the string editor's reference, so calling
        /// the string reference's virtual constructor through a dl yields a TComponentNameProperty.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class dl : TStringProperty.cp
        {
            public static dl aas = new dl();
            public dl()
            {
                FInstanceTypeHandle = typeof(TComponentNameProperty).TypeHandle;
                // The parent is named by field because cp has no Instance of its own: cp.Instance
                // would resolve to MetaTPropertyEditor.Instance and skip the string level.
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TComponentNameProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TDateTimeProperty
    {
        [CLSCompliant(false), ComVisible(false)]
        public new class dp : TPropertyEditor.MetaTPropertyEditor
        {
            public static dp aav = new dp();
            public dp()
            {
                FInstanceTypeHandle = typeof(TDateTimeProperty).TypeHandle;
                FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TDateTimeProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TEditActionSelectionEditor
    {
        /// <summary>
        /// This reference derives from the selection editor's reference. Its parent is
        /// TSelectionEditor.ClassRef.Instance, which that class declares with new, so this links
        /// one level up rather than straight to bv.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class dt : TSelectionEditor.ClassRef
        {
            public static dt aaz = new dt();
            public dt()
            {
                FInstanceTypeHandle = typeof(TEditActionSelectionEditor).TypeHandle;
                FClassParent = TSelectionEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner)
            {
                return new TEditActionSelectionEditor(ADesigner);
            }
        }
    }

    public partial class TDateProperty
    {
        /// <summary>The date editor's class reference, as 087's standard page registers it.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class MetaTDateProperty : TPropertyEditor.MetaTPropertyEditor
        {
            /// <summary>
            /// Instance here is the date reference's own singleton and hides
            /// MetaTPropertyEditor.Instance, which is why the constructor below reaches the parent
            /// through the qualified name.
            /// </summary>
            public static MetaTDateProperty Instance = new MetaTDateProperty();
            public MetaTDateProperty()
            {
                FInstanceTypeHandle = typeof(TDateProperty).TypeHandle;
                FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TDateProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TTimeProperty
    {
        /// <summary>The time editor's class reference, as 087's standard page registers it.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class MetaTTimeProperty : TPropertyEditor.MetaTPropertyEditor
        {
            /// <summary>
            /// Same layout as the date reference: it keeps its own Instance and has
            /// MetaTPropertyEditor.Instance as its parent.
            /// </summary>
            public static MetaTTimeProperty Instance = new MetaTTimeProperty();
            public MetaTTimeProperty()
            {
                FInstanceTypeHandle = typeof(TTimeProperty).TypeHandle;
                FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TTimeProperty(ADesigner, APropCount);
            }
        }
    }
}
