// The class references of this unit's editors, under the names its registration
// (DbxCtrlsReg.Unit.Register) takes (no file held them).
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.DbxCtrlsReg
{
    partial class TSQLMonitorFileNameProperty
    {
        /// <summary>
        /// Class reference for TSQLMonitorFileNameProperty: one object that names the editor type,
        /// links to a parent reference and builds editors on request. The new modifier hides any
        /// inherited nested member also called r, and the two attributes keep this type out of CLS
        /// checks and COM exposure.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class r : TStringProperty.cp
        {
            /// <summary>
            /// Shared instance created by the static initializer when r is first used; because the
            /// constructor reads TStringProperty.cp.zy, that type is initialized before bf is
            /// assigned.
            /// </summary>
            public static r bf = new r();
            public r()
            {
                // Must name the same class the factory below constructs, so the recorded type and
                // the built object agree.
                FInstanceTypeHandle = typeof(TSQLMonitorFileNameProperty).TypeHandle;
                // Parent link taken from TStringProperty.cp.zy; keep it in step with the outer
                // class's base class if that changes.
                FClassParent = TStringProperty.cp.zy;
            }
            /// <summary>
            /// Passes the designer and property count unchanged to the editor's constructor and
            /// returns a new instance as object on every call, so callers must cast it; [In] only
            /// affects marshaling.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TSQLMonitorFileNameProperty(ADesigner, APropCount);
            }
        }
    }

    partial class TSQLDriversProperty
    {
        /// <summary>
        /// Same shape as r, for TSQLDriversProperty: singleton bb, parent TStringProperty.cp.zy,
        /// and a factory taking the designer and property count.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class n : TStringProperty.cp
        {
            public static n bb = new n();
            public n()
            {
                FInstanceTypeHandle = typeof(TSQLDriversProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                // A new TSQLDriversProperty per call; nothing is cached between calls.
                return new TSQLDriversProperty(ADesigner, APropCount);
            }
        }
    }

    partial class TSQLConnectionsProperty
    {
        /// <summary>
        /// Reference for TSQLConnectionsProperty, held in bc and parented on TStringProperty.cp.zy
        /// like the other string-based references.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class o : TStringProperty.cp
        {
            public static o bc = new o();
            public o()
            {
                FInstanceTypeHandle = typeof(TSQLConnectionsProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TSQLConnectionsProperty(ADesigner, APropCount);
            }
        }
    }

    partial class TQueryParamsProperty
    {
        /// <summary>
        /// Unlike the string-based references here, this one derives from ColnEdit's
        /// TCollectionProperty.x and takes its parent from TCollectionProperty.x.fe; its base type
        /// and parent link must be changed together.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class ab : Elrevia.Vcl.Design.ColnEdit.TCollectionProperty.x
        {
            public static ab bp = new ab();
            public ab()
            {
                FInstanceTypeHandle = typeof(TQueryParamsProperty).TypeHandle;
                FClassParent = Elrevia.Vcl.Design.ColnEdit.TCollectionProperty.x.fe;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                // The factory signature matches the string-based references; only the built type
                // differs.
                return new TQueryParamsProperty(ADesigner, APropCount);
            }
        }
    }

    partial class TSQLEditProperty
    {
        /// <summary>
        /// Reference for TSQLEditProperty in ax; the type's static initializer runs j's constructor
        /// once, linking it to TStringProperty.cp.zy.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class j : TStringProperty.cp
        {
            public static j ax = new j();
            public j()
            {
                FInstanceTypeHandle = typeof(TSQLEditProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TSQLEditProperty(ADesigner, APropCount);
            }
        }
    }

    partial class TSQLTableNameProperty
    {
        /// <summary>
        /// Reference for TSQLTableNameProperty, held in ay.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class k : TStringProperty.cp
        {
            public static k ay = new k();
            public k()
            {
                FInstanceTypeHandle = typeof(TSQLTableNameProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                // Returns a fresh TSQLTableNameProperty for each designer and property count
                // passed in.
                return new TSQLTableNameProperty(ADesigner, APropCount);
            }
        }
    }

    partial class TSQLStoredProcNameProperty
    {
        /// <summary>
        /// Reference for TSQLStoredProcNameProperty in bd, with the same parent and factory
        /// signature as r.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class p : TStringProperty.cp
        {
            public static p bd = new p();
            public p()
            {
                FInstanceTypeHandle = typeof(TSQLStoredProcNameProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TSQLStoredProcNameProperty(ADesigner, APropCount);
            }
        }
    }

    partial class TSQLPackageNameProperty
    {
        /// <summary>
        /// Reference for TSQLPackageNameProperty in be; the handle set in the constructor and the
        /// type built by the factory are both TSQLPackageNameProperty.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class q : TStringProperty.cp
        {
            public static q be = new q();
            public q()
            {
                FInstanceTypeHandle = typeof(TSQLPackageNameProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TSQLPackageNameProperty(ADesigner, APropCount);
            }
        }
    }

    partial class TSQLSortFieldsNameProperty
    {
        /// <summary>
        /// Reference for TSQLSortFieldsNameProperty, held in bg.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class s : TStringProperty.cp
        {
            public static s bg = new s();
            public s()
            {
                FInstanceTypeHandle = typeof(TSQLSortFieldsNameProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TSQLSortFieldsNameProperty(ADesigner, APropCount);
            }
        }
    }

    partial class TSQLIndexNameProperty
    {
        /// <summary>
        /// Reference for TSQLIndexNameProperty in az, parented on TStringProperty.cp.zy.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class l : TStringProperty.cp
        {
            public static l az = new l();
            public l()
            {
                FInstanceTypeHandle = typeof(TSQLIndexNameProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TSQLIndexNameProperty(ADesigner, APropCount);
            }
        }
    }

    partial class TIdxColNamesProperty
    {
        /// <summary>
        /// Reference for TIdxColNamesProperty, held in ba.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class m : TStringProperty.cp
        {
            public static m ba = new m();
            public m()
            {
                FInstanceTypeHandle = typeof(TIdxColNamesProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TIdxColNamesProperty(ADesigner, APropCount);
            }
        }
    }

    partial class TSQLTableFieldLinkProperty
    {
        /// <summary>
        /// Reference for TSQLTableFieldLinkProperty in bm, the last of the string-based property
        /// references.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class y : TStringProperty.cp
        {
            public static y bm = new y();
            public y()
            {
                FInstanceTypeHandle = typeof(TSQLTableFieldLinkProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TSQLTableFieldLinkProperty(ADesigner, APropCount);
            }
        }
    }

    partial class TSQLConnectionEditor
    {
        /// <summary>
        /// Component editor references derive from TComponentEditor.ClassRef and take their parent
        /// from its Instance field; this one, held in bi, builds TSQLConnectionEditor.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class u : TComponentEditor.ClassRef
        {
            public static u bi = new u();
            public u()
            {
                FInstanceTypeHandle = typeof(TSQLConnectionEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            /// <summary>
            /// Component editor factories take the component being edited and the designer, in that
            /// order, unlike the designer-and-count property factories.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AComponent, IDesigner ADesigner)
            {
                return new TSQLConnectionEditor(AComponent, ADesigner);
            }
        }
    }

    partial class TSqlDataSetEditor
    {
        /// <summary>
        /// Reference for TSqlDataSetEditor in bj, with the same shape as u.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class v : TComponentEditor.ClassRef
        {
            public static v bj = new v();
            public v()
            {
                FInstanceTypeHandle = typeof(TSqlDataSetEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307(Component AComponent, IDesigner ADesigner)
            {
                return new TSqlDataSetEditor(AComponent, ADesigner);
            }
        }
    }

    partial class TSqlStoredProcEditor
    {
        /// <summary>
        /// Reference for TSqlStoredProcEditor, held in bk.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class w : TComponentEditor.ClassRef
        {
            public static w bk = new w();
            public w()
            {
                FInstanceTypeHandle = typeof(TSqlStoredProcEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307(Component AComponent, IDesigner ADesigner)
            {
                return new TSqlStoredProcEditor(AComponent, ADesigner);
            }
        }
    }

    partial class TSqlQueryEditor
    {
        /// <summary>
        /// Reference for TSqlQueryEditor, held in bl.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class x : TComponentEditor.ClassRef
        {
            public static x bl = new x();
            public x()
            {
                FInstanceTypeHandle = typeof(TSqlQueryEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            /// <summary>
            /// Each call wraps the given component and designer in a new TSqlQueryEditor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AComponent, IDesigner ADesigner)
            {
                return new TSqlQueryEditor(AComponent, ADesigner);
            }
        }
    }

    partial class TCustomSQLDataSetSelectionEditor
    {
        /// <summary>
        /// Selection editor references derive from TSelectionEditor.ClassRef with parent
        /// TSelectionEditor.ClassRef.Instance; this one, held in bn, builds
        /// TCustomSQLDataSetSelectionEditor.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class z : TSelectionEditor.ClassRef
        {
            public static z bn = new z();
            public z()
            {
                FInstanceTypeHandle = typeof(TCustomSQLDataSetSelectionEditor).TypeHandle;
                FClassParent = TSelectionEditor.ClassRef.Instance;
            }
            /// <summary>
            /// Selection editor factories take only the designer, with no component or property
            /// count.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner)
            {
                return new TCustomSQLDataSetSelectionEditor(ADesigner);
            }
        }
    }

    partial class TSQLConnectionSelectionEditor
    {
        /// <summary>
        /// Reference for TSQLConnectionSelectionEditor, held in bo.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class aa : TSelectionEditor.ClassRef
        {
            public static aa bo = new aa();
            public aa()
            {
                FInstanceTypeHandle = typeof(TSQLConnectionSelectionEditor).TypeHandle;
                FClassParent = TSelectionEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner)
            {
                // A new TSQLConnectionSelectionEditor per call, for the given designer.
                return new TSQLConnectionSelectionEditor(ADesigner);
            }
        }
    }

}
