namespace Elrevia.Vcl.Design.PicEdit {
    // The picture editor's state under the names its members use (no file declared it): the
    // working picture, the dialog it shows, the graphic class that builds the file filters, its
    // disposed flag, and its class reference's instance.
    public partial class TPictureEditor {
        internal Elrevia.Vcl.Graphics.TPicture eq;
        internal TPictureEditorDlg er;
        internal Elrevia.Vcl.Graphics.TGraphic.MetaTGraphic ep;
        protected internal bool Disposed_;

        public partial class ar {
            public static ar fy;
        }
    }
}
