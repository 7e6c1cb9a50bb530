///*********************************-*
/// file: IPropertyData.cs
/// 
/// Purpose: 
///  Property data structure
/// **************************************-*/


using Elrevia.Together.Core.UI.PropertyEditors;

using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Core.Selection
{
	/// <summary>
	/// Represents property information.
	/// </summary>

	public interface IPropertyData
	{
		#region methods

		/// <summary>
		/// Gets the name constant of the property.
		/// </summary>
		
		int getName();

		/// <summary>
		/// Gets the display name of the property.
		/// </summary>

		string getDisplayName();

		/// <summary>
		/// Gets the description of the property.
		/// </summary>

		string getDescription();

		/// <summary>
		/// Gets the value of the property
		/// </summary>
		string getValue();

		/// <summary>
		/// Gets the default value of the property
		/// </summary>
		string getDefaultValue();

		/// <summary>
		/// Get the type of PROPERTY_EDITOR
		/// </summary>
		PROPERTY_EDITOR Editor
		{
			// The editor kind decides how a property editor shows and edits this value.
			get;
			// The setter lets the editor kind be changed after the data is built.
			set;
		}

		/// <summary>
		/// Gets if the property is read only
		/// </summary>
		bool IsReadOnly();

		/// <summary>
		/// Gets if the property is visible
		/// </summary>
		bool IsVisible();

		/// <summary>
		/// Sets the value of the property
		/// </summary>
		void SetValue(string sValue);

		#endregion
	}
}
