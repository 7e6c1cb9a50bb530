/*
 * Modal property editor that edits a string in a TextAreaEditorDlg. It returns the edited text, or
 * the original text when the dialog is not confirmed.
 */
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.UI;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;

namespace Elrevia.Together.Diagram.Basics.Properties
{
	public class TextAreaEditor : PropertyEditor, IExternalPropertyEditor
	{
		private System.String myTitle;

		public TextAreaEditor() : base("$editor.textarea", PropertyEditorType.Modal)
		{
		}

		public TextAreaEditor(System.String title, System.String id) : base(id, PropertyEditorType.Modal)
		{
			this.myTitle = title;
		}
		
		public System.String EditValue(System.String sValue)
		{
			System.String newVal = sValue;
			TextAreaEditorDlg textareaEditor = new TextAreaEditorDlg();
			// Only the titled constructor sets a caption. The default constructor leaves the
			// dialog's own title.
			if (myTitle != null)
			{
				textareaEditor.Text = myTitle;
			}
			textareaEditor.TextValue = sValue;
			if (DialogResult.OK == textareaEditor.ShowDialog())
			{
				newVal = textareaEditor.TextValue;
			}
			// The dialog is disposed on both the OK and the cancel path before the value is
			// returned.
			textareaEditor.Dispose();
			return newVal;
		}
	}
}
