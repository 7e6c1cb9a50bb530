/*
 * After an entity is moved, resets the dependency participants recorded against its old uin.
 * Nothing happens when the moved entity or the old uin is null. The old parent and post reference
 * are not used.
 */
using Elrevia.Together.InternalAPI.SciService;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.SCI;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.ModelPerformers.CopyPaste
{
    public class SciPostMovePerformer : BasicPostMovePerformer
    {
        public SciPostMovePerformer()
        {
        }

        protected override void PostMove(Entity movedEntity, string oldUin, Entity oldParent, Reference postReference)
        {
            if ((movedEntity == null) || (oldUin == null))
                return;
            DMPerformerUtil.ResetDependencyParticipants(movedEntity, oldUin);
        }
    }
}
