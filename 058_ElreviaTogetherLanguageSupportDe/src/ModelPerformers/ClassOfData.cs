/*
 * Node metadata for rc:ClassOf under mt:Class; it adds no children and only an outgoing Note Link
 * to Note.
 */
namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	
	public class ClassOfData : NodeMetaData
	{
      public ClassOfData() : 
         base("mf:Classifier", "mt:Class", "Class", "rc:ClassOf")
      {
            
         addOutgoing("Note Link", new string[] {
            "Note"});  
      }
	}
}
