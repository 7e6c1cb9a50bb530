using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Entity=Elrevia.Together.OpenAPI3.Model.Elements.Entity;
using PerformerAction=Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction;
using UniqueNameDescriptor=Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    /// This abstract class is default implementation of IPerformer for create link.
    /// </summary>
    public abstract class BasicCreateLinkPerformer : BasicCreatePerformer
    {
        /// <summary>
        /// Creates model element of the Link&lt;backward><link Elrevia.Together.OpenAPI3.Model.Elements.Entity (Entity), 'parent'&lt;backward>, which instance is to be created.
        /// </summary>
        /// <param name="parent">The parent parameter denotes parent element</param>
        /// <param name="childMetaclass">The childMetaclass param denotes element metaclass</param>
        /// <param name="template">The template param represents the initial state of the new element. Can be null</param>
        /// <returns>UniqueNameDescriptor of newly created entity &lt;optional>if 'parent' accept the entity, empty string or null otherwise.</returns>
        protected abstract UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination);


        /// <summary>
        /// Handles the CanCreate/Create actions for links; other actions are passed to the base class.
        /// </summary>
        /// <param name="nAction">The performerAction parameter is dot operation for <link BasicCreateLinkPerformer (BasicCreateLinkPerformer). This class handles CAN_CREATE/CREATE opreations.</param>
        /// <param name="data">The data parameter can contain different data. E.g. parent entity, element metaclass, template element, source entity and destination entity.</param>
        /// <returns>The result of CanCreate() or Create() method in object form.</returns>
        public override Object Perform(PerformerAction nAction, params Object[] data)
        {
            // Every action other than CanCreate and Create returns true, and the result of the
            // base class is thrown away.
            object res = true;
            switch (nAction)
            {
                case PerformerAction.CanCreate:
                case PerformerAction.LINK:
                    // data[3] is the source entity and data[4] is the destination entity.
                    res = CanCreate(data[0] as Entity, data[1] as string, data[2] as Entity, data[3] as Entity, data[4] as Entity);
                    break;
                case PerformerAction.Create:
                case PerformerAction.FIND_UIN_ENTRY:
                    res = Create(data[0] as Entity, data[1] as string, data[2] as Entity, data[3] as Entity, data[4] as Entity);
                    break;
                default:
                    base.Perform(nAction, data);
                    break;
            }
            return res;
        }

        /// <summary>
        /// Determines if the given child entity can be created in the given parent.
        /// </summary>
        /// <param name="parent"> The <link Elrevia.Together.OpenAPI3.Model.Elements.Entity (Entity) into which the new element is about to be created </param>
        /// <param name="childMetaclass"> The new element's metaclass</param>
        /// <param name="template"> The template, if any, that may provide default implementation for the new entity </param>
        /// <param name="source"> The link's  <link Elrevia.Together.OpenAPI3.Model.Elements.Entity (source) participant</param>
        /// <param name="destination"> The link's  <link Elrevia.Together.OpenAPI3.Model.Elements.Entity (destination) participant</param>
        /// <returns>If new element's model support other element.</returns>
        protected virtual bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
        {
            // A link cannot be created without a source.
            if (source == null)
            {
                return false;
            }
            MetaInfo srcInfo = ModelAccess.getInstance().getMetaInfo(source.getPropertyValue("$registrationClass"));
            // The source metaclass must accept this link kind, and the parent must not be
            // read-only. A null destination skips the checks that follow, so a link with no end
            // yet can pass.
            bool res = srcInfo != null && CanCreate(parent) && srcInfo.canBeLinkSource(childMetaclass);
            if (res && destination != null)
            {
                res = srcInfo.canBeLinked(childMetaclass, destination.getPropertyValue("$registrationClass"));
                // A link whose destination is the parent itself is allowed only if the source
                // metaclass allows self links.
                if (res && destination == parent && !srcInfo.canBeSelfLinked(childMetaclass))
                {
                    res = false;
                }
            }
            return res;
        }
    }
}
