using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// A parameter's "$typeName", kept on its design element (the parameters editor writes it).
	/// Written from its callers (the class model providers).
	/// </summary>
	public class ParameterTypePropertyPerformer : PropertyPerformer
	{
		public ParameterTypePropertyPerformer() : base("$typeName")
		{
		}
	}
}
