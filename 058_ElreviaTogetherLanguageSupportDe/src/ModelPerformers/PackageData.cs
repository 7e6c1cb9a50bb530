/*
 * Node metadata for rc:Namespace under mf:Namespace, adding rc:ClassHelper and rc:ClassOf through
 * addChild.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	public class PackageData : NodeMetaData
	{
		public PackageData() : 
			base("mf:Namespace", "mt:Namespace", "Package", "rc:Namespace")
		{
			addChild("rc:ClassHelper");
			addChild("rc:ClassOf");
		}
	}
}
