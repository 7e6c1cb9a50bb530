/*
 * After an entity is deleted, its SCI counterpart is looked up; if that counterpart is a namespace
 * already flagged deleted, its model folder is removed.
 */
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers
{
	public class PostDeleteNamespacePerformer : BasicPostDeletePerformer
	{
		protected override void PostDelete(Entity entity)  
		{
			SciNamespace sciNamespace = SciHelper.FindSciElement(entity) as SciNamespace;

			// Non-namespace elements, and namespaces not yet flagged deleted, are left alone.
			if((sciNamespace != null) && (sciNamespace.Deleted))
			{
				SciUtils.DeleteNamespaceModelFolder(sciNamespace);
			}
		}
	}
}
