/*
 * Base modal editor for connection strings. EditValue wraps the prompt in component-change
 * notifications. PromptForConnectionString converts the value to OLE DB form, lets
 * IDbInteropServices prompt the user, then converts the answer back. Subclasses supply the
 * provider-specific object through CreateConnectionStringObject. Exceptions are shown to the user
 * and the value returned.
 */
namespace Microsoft.VSDesigner.Data.Design
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using Elrevia.Studio.TypeMappings;
	using Elrevia.Studio.Vcl;

	internal abstract class DbConnectionStringEditor: UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if ((context != null) && (context.Instance != null))
			{
				try
				{
					IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
					// A false OnComponentChanging means the change is not allowed, so no prompt is
					// shown.
					if ((edSvc != null) && context.OnComponentChanging())
					{
						// Bring up the designer for connection strings
						value = PromptForConnectionString(provider, edSvc, (string)value);
						context.OnComponentChanged();
					}
				}
				catch (Exception ex)
				{
					DesignerUtil.ShowException(provider, ex);
				}
			}
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			return UITypeEditorEditStyle.Modal;
		}

		protected virtual string PromptForConnectionString(IServiceProvider provider, IWindowsFormsEditorService editorService, string initialConnectionString)
		{	
			IDbInteropServices interopServices = (IDbInteropServices)provider.GetService(typeof(IDbInteropServices));
			// Without the interop service the property is set to an empty string.
			if (interopServices == null)
				return String.Empty;

			OleDbConnectionString oleDbConStr = new OleDbConnectionString();
			ConnectionString conStr = CreateConnectionStringObject(initialConnectionString);
			
			oleDbConStr.InitFrom(conStr);
			string newConStr = oleDbConStr.ToString();
			
			// The user edits the OLE DB form; the edited text is then copied back into the
			// provider-specific object.
			interopServices.PromptUserForConnection(ref newConStr);
			
			oleDbConStr.SetString(newConStr);
			conStr.InitFrom(oleDbConStr);
			
			return conStr.ToString();
		}
		
		/// <summary>
		/// Returns null here; each concrete editor overrides it with its own provider's type.
		/// </summary>
		protected virtual ConnectionString CreateConnectionStringObject(string initialString) {
			return null;
		}
	}
}
