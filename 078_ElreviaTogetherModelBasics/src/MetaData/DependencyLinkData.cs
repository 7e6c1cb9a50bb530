/*
 * Declares the link metadata named "Dependency Link" with five properties. Only "$name" is added
 * with a true flag; the label, stereotype and role properties are added with false.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelBasics.MetaData
{
	/// <summary>Metadata for diagram dependency link.</summary>
	public class DependencyLinkData: LinkMetaData
	{
		public DependencyLinkData() : base("Dependency Link")
		{
			addProperty("$name",true);
			addProperty("@label",false);
			addProperty("@stereotype",false);
			addProperty("@clientRole",false);
			addProperty("@supplierRole",false);
		}//DependencyLinkData
	}//DependencyLinkData
}
