using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for ObjectData.
	/// </summary>
	internal class ObjectData : NodeMetaData
	{
		/// <summary>
		/// Constructor for the ObjectData class.
		/// </summary>
		public ObjectData() : base( "Object" )
		{
			// An object may depend on classifiers or packages but not on other objects. Notes are
			// reached only through Note Link.
			addOutgoing("rc:design:DependencyLink" , new string[] { "rc:design:Class" , 
																	"rc:design:Interface" ,
																	"rc:design:AssociationClass" ,	
																	"rc:design:Namespace" });
			addOutgoing("Note Link"  , new string[] { "Note" });
		}		
	}
}
