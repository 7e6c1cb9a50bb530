using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for AssociationLinkData.
	/// </summary>
	public class AssociationLinkData : LinkMetaData
	{
		/// <summary>
		/// Constructor for the AssociationLinkData class.
		/// </summary>
		public AssociationLinkData() : base("mf:AssociationLink" , "mt:design:AssociationLink" , "Association Link" , "rc:design:AssociationLink")
		{
		}		
	}
}
