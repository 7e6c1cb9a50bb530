// The class references, under the names the standard page registration (StdReg.Unit.Register)
// takes, of this part's editors and sprigs (no file held them).
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.TreeIntf;

namespace Elrevia.Vcl.Design.StdReg
{
    partial class TPageControlEditor
    {
        /// <summary>
        /// Factory for TPageControlEditor, kept in the static field gc. The field initializer runs
        /// the constructor once, when aw is first initialized, and that shared object is the form
        /// that StdReg registration takes.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class aw : TDefaultEditor.MetaTDefaultEditor
        {
            public static aw gc = new aw();
            public aw()
            {
                // The body runs after the base constructor, so these assignments are the values
                // that remain: the type to build, and the parent factory, here the TDefaultEditor
                // meta class Instance that matches the base class.
                FInstanceTypeHandle = typeof(TPageControlEditor).TypeHandle;
                FClassParent = TDefaultEditor.MetaTDefaultEditor.Instance;
            }
            /// <summary>
            /// Each call builds a new editor bound to the given component and designer; nothing is
            /// cached between calls.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new TPageControlEditor(AComponent, ADesigner);
            }
        }
    }
    partial class TImageListEditor
    {
        /// <summary>
        /// Factory for TImageListEditor, in gd. Unlike aw, it derives from
        /// TComponentEditor.ClassRef rather than the TDefaultEditor meta class, and its
        /// FClassParent follows that base.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class ax : TComponentEditor.ClassRef
        {
            public static ax gd = new ax();
            public ax()
            {
                FInstanceTypeHandle = typeof(TImageListEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new TImageListEditor(AComponent, ADesigner);
            }
        }
    }
    partial class TAnimateEditor
    {
        /// <summary>
        /// Factory for TAnimateEditor, in ge. It is built on the TDefaultEditor meta class like aw,
        /// and its override returns a new TAnimateEditor for the component and designer it is
        /// handed.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class ay : TDefaultEditor.MetaTDefaultEditor
        {
            public static ay ge = new ay();
            public ay()
            {
                FInstanceTypeHandle = typeof(TAnimateEditor).TypeHandle;
                FClassParent = TDefaultEditor.MetaTDefaultEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new TAnimateEditor(AComponent, ADesigner);
            }
        }
    }
    partial class TToolBarEditor
    {
        /// <summary>
        /// Factory for TToolBarEditor, in gf. It has the same TDefaultEditor-based shape as aw and
        /// ay, with FClassParent naming TDefaultEditor.MetaTDefaultEditor.Instance.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class az : TDefaultEditor.MetaTDefaultEditor
        {
            public static az gf = new az();
            public az()
            {
                FInstanceTypeHandle = typeof(TToolBarEditor).TypeHandle;
                FClassParent = TDefaultEditor.MetaTDefaultEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new TToolBarEditor(AComponent, ADesigner);
            }
        }
    }
    partial class TStatusBarCompEditor
    {
        /// <summary>
        /// Factory for TStatusBarCompEditor, in gg, on TComponentEditor.ClassRef. FClassParent
        /// names the Instance of the very class ba derives from, the pairing every factory here
        /// keeps.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class ba : TComponentEditor.ClassRef
        {
            public static ba gg = new ba();
            public ba()
            {
                FInstanceTypeHandle = typeof(TStatusBarCompEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new TStatusBarCompEditor(AComponent, ADesigner);
            }
        }
    }
    partial class THeaderControlCompEditor
    {
        /// <summary>
        /// Factory for THeaderControlCompEditor, in gh, a TComponentEditor.ClassRef factory. The
        /// override passes the component and designer through unchanged.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bb : TComponentEditor.ClassRef
        {
            public static bb gh = new bb();
            public bb()
            {
                FInstanceTypeHandle = typeof(THeaderControlCompEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new THeaderControlCompEditor(AComponent, ADesigner);
            }
        }
    }
    partial class TListViewEditor
    {
        /// <summary>
        /// Factory for TListViewEditor, in gi. It follows the TComponentEditor.ClassRef pattern, so
        /// a new TListViewEditor is made on every call.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bc : TComponentEditor.ClassRef
        {
            public static bc gi = new bc();
            public bc()
            {
                FInstanceTypeHandle = typeof(TListViewEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new TListViewEditor(AComponent, ADesigner);
            }
        }
    }
    partial class TTreeViewEditor
    {
        /// <summary>
        /// Factory for TTreeViewEditor, in gj, likewise based on TComponentEditor.ClassRef with
        /// that class's Instance as its parent.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bd : TComponentEditor.ClassRef
        {
            public static bd gj = new bd();
            public bd()
            {
                FInstanceTypeHandle = typeof(TTreeViewEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new TTreeViewEditor(AComponent, ADesigner);
            }
        }
    }
    partial class TCoolBarEditor
    {
        /// <summary>
        /// Factory for TCoolBarEditor, in gk. Its constructor records the TCoolBarEditor type
        /// handle and the TComponentEditor.ClassRef parent.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class be : TComponentEditor.ClassRef
        {
            public static be gk = new be();
            public be()
            {
                FInstanceTypeHandle = typeof(TCoolBarEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new TCoolBarEditor(AComponent, ADesigner);
            }
        }
    }
    partial class TMaskCompEditor
    {
        /// <summary>
        /// Factory for TMaskCompEditor, in gl. Like aw, ay and az, it is one of the editor
        /// factories built on the TDefaultEditor meta class rather than TComponentEditor.ClassRef.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bf : TDefaultEditor.MetaTDefaultEditor
        {
            public static bf gl = new bf();
            public bf()
            {
                FInstanceTypeHandle = typeof(TMaskCompEditor).TypeHandle;
                FClassParent = TDefaultEditor.MetaTDefaultEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new TMaskCompEditor(AComponent, ADesigner);
            }
        }
    }
    partial class TActionListEditor
    {
        /// <summary>
        /// Factory for TActionListEditor, in gm, on TComponentEditor.ClassRef. The override hands
        /// the component and designer to the TActionListEditor constructor.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bg : TComponentEditor.ClassRef
        {
            public static bg gm = new bg();
            public bg()
            {
                FInstanceTypeHandle = typeof(TActionListEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new TActionListEditor(AComponent, ADesigner);
            }
        }
    }
    partial class TCommonDialogEditor
    {
        /// <summary>
        /// Factory for TCommonDialogEditor, in gn, the last of the component editor factories in
        /// this file.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bh : TComponentEditor.ClassRef
        {
            public static bh gn = new bh();
            public bh()
            {
                FInstanceTypeHandle = typeof(TCommonDialogEditor).TypeHandle;
                FClassParent = TComponentEditor.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new TCommonDialogEditor(AComponent, ADesigner);
            }
        }
    }
    partial class TActivePageProperty
    {
        /// <summary>
        /// The first of the property editor factories: TActivePageProperty, in go. Property
        /// factories override a form of __n44d8890f883820620ec58307 that takes a designer and a
        /// property count instead of a component.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bi : TComponentProperty.ClassRef
        {
            public static bi go = new bi();
            public bi()
            {
                FInstanceTypeHandle = typeof(TActivePageProperty).TypeHandle;
                FClassParent = TComponentProperty.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TActivePageProperty(ADesigner, APropCount);
            }
        }
    }
    partial class TListItemsProperty
    {
        /// <summary>
        /// Factory for TListItemsProperty, in gp. Its parent is TClassProperty.ct.aac, the same
        /// parent as bk's and the PicEdit graphic property factory's.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bj : TClassProperty.ct
        {
            public static bj gp = new bj();
            public bj()
            {
                FInstanceTypeHandle = typeof(TListItemsProperty).TypeHandle;
                FClassParent = TClassProperty.ct.aac;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TListItemsProperty(ADesigner, APropCount);
            }
        }
    }
    partial class TTreeNodesProperty
    {
        /// <summary>
        /// Factory for TTreeNodesProperty, in gq, set up the same way as bj.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bk : TClassProperty.ct
        {
            public static bk gq = new bk();
            public bk()
            {
                FInstanceTypeHandle = typeof(TTreeNodesProperty).TypeHandle;
                FClassParent = TClassProperty.ct.aac;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TTreeNodesProperty(ADesigner, APropCount);
            }
        }
    }
    partial class TAnimateFileProperty
    {
        /// <summary>
        /// Factory for TAnimateFileProperty, in gr. It derives from TStringProperty.cp, and its
        /// FClassParent is TStringProperty.cp.zy.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bl : TStringProperty.cp
        {
            public static bl gr = new bl();
            public bl()
            {
                FInstanceTypeHandle = typeof(TAnimateFileProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TAnimateFileProperty(ADesigner, APropCount);
            }
        }
    }
    partial class TBandControlProperty
    {
        /// <summary>
        /// Factory for TBandControlProperty, in gs, on TComponentProperty.ClassRef with that
        /// class's Instance as its parent.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bm : TComponentProperty.ClassRef
        {
            public static bm gs = new bm();
            public bm()
            {
                FInstanceTypeHandle = typeof(TBandControlProperty).TypeHandle;
                FClassParent = TComponentProperty.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TBandControlProperty(ADesigner, APropCount);
            }
        }
    }
    partial class TPageScrollerControlProperty
    {
        /// <summary>
        /// Factory for TPageScrollerControlProperty, in gt, built the same way as bm.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bn : TComponentProperty.ClassRef
        {
            public static bn gt = new bn();
            public bn()
            {
                FInstanceTypeHandle = typeof(TPageScrollerControlProperty).TypeHandle;
                FClassParent = TComponentProperty.ClassRef.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TPageScrollerControlProperty(ADesigner, APropCount);
            }
        }
    }
    partial class TActionCategoryProperty
    {
        /// <summary>
        /// Factory for TActionCategoryProperty, in gu, on TStringProperty.cp like bl.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bo : TStringProperty.cp
        {
            public static bo gu = new bo();
            public bo()
            {
                FInstanceTypeHandle = typeof(TActionCategoryProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TActionCategoryProperty(ADesigner, APropCount);
            }
        }
    }
    partial class TPersistentImageIndexPropertyEditor
    {
        /// <summary>
        /// Factory for TPersistentImageIndexPropertyEditor, in gv, on TIntegerProperty.ci. bq and
        /// bs below both derive from it.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bp : TIntegerProperty.ci
        {
            public static bp gv = new bp();
            public bp()
            {
                FInstanceTypeHandle = typeof(TPersistentImageIndexPropertyEditor).TypeHandle;
                FClassParent = TIntegerProperty.ci.zr;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TPersistentImageIndexPropertyEditor(ADesigner, APropCount);
            }
        }
    }
    partial class TComponentImageIndexPropertyEditor
    {
        /// <summary>
        /// Derives from bp, so new bq() first runs bp's constructor, which sets
        /// TPersistentImageIndexPropertyEditor and TIntegerProperty.ci.zr. bq's body then
        /// overwrites both fields, leaving TComponentImageIndexPropertyEditor with parent bp.gv.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bq : TPersistentImageIndexPropertyEditor.bp
        {
            public static bq gw = new bq();
            public bq()
            {
                FInstanceTypeHandle = typeof(TComponentImageIndexPropertyEditor).TypeHandle;
                // Reading bp.gv runs bp's static initializer first if it has not yet run, so gv
                // already holds its instance when it is stored here.
                FClassParent = TPersistentImageIndexPropertyEditor.bp.gv;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TComponentImageIndexPropertyEditor(ADesigner, APropCount);
            }
        }
    }
    partial class TMenuItemImageIndexPropertyEditor
    {
        /// <summary>
        /// The third level of the chain: br derives from bq, so constructing it runs bp's body,
        /// then bq's, then its own. The final parent is bq.gw, giving the chain br to bq to bp to
        /// TIntegerProperty.ci.zr.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class br : TComponentImageIndexPropertyEditor.bq
        {
            public static br gx = new br();
            public br()
            {
                FInstanceTypeHandle = typeof(TMenuItemImageIndexPropertyEditor).TypeHandle;
                FClassParent = TComponentImageIndexPropertyEditor.bq.gw;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TMenuItemImageIndexPropertyEditor(ADesigner, APropCount);
            }
        }
    }
    partial class TListViewColumnImageIndexPropertyEditor
    {
        /// <summary>
        /// Derives from bp directly, beside bq, so TListViewColumnImageIndexPropertyEditor's parent
        /// is bp.gv, not bq.gw.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bs : TPersistentImageIndexPropertyEditor.bp
        {
            public static bs gy = new bs();
            public bs()
            {
                FInstanceTypeHandle = typeof(TListViewColumnImageIndexPropertyEditor).TypeHandle;
                FClassParent = TPersistentImageIndexPropertyEditor.bp.gv;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TListViewColumnImageIndexPropertyEditor(ADesigner, APropCount);
            }
        }
    }
    partial class TMenuSprig
    {
        /// <summary>
        /// Sprig factories take a single MarshalByRefObject item instead of a designer. bt builds a
        /// TMenuSprig around that item, with FClassParent set to
        /// TComponentSprig.MetaClass.Instance.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bt : TComponentSprig.MetaClass
        {
            public static bt gz = new bt();
            public bt()
            {
                FInstanceTypeHandle = typeof(TMenuSprig).TypeHandle;
                FClassParent = TComponentSprig.MetaClass.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.MarshalByRefObject AItem)
            {
                return new TMenuSprig(AItem);
            }
        }
    }
    partial class TMenuItemSprig
    {
        /// <summary>
        /// Factory for TMenuItemSprig, in ha, shaped like bt.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bu : TComponentSprig.MetaClass
        {
            public static bu ha = new bu();
            public bu()
            {
                FInstanceTypeHandle = typeof(TMenuItemSprig).TypeHandle;
                FClassParent = TComponentSprig.MetaClass.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.MarshalByRefObject AItem)
            {
                return new TMenuItemSprig(AItem);
            }
        }
    }
    partial class TCustomActionListSprig
    {
        /// <summary>
        /// Factory for TCustomActionListSprig, in hb, on TComponentSprig.MetaClass.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bv : TComponentSprig.MetaClass
        {
            public static bv hb = new bv();
            public bv()
            {
                FInstanceTypeHandle = typeof(TCustomActionListSprig).TypeHandle;
                FClassParent = TComponentSprig.MetaClass.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.MarshalByRefObject AItem)
            {
                return new TCustomActionListSprig(AItem);
            }
        }
    }
    partial class TContainedActionSprig
    {
        /// <summary>
        /// Factory for TContainedActionSprig, in hc, the last sprig factory here.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class bw : TComponentSprig.MetaClass
        {
            public static bw hc = new bw();
            public bw()
            {
                FInstanceTypeHandle = typeof(TContainedActionSprig).TypeHandle;
                FClassParent = TComponentSprig.MetaClass.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.MarshalByRefObject AItem)
            {
                // The item is handed to the sprig constructor as it is; no check is made on it
                // here, so a null item reaches TContainedActionSprig unchanged.
                return new TContainedActionSprig(AItem);
            }
        }
    }
}
