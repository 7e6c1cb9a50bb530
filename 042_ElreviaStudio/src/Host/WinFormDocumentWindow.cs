/*
 * A plain form that holds either the root designer's view, filling the client area, or a label
 * with a load error. SetDesigner and ShowDesignerError each clear the form's controls first, so
 * only one of the two is shown at a time. The View property returns whichever control is current.
 */
namespace Elrevia.Studio.Host {
    using System.ComponentModel.Design;
    using System.Windows.Forms;

    /// <summary>
    /// The fallback document window: a form that shows the root designer's view, or the error
    /// that kept the designer from loading.
    /// </summary>
    public class WinFormDocumentWindow : Form, IElreviaDocumentWindow {
        private IDesignerHost designerHost;
        private Control view;

        public WinFormDocumentWindow(IDesignerHost designerHost) {
            this.designerHost = designerHost;
            // Without a root component the form keeps its default title.
            if (designerHost.RootComponent != null)
                Text = designerHost.RootComponent.Site.Name;
        }

        void IElreviaDocumentWindow.SetDesigner(IRootDesigner document) {
            Controls.Clear();
            // A null document, or a designer that returns no view, leaves the form empty and View
            // null.
            view = document == null ? null : (Control)document.GetView(ViewTechnology.Default);
            if (view == null)
                return;
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }

        void IElreviaDocumentWindow.ShowDesignerError(string error) {
            Controls.Clear();
            // The label becomes the current View, so callers of View get the error label rather
            // than a designer view.
            view = new Label();
            view.Text = error;
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }

        bool IElreviaDocumentWindow.DocumentVisible {
            get { return Visible; }
            set { Visible = value; }
        }

        Control IElreviaDocumentWindow.View {
            get { return view; }
        }
    }
}
