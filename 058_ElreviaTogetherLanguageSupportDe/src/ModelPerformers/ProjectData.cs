/*
 * Project metadata built on MetaData rather than NodeMetaData, with category Category_Project and
 * a false flag, adding rc:ClassHelper and rc:ClassOf.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	public class ProjectData : MetaData
	{
		public ProjectData() :
				base ("Category_Project", "mf:Project", "mt:Project", "Project", "Project", false)
		{
			addChild("rc:ClassHelper");
			addChild("rc:ClassOf");
		}
	}
}
