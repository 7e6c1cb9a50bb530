using System;
using System.Drawing.Design;
using System.ComponentModel;

namespace Elrevia.Together.OpenAPI3.Inspector.Utils
{
	/// <summary>
	/// This adapter adapts external IExternalPropertyEditor to UITypeEditor
	/// </summary>
	public class UITypeEditorAdapter : UITypeEditor
	{
		/// <summary>
		/// Contructs new UItypeEditorAdapter
		/// </summary>
		/// <param name="editor">external editor</param>
		public UITypeEditorAdapter( IExternalPropertyEditor editor )
		{
			this._editor = editor;
		}
   
		/// <summary>
		/// Edit value 
		/// </summary>
		/// <param name="context">type descriptor context</param>
		/// <param name="provider">service provider</param>
		/// <param name="value">value to edit</param>
		/// <returns>edited value, or the original value if editing gave none</returns>
		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value) 
		{
			object result = null;
			if ( _editor != null ) 
			{
				// The external editor works on strings, so the value is turned into text first.
				String val = ( value == null ? null : value.ToString() );
				result = _editor.EditValue( val );
			}
			// A null result keeps the original value, so cancelling an edit changes nothing.
			if ( result != null ) 
			{
				return result;
			}
			return value;
		}
        
		/// <summary>
		/// Used to determine editor style
		/// </summary>
		/// <param name="context">type descriptor context</param>
		/// <returns>modal style for modal editors, none otherwise</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			UITypeEditorEditStyle result = UITypeEditorEditStyle.None;
			if (_editor != null && _editor.EditorType == PropertyEditorType.Modal) 
			{
				result = UITypeEditorEditStyle.Modal;
			}
			return result;
		}
        
		private IExternalPropertyEditor _editor; 
	}
}
