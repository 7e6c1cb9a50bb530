/*
 * Registers a set of components with the designer and supplies the class-reference objects those
 * registrations hand over. Unit's static constructor forces type initialization of the units it
 * depends on, then calls Initialization. Register sets the demand-load state and places eight
 * component classes under one palette category read from a resource string. It gives TNotebook and
 * TTabbedNotebook component editors and property editors, adds an editor for TFilterComboBox's
 * Filter, and files one property per class in the localizable category. Each nested class keeps
 * one shared instance in a static field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.Win31Cst;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Design.NoteBReg;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TabNotBk;
using Elrevia.Vcl.Design.PageEdit;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.FileCtrl;
using Elrevia.Vcl.Design.FiltEdit;
using Elrevia.Vcl.Outline;

namespace Elrevia.Vcl.Design.Win31Reg {
    public class Unit {
        /// <summary>
        /// Holds the SNextPage resource string first and SPrevPage second; as a static field
        /// initializer it is loaded when Unit's type initializes, before the static constructor
        /// body runs.
        /// </summary>
        internal static String[] PageVerbs = new String[] { Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Win31Cst.Unit), "Elrevia.Vcl.Design.Win31Cst:SNextPage"), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Win31Cst.Unit), "Elrevia.Vcl.Design.Win31Cst:SPrevPage") };

        /// <summary>
        /// RunClassConstructor runs a type's static constructor at most once, so these calls ensure
        /// every listed dependency is initialized, in this order, before Initialization runs.
        /// </summary>
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.NoteBReg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TabNotBk.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.PageEdit.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Outline.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.FileCtrl.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FiltEdit.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Win31Cst.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            Initialization();
        }

        /// <summary>
        /// The demand-load state is forced to dlDisable before any registration, so every call
        /// below happens under that state.
        /// </summary>
        public static void Register() {
            Elrevia.Vcl.Design.DesignIntf.Unit.ForceDemandLoadState(TDemandLoadState.dlDisable);
            {
                // All eight class references go in one array, so they land under the same palette
                // category.
                Elrevia.Delphi.ClassReference[] tempArray1 = new Elrevia.Delphi.ClassReference[8]{TOutline.MetaTOutline.Instance, TTabbedNotebook.MetaTTabbedNotebook.Instance, TNotebook.MetaTNotebook.Instance, THeader.MetaClass.Instance, TFileListBox.MetaInstance, TDirectoryListBox.MetaInstance, TDriveComboBox.MetaInstance, TFilterComboBox.MetaTFilterComboBox.Instance};
                // The category name comes from the srWin31 resource string, not from inline text.
                Elrevia.Vcl.Classes.Unit.RegisterComponents(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Win31Cst.Unit), "Elrevia.Vcl.Design.Win31Cst:srWin31"), tempArray1);
            }
            // Component editors are keyed by component class. The second argument is the editor's
            // shared class reference, whose factory override builds an editor from a component and
            // a designer.
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(TNotebook.MetaTNotebook.Instance, TNotebookEditor.g.o);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(TTabbedNotebook.MetaTTabbedNotebook.Instance, TTabbedNotebookEditor.j.r);
            // Property editor registrations take the property's type, the owning component class,
            // the property name and the editor's class reference. Here it is a String property
            // named Filter on TFilterComboBox.
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(System.String), TFilterComboBox.MetaTFilterComboBox.Instance, "Filter", TFilterProperty.ap.fw);
            // Each notebook class gets a pair: a String ActivePage editor and a TStrings Pages
            // editor. TNotebook uses the NoteBReg classes; TTabbedNotebook uses the Win31Reg ones.
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(System.String), TNotebook.MetaTNotebook.Instance, "ActivePage", TPageNameProperty.e.m);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Classes.TStrings), TNotebook.MetaTNotebook.Instance, "Pages", TPageListProperty.f.n);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(System.String), TTabbedNotebook.MetaTTabbedNotebook.Instance, "ActivePage", TTabPageNameProperty.h.p);
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Classes.TStrings), TTabbedNotebook.MetaTTabbedNotebook.Instance, "Pages", TTabPageListProperty.i.q);
            // Each call reads the localizable category name again and files one named property of
            // one class under it: Lines for TOutline, Pages for both notebooks, Sections for
            // THeader, Mask for TFileListBox and Filter for TFilterComboBox.
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), TOutline.MetaTOutline.Instance, new String[]{"Lines"});
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), TTabbedNotebook.MetaTTabbedNotebook.Instance, new String[]{"Pages"});
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), TNotebook.MetaTNotebook.Instance, new String[]{"Pages"});
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), THeader.MetaClass.Instance, new String[]{"Sections"});
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), TFileListBox.MetaInstance, new String[]{"Mask"});
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), TFilterComboBox.MetaTFilterComboBox.Instance, new String[]{"Filter"});
        }

        /// <summary>
        /// Called as the last step of the static constructor, after every dependency listed there
        /// is initialized.
        /// </summary>
        public static void Initialization() {
        }
    }

    public partial class TTabPageNameProperty : TPropertyEditor {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class h : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.MetaTPropertyEditor {
            /// <summary>
            /// Set once by the static constructor; Register passes it as the editor for
            /// TTabbedNotebook's ActivePage.
            /// </summary>
            public static h p;
            public h() {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.Win31Reg.TTabPageNameProperty).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            /// <summary>
            /// Assigns p before forcing TTabPageNameProperty's type initialization, so p is
            /// non-null while that initializer runs.
            /// </summary>
            static h() {
                Elrevia.Vcl.Design.Win31Reg.TTabPageNameProperty.h.p = new h();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Win31Reg.TTabPageNameProperty).TypeHandle);
            }
            /// <summary>
            /// Creates a TTabPageNameProperty for the given designer, passing APropCount through
            /// unchanged.
            /// </summary>
            public override Object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount) {
                return new Elrevia.Vcl.Design.Win31Reg.TTabPageNameProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TTabPageListProperty : TPropertyEditor {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class i : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.MetaTPropertyEditor {
            /// <summary>
            /// Register hands q over as the editor for TTabbedNotebook's TStrings Pages property.
            /// </summary>
            public static i q;
            public i() {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.Win31Reg.TTabPageListProperty).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            static i() {
                Elrevia.Vcl.Design.Win31Reg.TTabPageListProperty.i.q = new i();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Win31Reg.TTabPageListProperty).TypeHandle);
            }
            /// <summary>
            /// Builds a Pages editor from a designer and a property count.
            /// </summary>
            public override Object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount) {
                return new Elrevia.Vcl.Design.Win31Reg.TTabPageListProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TTabbedNotebookEditor : TDefaultEditor {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class j : Elrevia.Vcl.Design.DesignEditors.TDefaultEditor.MetaTDefaultEditor {
            /// <summary>
            /// Register passes r as TTabbedNotebook's component editor.
            /// </summary>
            public static j r;
            public j() {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.Win31Reg.TTabbedNotebookEditor).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Design.DesignEditors.TDefaultEditor.MetaTDefaultEditor.Instance;
            }
            static j() {
                Elrevia.Vcl.Design.Win31Reg.TTabbedNotebookEditor.j.r = new j();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Win31Reg.TTabbedNotebookEditor).TypeHandle);
            }
            /// <summary>
            /// Component editors are built from the component being edited and its designer, not
            /// from a property count.
            /// </summary>
            public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner) {
                return new Elrevia.Vcl.Design.Win31Reg.TTabbedNotebookEditor(AComponent, ADesigner);
            }
        }
    }
}

namespace Elrevia.Vcl.Design.NoteBReg {
    public partial class TPageNameProperty : TPropertyEditor {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class e : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.MetaTPropertyEditor {
            /// <summary>
            /// Register passes m as TNotebook's ActivePage editor.
            /// </summary>
            public static e m;
            public e() {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.NoteBReg.TPageNameProperty).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            static e() {
                Elrevia.Vcl.Design.NoteBReg.TPageNameProperty.e.m = new e();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.NoteBReg.TPageNameProperty).TypeHandle);
            }
            public override Object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount) {
                return new Elrevia.Vcl.Design.NoteBReg.TPageNameProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TPageListProperty : TPropertyEditor {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class f : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.MetaTPropertyEditor {
            /// <summary>
            /// Register passes n as the editor for TNotebook's TStrings Pages property.
            /// </summary>
            public static f n;
            public f() {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.NoteBReg.TPageListProperty).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            static f() {
                Elrevia.Vcl.Design.NoteBReg.TPageListProperty.f.n = new f();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.NoteBReg.TPageListProperty).TypeHandle);
            }
            public override Object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount) {
                return new Elrevia.Vcl.Design.NoteBReg.TPageListProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TNotebookEditor : TDefaultEditor {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class g : Elrevia.Vcl.Design.DesignEditors.TDefaultEditor.MetaTDefaultEditor {
            /// <summary>
            /// Register passes o as TNotebook's component editor.
            /// </summary>
            public static g o;
            public g() {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.NoteBReg.TNotebookEditor).TypeHandle;
                this.FClassParent = Elrevia.Vcl.Design.DesignEditors.TDefaultEditor.MetaTDefaultEditor.Instance;
            }
            /// <summary>
            /// As with the other references, o is set before TNotebookEditor's type initializer
            /// runs.
            /// </summary>
            static g() {
                Elrevia.Vcl.Design.NoteBReg.TNotebookEditor.g.o = new g();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.NoteBReg.TNotebookEditor).TypeHandle);
            }
            public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner) {
                return new Elrevia.Vcl.Design.NoteBReg.TNotebookEditor(AComponent, ADesigner);
            }
        }
    }
}
