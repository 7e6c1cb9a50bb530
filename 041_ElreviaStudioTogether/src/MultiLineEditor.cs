using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Studio.Together
{
	/// <summary>
	/// UITypeEditor that edits a string property in a drop-down multiline text box.
	/// </summary>
	public class MultiLineEditor : UITypeEditor
	{
		public MultiLineEditor() 
		{

		}
		// Edit the value in a drop-down text box
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Without a context instance the default edit style applies, so no drop-down button
			// appears.
			if (context != null && context.Instance != null) return UITypeEditorEditStyle.DropDown;
			return base.GetEditStyle(context);
		}

		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
		{
			// Only edit when there is an instance, a property and a service provider
			if (context != null && context.Instance != null && context.PropertyDescriptor != null	&& provider != null)
			{
				// Set up a multiline text box
				TextBox txtBox = new TextBox();
				txtBox.Multiline = true;
				txtBox.ScrollBars = ScrollBars.Both;
				txtBox.AcceptsReturn = true;
				txtBox.AcceptsTab = false; 
				// Height times six grows the default single-line height to about six lines.
				txtBox.Height = txtBox.Height*6; // Capture six lines as default editor size

				// Get the service that we will use to provide this editor.
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService) provider.GetService( typeof(IWindowsFormsEditorService));
				
				// Get ready to read and write the value.
				PropertyDescriptor info = context.PropertyDescriptor;
				
				// Copy the value and show the editor.
				txtBox.Text = Convert.ToString( info.GetValue( context.Instance));	
				// Blocks until the drop-down closes; whatever text remains is returned as the new
				// value.
				edSvc.DropDownControl(txtBox);

				// Return the new value
				return txtBox.Text;
			}
			// Without the needed context the value is returned unchanged.
			return value;
		}
	}
}
