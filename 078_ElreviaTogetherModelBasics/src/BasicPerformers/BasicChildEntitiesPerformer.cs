using System;
using System.Collections;
using static Elrevia.Together.DesignModel.DSModel.DSUtils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Entity=Elrevia.Together.OpenAPI3.Model.Elements.Entity;
using IDSDiagramElement=Elrevia.Together.DesignModel.DSModel.IDSDiagramElement;
using PerformerAction=Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    ///  The base class for child entities processing performer.
    /// </summary>
    public abstract class BasicChildEntitiesPerformer : IPerformer
    {
        /// <summary>
        /// Binds model element.
        /// </summary>
        /// <param name="entity"></param>
        protected abstract void bindModelElement(Entity entity);


        /// <summary>
        /// Performs different actions.
        /// </summary>
        /// <param name="nAction">The performerAction parameter.</param>
        /// <param name="data">The cData parameter.</param>
        /// <returns>Enumerator of found children, null otherwise.</returns>
        public virtual Object Perform(PerformerAction nAction, params Object[] data)
        {
            // Only child-node and child-link queries make a result. BeforeCommit and any other
            // action return null.
            ICollection children = null;
            switch (nAction)
            {
                case PerformerAction.GetChildNodes:
                    // The unboxing cast throws if data[1] is null or not a bool.
                    children = GetChildNodes(data[0] as Entity, (bool)data[1]);
                    break;
                case PerformerAction.GetChildLinks:
                    children = GetChildLinks(data[0] as Entity, (bool)data[1]);
                    break;
                case PerformerAction.GET_CHILDREN_PROPERTY:
                    // 085's model fetches an entity's children, nodes and links alike, under this action.
                    ArrayList all = new ArrayList();
                    ICollection nodes = GetChildNodes(data[0] as Entity, (bool)data[1]);
                    ICollection links = GetChildLinks(data[0] as Entity, (bool)data[1]);
                    if (nodes != null) all.AddRange(nodes);
                    if (links != null) all.AddRange(links);
                    children = (nodes == null && links == null) ? null : all;
                    break;
                case PerformerAction.BeforeCommit:
                    BeforeCommit(data[0] as Entity);
                    break;
            }
            // A null collection from a subclass gives null, not an empty enumerator.
            if (children != null)
            {
                return new UniqueNameDescriptorEnumerator(children);
            }
            return null;
        }


        /// <summary>
        /// Gets child nodes for a given entity.
        /// </summary>
        /// <param name="parent">The parent  <link Elrevia.Together.OpenAPI3.Model.Elements.Entity (Entity) parameter. The parent entity.</param>
        /// <param name="onlyNew">The onlyNew parameter. 'True' if only new copied children are required.</param>
        /// <returns> The collection, containing  <link Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor (UniqueNameDescriptor) entities.</returns>
        protected virtual ICollection GetChildNodes(Entity parent, bool onlyNew)
        {
            // By default no children are reported, so Perform returns null.
            return null;
        }


        /// <summary>
        /// Gets child links for a given entity.
        /// </summary>
        /// <param name="parent">The parent  <link Elrevia.Together.OpenAPI3.Model.Elements.Entity (Entity) parameter. The parent entity.</param>
        /// <param name="onlyNew">The onlyNew parameter. 'True' if only new copied children are required.</param>
        /// <returns> The collection, containing  <link Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor (UniqueNameDescriptor) entities.</returns>
        protected virtual ICollection GetChildLinks(Entity parent, bool onlyNew)
        {
            return null;
        }


        /// <summary>
        /// Binds the new created entity.
        /// </summary>
        /// <param name="newEntity">The newEntity parameter.New created Entity.</param>
        protected virtual void BeforeCommit(Entity newEntity)
        {
            bindModelElement(newEntity);
        }


        /// <summary>
        /// Resolves link participants.
        /// </summary>
        /// <param name="dsElement">The dsElement parameter contains link participants.</param>
        protected void ResolveLinkParticipants(IDSDiagramElement dsElement)
        {
            // The lookups below throw away their results. They only make findElement run for both
            // link ends. A null end is skipped.
            string sourceUin = dsElement.getSource();
            string destUin   = dsElement.getDestination();

            if (sourceUin != null)
            {
                ModelAccess.getInstance().findElement(UinHelper.getUin(sourceUin));
            }

            if (destUin != null)
            {
                string uin = null;
                // When a referenced entity type is set, the destination uin is built with that
                // type.
                if (dsElement.getReferencedEntityType() != null)
                {
                    uin = UinHelper.getUin(destUin, dsElement.getReferencedEntityType());
                }
                else
                {
                    uin = UinHelper.getUin(destUin);
                }
                ModelAccess.getInstance().findElement(uin);
            }
        }
    }
}
