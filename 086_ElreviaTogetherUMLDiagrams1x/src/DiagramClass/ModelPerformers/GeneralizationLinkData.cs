using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for GeneralizationLinkData.
	/// </summary>
	public class GeneralizationLinkData : LinkMetaData
	{		
		/// <summary>
		/// Constructor for the GeneralizationLinkData class.
		/// </summary>
		public GeneralizationLinkData() : base("mf:GeneralizationLink" , "mt:design:GeneralizationLink" , "Generalization Link" , "rc:design:GeneralizationLink")
		{
		}
	}
}
