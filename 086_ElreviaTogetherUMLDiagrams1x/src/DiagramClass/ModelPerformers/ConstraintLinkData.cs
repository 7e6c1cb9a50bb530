using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for ConstraintLinkData.
	/// </summary>
	internal class ConstraintLinkData : LinkMetaData
	{
		/// <summary>
		/// Constructor for the ConstraintLinkData class.
		/// </summary>
		public ConstraintLinkData() : base("ConstraintLink")
		{
		}
	}
}
