namespace Elrevia.Together.ModelPerformers.Properties
{
	/// <summary>
	/// Property performer for elements of the Struct kind.
	/// </summary>
	public class StructPropertyPerformer            :    ClassPropertyPerformer
	{
        /// <summary>
        /// Simple constructor.
        /// </summary>
        public StructPropertyPerformer()
        {
        }
    }
}
