/*
 * Describes the association class element kind by building on ClassData, whose constructor runs
 * first and supplies the child kinds and a first set of link rules. The calls here register the
 * connector link and repeat the four classifier link kinds, and MDModelProvider registers one
 * instance.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for AssociationClassData.
	/// </summary>
	internal class AssociationClassData : ClassData
	{
		/// <summary>
		/// Constructor for the AssociationClassData class.
		/// </summary>
		public AssociationClassData() : base( "mf:design:Classifier",  "mt:design:AssociationClass",  "AssociationClass", "rc:design:AssociationClass" )
		{
			// Only this kind gets the connector link, and its one allowed target is the link
			// aspect node.
			addOutgoing("rc:design:AssociationClassConnectorAspect" , new string[] { "rc:design:AssociationClassLinkAspect" } );
			addOutgoing("rc:design:GeneralizationLink" , new string[] { "rc:design:Class" , 
																	    "rc:design:Interface" , 
																	    "rc:design:AssociationClass" });
			addOutgoing("rc:design:ImplementationLink" , new string[] { "rc:design:Class" ,
																		"rc:design:Interface" , 
																		"rc:design:AssociationClass" });
			addOutgoing("rc:design:AssociationLink"    , new string[] { "rc:design:Class" , 
																	    "rc:design:Interface" , 
																	    "rc:design:AssociationClass" });
			// Unlike ClassData's dependency list, this one leaves out Object and Namespace
			// targets.
			addOutgoing("rc:design:DependencyLink"     , new string[] { "rc:design:Class" , 
																	    "rc:design:Interface" , 
																	    "rc:design:AssociationClass" });
			addSelfLink("rc:design:AssociationLink");
			addSelfLink("rc:design:DependencyLink");
		}
	}
}
