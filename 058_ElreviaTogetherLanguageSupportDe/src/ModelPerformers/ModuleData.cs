/*
 * Node metadata for rc:Module with metatype mt:Module: it lists fourteen child registration
 * classes, from classifiers to members, and the targets for each outgoing link kind.
 */
namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	using System;
	
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	
	internal class ModuleData : NodeMetaData
	{
		public ModuleData() : 
			base("mf:Classifier", "mt:Module", "Class", "rc:Module")
		{
			addChild("rc:AssociationClass");
			addChild("rc:AssociationClassLinkAspect");
			addChild("rc:Class");
			addChild("rc:ClassHelper");
			addChild("rc:ClassOf");
			addChild("rc:Interface");
			addChild("rc:Struct");
			addChild("rc:Enum");
			addChild("rc:Delegate");
			addChild("rc:Event");
			addChild("rc:Attribute");
			addChild("rc:Operation");
			addChild("rc:Property");
			addChild("rc:Constructor");
			
			addOutgoing("rc:design:DependencyLink", new string[] {
				"rc:Class", 
				"rc:Interface", 
				"Object", 
				"rc:Namespace", 
				"rc:Struct", 
				"rc:Enum", 
				"rc:Delegate", 
				"rc:Module"});
			
			// Association targets only five classifier kinds, not class helpers, class-of types,
			// association classes or modules.
			addOutgoing("rc:sc:AssociationLink", new string[] {
				"rc:Interface", 
				"rc:Class", 
				"rc:Struct", 
				"rc:Delegate", 
				"rc:Enum"});
				
			// The sc dependency list equals the design dependency list above plus
			// rc:AssociationClass.
			addOutgoing("rc:sc:DependencyLink", new string[] {
				"rc:Class", 
				"rc:Interface", 
				"Object", 
				"rc:Namespace", 
				"rc:Struct", 
				"rc:Enum", 
				"rc:Delegate", 
				"rc:Module",
				"rc:AssociationClass"});
				
			// Notes are reached only through Note Link.
			addOutgoing("Note Link", new string[] {
				"Note"});
		}
	}
}
