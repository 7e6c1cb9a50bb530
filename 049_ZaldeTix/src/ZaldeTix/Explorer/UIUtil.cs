using System.Windows.Forms;

namespace ZaldeTix.Explorer
{
    /// <summary>The explorer's message boxes (DEUtils hands them on).</summary>
    public class UIUtil
    {
        private static string Caption
        {
            get { return Application.ProductName; }
        }

        public static void ShowMessage(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrorMessage(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowYesNo(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
