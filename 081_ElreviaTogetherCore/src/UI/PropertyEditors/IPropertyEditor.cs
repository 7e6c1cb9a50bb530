///*********************************-*
/// file: IPropertyEditor.cs
/// 
/// Purpose: 
///  Defines an interface of a tree node, which represents a property of TDE element,
///  is translated into its specific version and displayed in the proper property editor.
/// ****************************-*/

using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Core.UI.PropertyEditors
{
	/// <summary>
	/// Defines an interface of an element responsible for the way a property is edited.
	/// </summary>

	public interface IPropertyEditor
	{
		/// <summary>
		/// Executes a type specific editor action
		/// </summary>
		/// <param name="nPropId"> Property Id </param>
		string Execute(int nPropId, Selection.IObjectPropertiesGate objPropGate);
	}
}
