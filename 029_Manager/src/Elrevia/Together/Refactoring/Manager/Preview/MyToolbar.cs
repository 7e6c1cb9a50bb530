/*
 * A toolbar whose buttons also implement IButtonControl, so a button can serve where a button
 * control is expected, such as a form's accept button; PerformClick raises the owning toolbar's
 * ButtonClick event as a real click would.
 */
using System.Windows.Forms;

namespace Elrevia.Together.Refactoring.Manager.Preview
{
    internal class MyToolBar : ToolBar
    {
        internal class MyToolBarButton : ToolBarButton, IButtonControl
        {
            DialogResult IButtonControl.DialogResult
            {
                get { return DialogResult.OK; }
                // Assignments are ignored; DialogResult always reads OK.
                set { }
            }

            void IButtonControl.NotifyDefault(bool flag)
            {
            }

            void IButtonControl.PerformClick()
            {
                MyToolBarButtonClick(this);
            }
        }

        private static void MyToolBarButtonClick(MyToolBarButton b)
        {
            MyToolBar toolBar = b.Parent as MyToolBar;
            // A button not placed on a MyToolBar raises nothing.
            if (toolBar != null)
                toolBar.OnButtonClick(new ToolBarButtonClickEventArgs(b));
        }
    }
}
