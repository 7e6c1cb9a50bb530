namespace Elrevia.Together.OpenAPI3.Model.Elements
{	
	/// <summary>
	/// Describes one property change as its name plus its value before and after, all as strings.
	/// </summary>
	public interface PropertyChangedDetail
	{
		/// <summary>
		/// Returns the changed property name.
		/// </summary>
		/// <returns>return changed property name</returns>
		string PropertyName
		{
			// This name is the one to use with PropertyMap.getProperty or getPropertyValue.
			get ;
		} // PropertyName

		/// <summary>
		/// Returns the original property value.
		/// </summary>
		/// <returns>return the original property value</returns>
		string OldValue
		{
			get ;
		} // OldValue

		/// <summary>
		/// Returns the new property value.
		/// </summary>
		/// <returns>return the new property value</returns>
		string NewValue
		{
			get ;
		} // NewValue
	}
}
