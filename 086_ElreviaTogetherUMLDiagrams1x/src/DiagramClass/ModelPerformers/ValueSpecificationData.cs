using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for ValueSpecificationData.
	/// </summary>
	internal class ValueSpecificationData : NodeMetaData
	{
		/// <summary>
		/// Constructor for the ValueSpecificationData class.
		/// </summary>
		public ValueSpecificationData() : base( "ValueSpecification" , true)
		{
		}
	}
}
