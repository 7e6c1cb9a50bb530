// The class references' instances that their static constructors set and their callers read
// (ShowActionListDesigner, ShowCollectionEditor, StdReg's RegisterActions ...); no file declared them.
namespace Elrevia.Vcl.Design.ActnEdit {
    public partial class TActionListDesigner { public partial class r { public static r ey; } }
    public partial class TActionImageListListener { public partial class s { public static s ez; } }
}
namespace Elrevia.Vcl.Design.ActnRes {
    public partial class TStandardActions { public partial class t { public static t fa; } }
}
namespace Elrevia.Vcl.Design.ColEdit {
    public partial class TColInfo { public partial class u { public static u fb; } }
    public partial class TListViewColumns { public partial class v { public static v fc; } }
}
namespace Elrevia.Vcl.Design.ColnEdit {
    public partial class TCollectionEditor { public partial class w { public static w fd; } }
}
namespace Elrevia.Vcl.Design.ActnEdit {
    public partial class TActionListDesigner {
        /// <summary>
        /// Forwards the owner and the Dummy and Reserved arguments unchanged to the base
        /// constructor and adds no setup of its own, so any initial state comes from the base. Its
        /// owner, Dummy and Reserved parameters have the same shape as the three-argument dialog
        /// constructor that a class reference's CreateNew calls.
        /// </summary>
        public TActionListDesigner(System.ComponentModel.Component AOwner, int Dummy, Elrevia.Vcl.Forms.va Reserved) : base(AOwner, Dummy, Reserved) {
        }
    }
}
