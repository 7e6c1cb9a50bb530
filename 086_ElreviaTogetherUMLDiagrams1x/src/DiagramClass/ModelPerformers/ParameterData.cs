using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for ParameterData.
	/// </summary>
	internal class ParameterData : NodeMetaData
	{
		/// <summary>
		/// Constructor for the ParameterData class.
		/// </summary>
		public ParameterData() : base("Parameter" , true)
		{
			// A parameter links only to its type. The flag passed to base is shared with
			// ValueSpecificationData.
			addOutgoing("TypeLink" , Types.Classifier );
		}
	}
}
