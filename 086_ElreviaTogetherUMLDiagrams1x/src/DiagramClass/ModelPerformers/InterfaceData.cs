/*
 * Describes interfaces, registered by MDModelProvider, with the same member child kinds as
 * ClassData but narrower link rules. Nested classes and interfaces are not listed as children,
 * unlike in ClassData.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for InterfaceData.
	/// </summary>
	internal class InterfaceData : NodeMetaData
	{
		/// <summary>
		/// Construtcor for the InterfaceData class.
		/// </summary>
		public InterfaceData() : base( "mf:design:Classifier", "mt:design:Interface",  "Class", "rc:design:Interface" )
		{
			addChild("rc:design:Attribute");
			addChild("rc:design:Operation");
			addChild("rc:design:Constructor");

			addOutgoing("Note Link"  , new string[] { "Note" });

			// Generalization and implementation links from an interface may only target
			// interfaces, where ClassData also allows classes and association classes.
			addOutgoing("rc:design:GeneralizationLink" , new string[] { "rc:design:Interface" });
			addOutgoing("rc:design:ImplementationLink" , new string[] { "rc:design:Interface" });
			addOutgoing("rc:design:AssociationLink"    , new string[] { "rc:design:Class" , 
																	"rc:design:Interface" ,
																	"rc:design:AssociationClass" });
			// Dependencies may reach the same targets as from a class, including objects and
			// packages.
			addOutgoing("rc:design:DependencyLink"     , new string[] { "rc:design:Class" , 
																	"rc:design:Interface" ,
																	"rc:design:AssociationClass" ,	
																	"Object" , 
																	"rc:design:Namespace" });
			addSelfLink("rc:design:AssociationLink");
			addSelfLink("rc:design:DependencyLink");
		}
	}
}
