using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for AssociationEndLinkData.
	/// </summary>
	internal class AssociationEndLinkData : LinkMetaData
	{
		/// <summary>
		/// Constructor for the AssociationEndLinkData class.
		/// </summary>
		public AssociationEndLinkData() : base( "mf:AssociationLinkEnd", "mt:design:association_end" , "AssociationEnd" , "rc:design:association_end" )
		{
		}
	}
}
