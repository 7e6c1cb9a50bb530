using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Meta data for objects  with mt:design:AssociationClassConnectorAspect meta type.
	/// </summary>
	internal class AssociationClassConnectorLinkData : LinkMetaData
	{
		/// <summary>
		/// Constructor for the AssociationClassConnectorLinkData class.
		/// </summary>
		public AssociationClassConnectorLinkData() : base( "mf:AssociationClassConnectorAspect", "mt:design:AssociationClassConnectorAspect", "AssociationClassConnectorAspect", "rc:design:AssociationClassConnectorAspect", true )
		{
		}
	}
}
