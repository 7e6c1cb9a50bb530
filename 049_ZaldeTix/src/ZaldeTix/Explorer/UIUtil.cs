/*
 * Shows information, error and yes/no prompts, each time looking up the IDataExplorerUIService
 * again, so a service registered later takes effect at once. When no service is found, each method
 * falls back to MessageBox with the application's product name as the caption.
 */
using System.Windows.Forms;

namespace ZaldeTix.Explorer
{
    /// <summary>
    /// The explorer's message boxes (DEUtils hands them on): through the host's
    /// IDataExplorerUIService where it registered one, else a plain message box.
    /// </summary>
    public class UIUtil
    {
        private static string Caption
        {
            // Application.ProductName, so the fallback boxes carry the running application's
            // product name.
            get { return Application.ProductName; }
        }

        private static IDataExplorerUIService Service
        {
            // A registered object of another type becomes null through the as cast, which selects
            // the MessageBox path.
            get { return DataExplorerIDEServicesContainer.GetService(typeof(IDataExplorerUIService)) as IDataExplorerUIService; }
        }

        public static void ShowMessage(string message)
        {
            // Service is read twice here, so the lookup runs twice for each message.
            if (Service != null)
            {
                Service.ShowMessage(message);
                return;
            }
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrorMessage(string message)
        {
            if (Service != null)
            {
                Service.ShowError(message);
                return;
            }
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowYesNo(string message)
        {
            // With a service, the result is whatever its ShowMessage overload returns for the Yes
            // and No buttons.
            if (Service != null)
                return Service.ShowMessage(message, MessageBoxButtons.YesNo);
            // The fallback adds a question icon and returns the standard box's Yes or No.
            return MessageBox.Show(message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
