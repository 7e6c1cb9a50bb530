/*
 * Gives the framework a new PackagePropertyPerformer on each createPerformer call, so no performer
 * instance is shared.
 */
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
	public class PackagePropertyPerformerFactory : PerformerFactory
	{
		#region PerformerFactory Members

		public Performer createPerformer()
		{
			return new PackagePropertyPerformer();
		}

		#endregion

	}

}
