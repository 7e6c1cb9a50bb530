/*
 * Describes the node that stands for an association class's link, a kind that ClassData,
 * PackageData, ProjectData and the default class diagram accept as a child.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for AssociationClassLinkAspectData.
	/// </summary>
	internal class AssociationClassLinkAspectData : NodeMetaData
	{
		/// <summary>
		/// Constructor for the AssociationClassLinkAspectData class.
		/// </summary>
		public AssociationClassLinkAspectData() : base( "mf:design:Classifier", "mt:design:AssociationClassLinkAspect", "AssociationClassLinkAspect", "rc:design:AssociationClassLinkAspect", true )
		{
			addOutgoing("Note Link"  , new string[] { "Note" });
			// Association end links may run from this node to the three classifier kinds.
			addOutgoing("rc:design:association_end" , new string[] { "rc:design:Class" ,
																	 "rc:design:Interface" , 
																	 "rc:design:AssociationClass" });
		}
	}
}
