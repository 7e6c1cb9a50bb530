/*
 * Registers diagram viewmaps for the Delphi group: rc:Module uses DelphiModuleViewmap, while
 * rc:ClassHelper and rc:ClassOf each get their own SCClassViewmap instance.
 */
using System;
using Elrevia.Together.DiagramClass.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.LanguageSupport.Delphi.Diagram
{
	/// <summary>
	/// DiagramProvider
	/// </summary>
	internal class DiagramProvider : DiagramExtensionProvider
	{
		// CONSTRUCTORS
		public DiagramProvider(String group) : base(group)
		{
			addViewmap("rc:Module", new DelphiModuleViewmap());
			
			addViewmap("rc:ClassHelper", new SCClassViewmap());
			
			addViewmap("rc:ClassOf", new SCClassViewmap());
		}
	}
}
