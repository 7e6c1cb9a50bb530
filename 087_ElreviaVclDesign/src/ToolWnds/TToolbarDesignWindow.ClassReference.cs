namespace Elrevia.Vcl.Design.ToolWnds {
    public partial class TToolbarDesignWindow {
        public partial class p {
            // The class reference's instance, set by its static constructor; the action list and
            // collection editors' references take it as their parent (no file declared it).
            public static p ew;
        }
    }
}
