using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    /// A link's ends, as the model (085's PerformerLauncher) asks a "Link" performer for them:
    /// GET_LINK_SOURCE/GET_LINK_DESTINATION give an end's uin, VERIFY_MOVE_ENTITY and MOVE_ENTITY
    /// (link, new source, new destination) check and set the ends. In no file; written from its
    /// subclasses in 070 (the code model's link performers) and 078's DMLinkPerformer.
    /// </summary>
    public abstract class BasicLinkPerformer : IPerformer
    {
        public virtual object Perform(PerformerAction nAction, params object[] data)
        {
            switch (nAction)
            {
                case PerformerAction.GET_LINK_SOURCE:
                    return GetSource(data[0] as Element);
                case PerformerAction.GET_LINK_DESTINATION:
                    return GetDestination(data[0] as Element);
                case PerformerAction.VERIFY_MOVE_ENTITY:
                    return CanSetParticipants(data[0] as Entity, data[1] as Entity, data[2] as Entity);
                case PerformerAction.MOVE_ENTITY:
                case PerformerAction.SET_PARTICIPANTS:
                    return SetParticipants(data[0] as Entity, data[1] as Entity, data[2] as Entity);
            }
            return null;
        }

        /// <summary>The uin of the link's source; null when it has none.</summary>
        protected abstract string GetSource(Element link);

        /// <summary>The uin of the link's destination; null when it has none.</summary>
        protected abstract string GetDestination(Element link);

        protected abstract bool CanSetParticipants(Entity link, Entity newSource, Entity newDest);

        protected abstract bool SetParticipants(Entity link, Entity newSource, Entity newDest);
    }
}
