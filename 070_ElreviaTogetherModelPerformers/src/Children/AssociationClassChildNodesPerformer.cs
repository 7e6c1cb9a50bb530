/*
 * Gives association classes exactly the child nodes that ClassChildNodesPerformer builds for
 * ordinary classes.
 */
namespace Elrevia.Together.ModelPerformers.Children 
{
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.SCI;
	using Elrevia.Together.ModelPerformers.Basics;
	using Elrevia.SCI;

	public class AssociationClassChildNodesPerformer : ClassChildNodesPerformer
	{

	}
}
