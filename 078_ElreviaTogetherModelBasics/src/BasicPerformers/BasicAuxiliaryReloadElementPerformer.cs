using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Entity=Elrevia.Together.OpenAPI3.Model.Elements.Entity;
using PerformerAction=Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction;
using UniqueNameDescriptor=Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    ///  This class defines performer to reload an entity.
    /// </summary>
    public abstract class BasicAuxiliaryReloadElementPerformer : IPerformer
    {
        /// <summary>
        /// Reloads element.
        /// </summary>
        /// <param name="entity">The entity entity. This element will be viewed and loaded if possibly.</param>
        /// <param name="primaryDescriptor">The primaryDescriptor UNiqueNameDescriptor. Specifies UniqueNameDescriptor of element entity.'</param>
        /// <returns>UniqueNameDescriptor of new element created from the entity entity. null if the entity incorrect.</returns>
        protected abstract UniqueNameDescriptor Reload(Entity entity, UniqueNameDescriptor primaryDescriptor);


        /// <summary>
        /// Performs different actions by calling one of these methods: reload() for passed performer action.
        /// </summary>
        /// <param name="nAction">The action parameter represents passed perfromer action.</param>
        /// <param name="data">The data parameter containes parameters.</param>
        public virtual Object Perform(PerformerAction nAction, params Object[] data)
        {
            // Any action other than Reload returns null.
            object res = null;
            switch (nAction)
            {
                case PerformerAction.Reload:
                    // data[0] is the entity and data[1] is its descriptor.
                    res = Reload(data[0] as Entity, data[1] as UniqueNameDescriptor);
                    break;
            }
            return res;
        }
    }
}
