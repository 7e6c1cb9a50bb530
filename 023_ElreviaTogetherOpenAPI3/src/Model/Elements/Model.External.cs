namespace Elrevia.Together.OpenAPI3.Model.Elements
{
	/// <summary>
	/// The model told of a change made outside it (its callers: 057's design storage properties,
	/// 070's tag properties, 082's hyperlink utilities).
	/// </summary>
	public partial interface Model
	{
		/// <summary>
		/// A property of the element with this id changed outside the model (in the source or the
		/// design storage): the model drops the value it keeps, reads the new one from then on,
		/// and tells its listeners that the element changed.
		/// </summary>
		void ProcessExternalPropertyChange(int id, string propertyName, string newValue);
	}
}
