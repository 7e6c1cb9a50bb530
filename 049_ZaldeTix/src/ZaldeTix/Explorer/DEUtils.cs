/*
 * Wraps UIUtil's message, error and yes/no dialogs in a COM-visible class whose static methods
 * pass each message through unchanged.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZaldeTix.Explorer
{
  [Guid("0BB0F6CD-95D1-3F21-9E38-BF026B26EB97")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class DEUtils
  {
    public static void ShowMessage(string message)
    {
      UIUtil.ShowMessage(message);
    }

    public static void ShowErrorMessage(string message)
    {
      UIUtil.ShowErrorMessage(message);
    }

    /// <summary>
    /// Returns UIUtil's DialogResult as is, without mapping it to another type.
    /// </summary>
    public static DialogResult ShowYesNo(string message)
    {
      return UIUtil.ShowYesNo(message);
    }
  }
}
