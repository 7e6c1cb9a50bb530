/*
 * Node metadata for rc:Struct with metatype mt:Struct, adding rc:ClassHelper and rc:ClassOf
 * through addChild.
 */
namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	
	public class StructData : NodeMetaData
	{
		public StructData() : 
			base("mf:Classifier", "mt:Struct", "Class", "rc:Struct")
		{
			addChild("rc:ClassHelper");
			addChild("rc:ClassOf");
		}
	}
}
