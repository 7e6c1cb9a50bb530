using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for DependencyLinkData.
	/// </summary>
	public class DependencyLinkData : LinkMetaData
	{		
		/// <summary>
		/// Constructor for the DependencyLinkData class.
		/// </summary>
		public DependencyLinkData() : base("Dependency Link" , "rc:design:DependencyLink")
		{			
		}
	}
}
