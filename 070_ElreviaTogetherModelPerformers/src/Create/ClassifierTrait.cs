namespace Elrevia.Together.ModelPerformers.Create
{
	/// <summary>
	/// Marks a create performer whose element is a classifier: SciCreateNodePerformer.CanCreate
	/// then also asks the code parent whether a new type of the performer's kind can be pasted there.
	/// </summary>
	public interface ClassifierTrait
	{
	}
}
