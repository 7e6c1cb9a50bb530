using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using UniqueNameDescriptor = Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor;
using Entity = Elrevia.Together.OpenAPI3.Model.Elements.Entity;
using PerformerAction = Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    /// This abstract class is default implementation of IPerformer for create node.
    /// </summary>
    public abstract class BasicCreateNodePerformer : BasicCreatePerformer
    {
        /// <summary>
        /// Creates model element of the kind Node&lt;backward><link Elrevia.Together.OpenAPI3.Model.Elements.Entity (Entity), 'parent'&lt;backward>, which instance is to be created.
        /// </summary>
        /// <param name="parent">The parent parameter denotes parent element</param>
        /// <param name="childMetaclass">The childMetaclass param denotes element metaclass</param>
        /// <param name="template">The template param represents the initial state of the new element. Can be null</param>
        /// <returns>UniqueNameDescriptor of newly created entity &lt;optional>if 'parent' accept the entity, empty string or null otherwise</returns>
        protected abstract UniqueNameDescriptor Create(Entity parent, String childMetaclass, Entity template);


        /// <summary>
        /// Handles the CanCreate/Create actions for nodes; other actions are passed to the base class.
        /// </summary>
        /// <param name="nAction">The performerAction parameter is dot operation for <link BasicCreateNodePerformer (BasicCreateNodePerformer). This class handles CAN_CREATE/CREATE opreations.</param>
        /// <param name="data">The data parameter can contain different data. E.g. parent entity, element metaclass and template element.</param>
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
                    res = CanCreate(data[0] as Entity, data[1] as string, data[2] as Entity);
                    break;
                case PerformerAction.Create:
                case PerformerAction.FIND_UIN_ENTRY:
                    res = Create(data[0] as Entity, data[1] as string, data[2] as Entity);
                    break;
                default:
                    base.Perform(nAction, data);
                    break;
            }
            return res;
        }


        /// <param name="parent">The parent parameter denotes parent element.</param>
        /// <param name="childMetaclass">The childMetaclass parameter denotes new element metaclass.</param>
        /// <param name="template">The template parameter represents the initial state of the new element.Can be null.</param>
        /// Determines if the given child entity can be created in the given parent.
        /// <returns>If new element's model support other element.</returns>
        protected virtual bool CanCreate(Entity parent, String childMetaclass, Entity template)
        {
            if (template != null)
            {
                // A template that carries an SciElement object is accepted at once. This skips
                // both the read-only check and the metaclass check.
                if (template.getObjectPropertyValue("SciElement") != null)
                {
                    return true;
                }
            }
            MetaInfo parentInfo = ModelAccess.getInstance().getMetaInfo(parent.getPropertyValue("$registrationClass"));
            // When the parent's registration class has no meta info, nothing can be created in it.
            if (parentInfo == null)
            {
                return false;
            }
            return CanCreate(parent) && parentInfo.canHaveChildNode(childMetaclass);
        }
    }
}
