/*
 * Node metadata for rc:ClassHelper: it adds attribute, operation and property children and lists,
 * per link kind, the registration classes an outgoing link may target.
 */
namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	using System;
	
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	
	public class ClassHelperData : NodeMetaData
	{
      public ClassHelperData() : 
         base("mf:Classifier", "mt:Class", "Class", "rc:ClassHelper")
      {
         addChild("rc:Attribute");
         addChild("rc:Operation");
         addChild("rc:Property");
         // Generalization and implementation both target only rc:ClassHelper and rc:Interface,
         // matching the checks in ClassHelperGeneralizationLinkPerformer.
         addOutgoing("rc:sc:GeneralizationLink", new string[] {
            "rc:ClassHelper",
            "rc:Interface"});
            
         addOutgoing("rc:sc:ImplementationLink", new string[] { 
            "rc:Interface",
            "rc:ClassHelper"});

         // Association targets eight classifier kinds but not modules or namespaces.
         addOutgoing("rc:sc:AssociationLink", new string[] { 
            "rc:Class", 
            "rc:ClassHelper",
            "rc:ClassOf",
            "rc:Interface", 
            "rc:Struct", 
            "rc:Enum", 
            "rc:Delegate", 
            "rc:AssociationClass"});
            
         // The design and sc dependency lists hold the same eleven targets, including plain Object
         // and rc:Module; edit both together to keep them equal.
         addOutgoing("rc:design:DependencyLink", new string[] {  
            "rc:Class", 
            "rc:ClassHelper", 
            "rc:ClassOf", 
            "rc:Interface", 
            "Object", 
            "rc:Namespace", 
            "rc:Struct", 
            "rc:Enum",
            "rc:Delegate",
            "rc:Module",
            "rc:AssociationClass"});
      
        addOutgoing("rc:sc:DependencyLink", new string[] {  
            "rc:Class", 
            "rc:ClassHelper", 
            "rc:ClassOf", 
            "rc:Interface", 
            "Object", 
            "rc:Namespace", 
            "rc:Struct", 
            "rc:Enum",
            "rc:Delegate",
            "rc:Module",
            "rc:AssociationClass"});
            
         addOutgoing("Note Link", new string[] {
            "Note"});  
            
         // Association is the only link kind added as a self link here.
         addSelfLink("rc:sc:AssociationLink");
      
      }
	}
}
