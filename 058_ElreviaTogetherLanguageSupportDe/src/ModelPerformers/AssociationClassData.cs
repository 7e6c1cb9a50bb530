/*
 * Node metadata registered as rc:AssociationClass under mf:Classifier with metatype mt:Class,
 * adding rc:ClassHelper and rc:ClassOf through addChild.
 */
namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	
	public class AssociationClassData : NodeMetaData
	{
      public AssociationClassData() : 
         base("mf:Classifier", "mt:Class", "AssociationClass", "rc:AssociationClass")
      {
         addChild("rc:ClassHelper");
         addChild("rc:ClassOf");
      }
	}
}
