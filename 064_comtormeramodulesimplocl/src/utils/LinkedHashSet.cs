namespace elrevia.alrera.ocl.utils
{
	/// <summary>
	/// The insertion-ordered set the model adapter hands to the OCL library.
	/// </summary>
	public class LinkedHashSet : java.util.LinkedHashSet
	{
	}
}
