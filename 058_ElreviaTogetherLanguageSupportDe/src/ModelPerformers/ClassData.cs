/*
 * Node metadata registered as rc:Class with metatype mt:Class, adding rc:ClassHelper and
 * rc:ClassOf through addChild like the struct and package data.
 */
namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	
   public class ClassData : NodeMetaData
   {
      public ClassData() : 
         base("mf:Classifier", "mt:Class", "Class", "rc:Class")
      {
         addChild("rc:ClassHelper");
         addChild("rc:ClassOf");
      }
   }
}
