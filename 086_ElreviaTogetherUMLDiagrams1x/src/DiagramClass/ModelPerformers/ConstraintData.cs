/*
 * Describes the constraint element kind, built from its single name, which OperationData,
 * PackageData and ProjectData accept as a child.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for ConstraintData.
	/// </summary>
	internal class ConstraintData : NodeMetaData
	{
		/// <summary>
		/// Constructor for the ConstraintData class.
		/// </summary>
		public ConstraintData() : base("Constraint")
		{
			// A constraint holds value specifications, described in ValueSpecificationData.
			addChild("ValueSpecification");
			addOutgoing("Note Link"  , new string[] { "Note" });
			// Unlike most links here, constraint links may also reach members: operations,
			// constructors and attributes.
			addOutgoing("ConstraintLink" , new string[] { "rc:design:Class" ,
														  "rc:design:Interface" , 
                                                          "rc:design:Operation" ,
                                                          "rc:design:Constructor" , 
                                                          "rc:design:Attribute" , 
														  "rc:design:AssociationClass" } );
		}
	}
}
