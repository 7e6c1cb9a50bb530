/*
 * Describes operations, their child kinds and the links they may start; MDModelProvider registers
 * it.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for OperationData.
	/// </summary>
	internal class OperationData : NodeMetaData
	{
		/// <summary>
		/// Constructor for the OperationData class.
		/// </summary>
		public OperationData() : base("mf::design:Operation", "mt:design:Operation" , "Operation" , "rc:design:Operation")
		{
			addChild("Parameter");
			// Operations accept constraints as children, which ConstructorData does not.
			addChild("Constraint");
			// Raised exception links may target only classes and interfaces.
			addOutgoing("RaisedExceptionLink" , new string[] { "rc:design:Class" , "rc:design:Interface"});
			addOutgoing("RedefinesLink20"     , new string[] { "rc:design:Operation" , "rc:design:Constructor"} );
			addOutgoing("TypeLink"            , Types.Classifier );
		}
	}
}
