using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for ImplementationLinkData.
	/// </summary>
	public class ImplementationLinkData : LinkMetaData
	{
		/// <summary>
		/// Constructor for the ImplementationLinkData class.
		/// </summary>
		public ImplementationLinkData() :base("mf:ImplementationLink" , "mt:design:ImplementationLink" , "Implementation Link" , "rc:design:ImplementationLink")
		{
		}		
	}
}
