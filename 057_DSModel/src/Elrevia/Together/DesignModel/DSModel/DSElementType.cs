namespace Elrevia.Together.DesignModel.DSModel
{
	/**********
	 * Kinds of design model elements. Might be used to tell elements from diagrams,
	 * when handling an IDSElement object. 
	 */
	public enum DSElementType
	{
		/// <summary>
		/// Element or diagram kind, used to tell the two apart when handling an IDSElement.
		/// </summary>
		Element,
		Diagram
	}
}
