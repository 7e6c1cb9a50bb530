/*
 * Describes the attribute element kind, which ClassData and InterfaceData add as a child, and the
 * links an attribute may start.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for AttributeData.
	/// </summary>
	internal class AttributeData : NodeMetaData
	{
		/// <summary>
		/// Constructor for the AttributeData class.
		/// </summary>
		public AttributeData() : base("mf:design:Attribute", "mt:design:Attribute" , "Attribute" , "rc:design:Attribute" )
		{
			// Redefines and subsets links may only target other attributes.
			addOutgoing("RedefinesLink20" , new string[] { "rc:design:Attribute" });
			addOutgoing("SubsetsLink20"   , new string[] { "rc:design:Attribute" });
			// The type link takes its targets from the shared Types.Classifier list.
			addOutgoing("TypeLink"        , Types.Classifier );
		}
	}
}
