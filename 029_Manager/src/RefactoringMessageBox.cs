/*
 * Engine message box built on the Windows Forms MessageBox. The setters store the caption, text
 * and type, and show displays them with an OK button and an icon chosen by the type.
 */
using System;
using System.Windows.Forms;
using Elrevia.Together.Refactoring.Platform.UI;


internal class RefactoringMessageBox : com.elrevia.refactoring.service.ui.MessageBox 
{
    private string caption = "";
    private string message = "";
    /// <summary>
    /// The type defaults to INFO, but only setType sets the icon. Without that call, show uses the
    /// enum's default value, MessageBoxIcon.None, and displays no icon.
    /// </summary>
    private com.elrevia.refactoring.service.ui.MessageBox.Type type = com.elrevia.refactoring.service.ui.MessageBox.Type.INFO;
    private System.Windows.Forms.MessageBoxIcon icon;
    private System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;

    public void setMessage(System.String message) 
    { 
        this.message = message;
    }
    public void show() 
    { 
        System.Windows.Forms.MessageBox.Show(this.message, this.caption, buttons, icon);
    }
    public void setType(com.elrevia.refactoring.service.ui.MessageBox.Type type) 
    {
        this.type = type;
        // A type other than INFO, WARNING or ERROR leaves the icon from the previous setType call.
        if (type == com.elrevia.refactoring.service.ui.MessageBox.Type.INFO) 
        {
            this.icon = MessageBoxIcon.Information;
        }
        if (type == com.elrevia.refactoring.service.ui.MessageBox.Type.WARNING) 
        {
            this.icon = MessageBoxIcon.Warning;
        }
        if (type == com.elrevia.refactoring.service.ui.MessageBox.Type.ERROR) 
        {
            this.icon = MessageBoxIcon.Error;
        }			
    }
    public void setCaption(System.String caption) 
    {
        this.caption = caption;
    }
}
