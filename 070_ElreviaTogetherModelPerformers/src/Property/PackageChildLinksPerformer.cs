/*
 * Supplies the child links of a package. The factory returns a new PackageChildLinksPerformer,
 * whose DoGet passes the entity to the inherited DetectDesignDependencies.
 */
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelPerformers.Property
{
	public class PackageChildLinksPerformerFactory : PerformerFactory
	{
		#region PerformerFactory Members

		public Performer createPerformer()
		{
			return new PackageChildLinksPerformer();
		}

		#endregion
	}
	
	public class PackageChildLinksPerformer : SciChildLinksPerformer
	{
		protected override void DoGet(Entity objEntity)
		{
			DetectDesignDependencies(objEntity);
		}
	}
}
