/*
 * Metadata for the default class diagram, mt:DefaultClassDiagram under mf:defaultDiagram, adding
 * rc:Module, rc:ClassHelper and rc:ClassOf as ClassDiagramData does.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	internal class DefaultClassDiagramData : DiagramMetaData
	{
		public DefaultClassDiagramData() : 
			base("mf:defaultDiagram", "mt:DefaultClassDiagram", "Package Diagram", "Package Diagram")
		{
			addChild("rc:Module");
			addChild("rc:ClassHelper");
			addChild("rc:ClassOf");
		}
	}
}
