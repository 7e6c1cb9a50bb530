/*
 * Describes the default class diagram kind and the element kinds it may hold, and MDModelProvider
 * registers it next to the plain class diagram kind.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for DefaultDesignDiagramClassData.
	/// </summary>
	public class DefaultDesignDiagramClassData : DiagramMetaData
	{
		/// <summary>
		/// Constructor for the DefaultDesignDiagramClassData class.
		/// </summary>
		public DefaultDesignDiagramClassData() : base( "mf:defaultDiagram" , "mt:DefaultDesignClassDiagram" , "Class Diagram" , "rc:Design Package Diagram")
		{
			addChild("rc:design:Namespace");
			addChild("rc:design:Class");
			addChild("rc:design:Interface");
			addChild("rc:design:AssociationClass");
			addChild("rc:design:AssociationClassLinkAspect");
			// This registry string is the one DesignDiagramClassData passes, so class diagrams can
			// sit inside the default one; the lines after it admit other diagram kinds.
			addChild("rc:Design Class Diagram");
			addChild("Activity Diagram");
			addChild("Component Diagram");
			addChild("Deployment Diagram");
			addChild("State Diagram");
			addChild("Use Case Diagram");
			addChild("rc:Sequence Diagram");
			addChild("rc:Collaboration Diagram");
		}
	}
}
