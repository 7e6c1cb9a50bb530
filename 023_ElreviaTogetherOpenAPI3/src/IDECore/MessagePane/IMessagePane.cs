/*
 * Describes a message pane by its title, tooltip, Windows Forms content control and toolbar, plus
 * a close callback.
 */
using System.Windows.Forms;

namespace Elrevia.Together.OpenAPI3.IDECore.MessagePane
{
    public interface IMessagePane
    {
        string Title
        {get;}

        string ToolTip
        {get;}

        Control Content
        {get;}

        ToolBar ToolBar
        {get;}

        void OnClose();
    }
}
