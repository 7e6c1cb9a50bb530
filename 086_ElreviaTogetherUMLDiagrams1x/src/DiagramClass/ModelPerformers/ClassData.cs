using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for ClassData.
	/// </summary>
	internal class ClassData : NodeMetaData
	{
		/// <summary>
		/// Constructor for the ClassData class.
		/// </summary>
		public ClassData() : this( "mf:design:Classifier", "mt:design:Class", "Class", "rc:design:Class" )
		{
		}

		/// <summary>
		/// Constructor for the ClassData class taking some data descriptions as parameters.
		/// </summary>
		/// <param name="metaFamily">The metafamily of the model element.</param>
		/// <param name="metaType">The metatype of the model element.</param>
		/// <param name="metaclass">The metaclass of the model element.</param>		
		/// <param name="regClass">The implicit registry of the model element.</param>
		protected ClassData( string metaFamily, string metaType, string metaclass, string regClass ) : base( metaFamily, metaType, metaclass, regClass)
		{
			// Nested classes, interfaces and association classes make a class a container as well
			// as a classifier.
			addChild("rc:design:Attribute");
			addChild("rc:design:Operation");
			addChild("rc:design:Constructor");
			addChild("rc:design:Class");
			addChild("rc:design:AssociationClass");
			addChild("rc:design:AssociationClassLinkAspect");
			addChild("rc:design:Interface");

			// AssociationClassData reuses this constructor, so every rule added here applies to
			// association classes as well.
			addOutgoing("Note Link"  , new string[] { "Note" });

			// Generalization and implementation accept the same three classifier kinds. Which
			// generalization metaclass applies is decided later by the link helper.
			addOutgoing("rc:design:GeneralizationLink" , new string[] { "rc:design:Class" ,
																	"rc:design:Interface" , 
																	"rc:design:AssociationClass" });
			addOutgoing("rc:design:ImplementationLink" , new string[] { "rc:design:Class" ,
																	"rc:design:Interface" , 
																	"rc:design:AssociationClass" });
			addOutgoing("rc:design:AssociationLink"    , new string[] { "rc:design:Class" , 
																	"rc:design:Interface" , 
																	"rc:design:AssociationClass" });

			// Dependency is the only class link that may also reach objects and packages.
			addOutgoing("rc:design:DependencyLink"     , new string[] { "rc:design:Class" , 
																	"rc:design:Interface" ,
																	"rc:design:AssociationClass" ,	
																	"Object" , 
																	"rc:design:Namespace" });
			// Only association and dependency may link a class to itself. Generalization and
			// implementation to self are not registered.
			addSelfLink("rc:design:AssociationLink");
			addSelfLink("rc:design:DependencyLink");
		}
	}
}
