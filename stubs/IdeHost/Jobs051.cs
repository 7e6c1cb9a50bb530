// Stands in for the native IDE core: the refactoring dialogs' job (051, and 029's find-usages
// dialog). The refactorings' dialog factory (029's) makes a dialog for a worker's parameters
// through 074's registrator; the job opens each dialog on a form of its own under Xvfb, as its
// display does, and lists its controls (their layout and texts ship as the dialogs' resx).
using System;
using System.Windows.Forms;

namespace IdeHost
{
    public static class Jobs051
    {
        /// <summary>Opens each refactoring dialog, lists its title and controls, and closes it.</summary>
        public static int Dialogs(string[] args)
        {
            foreach (Form dialog in new Form[] {
                new Elrevia.Together.Refactoring.Plugins.UI.ChangeSignatureDialog(),
                new Elrevia.Together.Refactoring.Plugins.UI.SafeDeleteDialog(),
                new Elrevia.Together.Refactoring.Manager.Sfu.SfuDialog() })
            {
                dialog.Show();
                Console.WriteLine("{0} \"{1}\" {2}x{3}: {4}", dialog.GetType().Name, dialog.Text, dialog.ClientSize.Width, dialog.ClientSize.Height, dialog.Visible ? "open" : "closed");
                foreach (Control control in dialog.Controls)
                    Print(control, "  ");
                dialog.Close();
            }
            return 0;
        }

        static void Print(Control control, string indent)
        {
            Console.WriteLine("{0}{1} {2} \"{3}\"", indent, control.GetType().Name, control.Name, control.Text);
            foreach (Control child in control.Controls)
                Print(child, indent + "  ");
        }
    }
}
