using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Entity = Elrevia.Together.OpenAPI3.Model.Elements.Entity;
using PerformerAction = Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    /// This abstract class is default implementation of IPerformer for pre delete element.
    /// </summary>
    public abstract class BasicPreDeletePerformer : IPerformer
    {
        /// <summary>
        /// The method is called before removing. The element to be removed is passed as a parameter.
        /// </summary>
        /// <param name="entity">The <link Elrevia.Together.OpenAPI3.Model.Elements.Entity (entity) to be removed.</param>
        protected abstract void PreDelete(Entity entity);


        /// <summary>
        /// The method is called according to performer action.
        /// </summary>
        /// <param name="nAction">The performerAction parameter specifies <link PerformerAction (PerformerAction) of the tool</param>
        /// <param name="data">The data parameter specifies the element to be deleted</param>
        /// <returns>Always null.</returns>
        public virtual Object Perform(PerformerAction nAction, params Object[] data)
        {

            // Only Delete runs PreDelete (085's launcher sends it AFTER_DELETE_ENTITY). The result
            // is always null.
            switch (nAction)
            {
                case PerformerAction.Delete:
                case PerformerAction.AFTER_DELETE_ENTITY:
                    PreDelete(data[0] as Entity);
                    break;
            }
            return null;
        }
    }
}
