/*
 * Describes constructors with the same meta type and metaclass strings as OperationData, so only
 * the registry string tells the two apart.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for ConstructorData.
	/// </summary>
	internal class ConstructorData : NodeMetaData
	{
		/// <summary>
		/// Constructor for the ConstructorData class.
		/// </summary>
		public ConstructorData() : base("mf::design:Operation", "mt:design:Operation", "Operation", "rc:design:Constructor")
		{
			// Unlike OperationData, constraints are not accepted as children here.
			addChild("Parameter");
			addOutgoing("RaisedExceptionLink" , new string[] { "rc:design:Class" , "rc:design:Interface" }); 
			// Redefines links may target operations as well as constructors.
			addOutgoing("RedefinesLink20"     , new string[] { "rc:design:Operation" , "rc:design:Constructor"} );
			addOutgoing("TypeLink"            , Types.Classifier );
		}
	}
}
