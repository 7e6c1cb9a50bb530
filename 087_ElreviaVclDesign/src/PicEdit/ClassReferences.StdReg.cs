// The class references, under the names the standard page registration (StdReg.Unit.Register)
// takes, of this part's editors and sprigs (no file held them).
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.TreeIntf;

namespace Elrevia.Vcl.Design.PicEdit
{
    partial class TGraphicEditor
    {
        /// <summary>
        /// Factory for TGraphicEditor, whose shared instance is gb. Its override builds the editor
        /// from the component and designer passed in. FClassParent names the TDefaultEditor meta
        /// class Instance, the same class av derives from.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class av : TDefaultEditor.MetaTDefaultEditor
        {
            public static av gb = new av();
            public av()
            {
                FInstanceTypeHandle = typeof(TGraphicEditor).TypeHandle;
                FClassParent = TDefaultEditor.MetaTDefaultEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AComponent, IDesigner ADesigner)
            {
                return new TGraphicEditor(AComponent, ADesigner);
            }
        }
    }
    partial class TGraphicProperty
    {
        /// <summary>
        /// Factory for TGraphicProperty, in field ga. Property factories like this one receive a
        /// designer and a property count rather than a component, and both go straight to the
        /// TGraphicProperty constructor.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class au : TClassProperty.ct
        {
            public static au ga = new au();
            public au()
            {
                FInstanceTypeHandle = typeof(TGraphicProperty).TypeHandle;
                FClassParent = TClassProperty.ct.aac;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TGraphicProperty(ADesigner, APropCount);
            }
        }
    }
    partial class TPictureProperty
    {
        /// <summary>
        /// Factory for TPictureProperty, in field fz. It derives directly from TPropertyEditor's
        /// meta class and sets FClassParent to that class's Instance, whereas au's parent is
        /// TClassProperty.ct.aac.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public new class at : TPropertyEditor.MetaTPropertyEditor
        {
            public static at fz = new at();
            public at()
            {
                FInstanceTypeHandle = typeof(TPictureProperty).TypeHandle;
                FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TPictureProperty(ADesigner, APropCount);
            }
        }
    }
}
