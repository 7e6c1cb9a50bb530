// The class references of the VCL property editors, under the names the form designer registers them by.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;

namespace Elrevia.Vcl.Design.VCLEditors
{
    public partial class TColorProperty
    {
        /// <summary>
        /// Every class reference in this file follows the same pattern. It stores its editor's type
        /// handle, links a class parent from its base reference type, and overrides the factory
        /// method to build its own editor. The `new` modifier hides any same-named nested class
        /// inherited through the outer class's base.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class fs : TIntegerProperty.ci
        {
            /// <summary>
            /// Creating acy runs the constructor during fs's type initialization. That constructor
            /// reads TIntegerProperty.ci.zr, which initializes that type first.
            /// </summary>
            public static fs acy = new fs();
            public fs()
            {
                // The type handle is what makes this reference stand for TColorProperty.
                FInstanceTypeHandle = typeof(TColorProperty).TypeHandle;
                // The parent comes from the same base reference type that fs derives from, so the
                // recorded parent chain matches the inheritance.
                FClassParent = TIntegerProperty.ci.zr;
            }
            /// <summary>
            /// Overrides the factory, so creating an editor through this reference yields a
            /// TColorProperty. The designer and property count are passed on unchanged.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TColorProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TCursorProperty
    {
        /// <summary>
        /// TCursorProperty's reference, built on the integer editor reference like the color
        /// editor's.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class fw : TIntegerProperty.ci
        {
            public static fw adc = new fw();
            public fw()
            {
                FInstanceTypeHandle = typeof(TCursorProperty).TypeHandle;
                FClassParent = TIntegerProperty.ci.zr;
            }
            /// <summary>
            /// Builds a TCursorProperty from the same designer and property count.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TCursorProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TFontProperty
    {
        /// <summary>
        /// The font editor's reference derives from the class-property reference rather than the
        /// integer one, and its parent is taken from that base.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class fx : TClassProperty.ct
        {
            public static fx ade = new fx();
            public fx()
            {
                FInstanceTypeHandle = typeof(TFontProperty).TypeHandle;
                FClassParent = TClassProperty.ct.aac;
            }
            /// <summary>
            /// Produces a TFontProperty for the given designer and property count.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TFontProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TModalResultProperty
    {
        /// <summary>
        /// Another integer-based reference, for the modal result editor.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class fz : TIntegerProperty.ci
        {
            public static fz adg = new fz();
            public fz()
            {
                FInstanceTypeHandle = typeof(TModalResultProperty).TypeHandle;
                FClassParent = TIntegerProperty.ci.zr;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TModalResultProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TShortCutProperty
    {
        /// <summary>
        /// Builds on TOrdinalProperty.ClassRef, and its parent is that type's Instance rather than
        /// a short-named member.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class ga : TOrdinalProperty.ClassRef
        {
            public static ga adh = new ga();
            public ga()
            {
                FInstanceTypeHandle = typeof(TShortCutProperty).TypeHandle;
                FClassParent = TOrdinalProperty.ClassRef.Instance;
            }
            /// <summary>
            /// Produces a TShortCutProperty from the designer and property count.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TShortCutProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TTabOrderProperty
    {
        /// <summary>
        /// Tab order editors are integer-based, with the same parent as the color and cursor
        /// references.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class gd : TIntegerProperty.ci
        {
            public static gd adk = new gd();
            public gd()
            {
                FInstanceTypeHandle = typeof(TTabOrderProperty).TypeHandle;
                FClassParent = TIntegerProperty.ci.zr;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TTabOrderProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TCaptionProperty
    {
        /// <summary>
        /// String-based reference; its parent comes from TStringProperty.cp, which the font name,
        /// IME name and media file name references also use.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class ge : TStringProperty.cp
        {
            public static ge adl = new ge();
            public ge()
            {
                FInstanceTypeHandle = typeof(TCaptionProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            /// <summary>
            /// Produces a TCaptionProperty from the designer and property count.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TCaptionProperty(ADesigner, APropCount);
            }
        }
    }
    public partial class TFontNameProperty
    {
        /// <summary>
        /// Font names use the string-based reference, whereas the font charset below uses the
        /// integer one.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class fp : TStringProperty.cp
        {
            public static fp acv = new fp();
            public fp()
            {
                FInstanceTypeHandle = typeof(TFontNameProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TFontNameProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TFontCharsetProperty
    {
        /// <summary>
        /// Integer-based reference for the font charset editor.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class fq : TIntegerProperty.ci
        {
            public static fq acw = new fq();
            public fq()
            {
                FInstanceTypeHandle = typeof(TFontCharsetProperty).TypeHandle;
                FClassParent = TIntegerProperty.ci.zr;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TFontCharsetProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TImeNameProperty
    {
        /// <summary>
        /// String-based reference for the IME name editor.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class fr : TStringProperty.cp
        {
            public static fr acx = new fr();
            public fr()
            {
                FInstanceTypeHandle = typeof(TImeNameProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TImeNameProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TMPFilenameProperty
    {
        /// <summary>The media player's file name editor's class reference, as 087's system page registers it.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class MetaTMPFilenameProperty : TStringProperty.cp
        {
            /// <summary>
            /// The shared instance is created during type initialization, as with the short-named
            /// fields above.
            /// </summary>
            public static MetaTMPFilenameProperty Instance = new MetaTMPFilenameProperty();
            public MetaTMPFilenameProperty()
            {
                FInstanceTypeHandle = typeof(TMPFilenameProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            /// <summary>
            /// Produces a TMPFilenameProperty from the designer and property count.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TMPFilenameProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TBrushStyleProperty
    {
        /// <summary>The brush style editor's class reference, as 087's standard page registers it.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class MetaTBrushStyleProperty : TEnumProperty.cn
        {
            /// <summary>
            /// Enum-based reference; it derives from TEnumProperty.cn and takes its parent from
            /// that type, as the pen style reference below does.
            /// </summary>
            public static MetaTBrushStyleProperty Instance = new MetaTBrushStyleProperty();
            public MetaTBrushStyleProperty()
            {
                FInstanceTypeHandle = typeof(TBrushStyleProperty).TypeHandle;
                FClassParent = TEnumProperty.cn.zw;
            }
            /// <summary>
            /// Produces a TBrushStyleProperty from the designer and property count.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TBrushStyleProperty(ADesigner, APropCount);
            }
        }
    }

    public partial class TPenStyleProperty
    {
        /// <summary>The pen style editor's class reference, as 087's standard page registers it.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class MetaTPenStyleProperty : TEnumProperty.cn
        {
            /// <summary>
            /// Shares its base and parent with the brush style reference and differs only in the
            /// editor it stands for.
            /// </summary>
            public static MetaTPenStyleProperty Instance = new MetaTPenStyleProperty();
            public MetaTPenStyleProperty()
            {
                FInstanceTypeHandle = typeof(TPenStyleProperty).TypeHandle;
                FClassParent = TEnumProperty.cn.zw;
            }
            /// <summary>
            /// Produces a TPenStyleProperty from the designer and property count.
            /// </summary>
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TPenStyleProperty(ADesigner, APropCount);
            }
        }
    }
}
