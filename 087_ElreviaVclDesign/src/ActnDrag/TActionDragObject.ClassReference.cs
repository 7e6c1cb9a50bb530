namespace Elrevia.Vcl.Design.ActnDrag {
    public partial class TActionDragObject {
        public partial class o {
            // The class reference's instance, set by its static constructor (no file declared it).
            public static o ev;
        }
    }
}
