/*
 * Before a pasted activity node is moved, deletes each link that
 * ActivityUtils.Model.FindLinksFromAssociatedPartitions returns for its entity, then leaves the
 * move and the returned name descriptor to the base paste performer.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers
{
	internal class ActivityChildPastePerformer : DMPasteNodePerformer
    {
        protected override UniqueNameDescriptor Move(Element element, ref Entity container, Entity template)
        {
            Entity entity = ModelSearchHelper.GetEntity(element);
            Entity[] links = ActivityUtils.Model.FindLinksFromAssociatedPartitions(entity);
            foreach (Entity linkToRemove in links)
            {
                linkToRemove.delete();
            }

            // The links are deleted before base.Move, so the entity reaches its new container
            // without them; container is passed by ref, so any change base.Move makes to it
            // reaches the caller.
            return base.Move(element, ref container, template);
        }
	}
}
