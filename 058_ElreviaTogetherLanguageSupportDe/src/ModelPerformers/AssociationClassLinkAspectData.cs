/*
 * Node metadata for rc:AssociationClassLinkAspect, shaped like the association-class data but
 * passing an extra true argument to NodeMetaData; it adds rc:ClassHelper and rc:ClassOf.
 */
namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	
	internal class AssociationClassLinkAspectData : NodeMetaData
	{
	  public AssociationClassLinkAspectData() : 
	     base("mf:Classifier", "mt:Class", "AssociationClassLinkAspect", "rc:AssociationClassLinkAspect", true)
	  {
	     addChild("rc:ClassHelper");
         addChild("rc:ClassOf");
	  }
	}
}
