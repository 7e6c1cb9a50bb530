/*
 * Describes packages, the namespace kind, and what they may contain; listing the namespace
 * registry among its own children lets packages nest.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for PackageData.
	/// </summary>
	internal class PackageData : NodeMetaData
	{
		/// <summary>
		/// Constructor for the PackageData class.
		/// </summary>
		public PackageData() : base( "mf:design:Namespace", "mt:design:Namespace", "Package", "rc:design:Namespace" )
		{
			addChild( "rc:design:Namespace" );
			addChild( "rc:design:Class" );
			addChild( "rc:design:Interface" );
			addChild( "rc:design:AssociationClass" );
			addChild( "rc:design:AssociationClassLinkAspect" );
			addChild( "Object" );
			addChild( "Constraint" );
			// Notes are accepted here, unlike in ProjectData.
			addChild( "Note" );			
			// Dependencies from a package may reach classifiers or other packages, but not
			// objects.
			addOutgoing("rc:design:DependencyLink" , new string[] { "rc:design:Class" ,
																	"rc:design:Interface" ,
																	"rc:design:AssociationClass" , 
																	"rc:design:Namespace" });

		}
	}
}
