/*
 * Metadata for the mt:ClassDiagram diagram, given null as its first argument, adding rc:Module,
 * rc:ClassHelper and rc:ClassOf via addChild.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	internal class ClassDiagramData : DiagramMetaData
	{
		public ClassDiagramData() : 
			base(null, "mt:ClassDiagram", "Class Diagram", "Class Diagram")
		{
			addChild("rc:Module");
			addChild("rc:ClassHelper");
			addChild("rc:ClassOf");
		}
	}
}
