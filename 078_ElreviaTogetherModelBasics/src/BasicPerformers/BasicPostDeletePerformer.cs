using System;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Entity = Elrevia.Together.OpenAPI3.Model.Elements.Entity;
using PerformerAction = Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    /// This abstract class is default implementation of IPerformer for post delete element.
    /// </summary>
    public abstract class BasicPostDeletePerformer : IPerformer
    {
        /// <summary>
        /// The method is called during Perform() when the Delete action is chosen. This method will be overrided
        /// in subclasses to implement particular performer's functionality.
        /// </summary>
        /// <param name="entity">The <link Elrevia.Together.OpenAPI3.Model.Elements.Entity (entity) to be removed.</param>
        protected abstract void PostDelete(Entity entity);


        /// <summary>
        /// The method is called according to performer action.
        /// </summary>
        /// <param name="nAction">The performerAction parameter specifies <link PerformerAction (PerformerAction) of the tool</param>
        /// <param name="data">The data parameter specifies the element to be deleted</param>
        /// <returns>Always null.</returns>
        public virtual Object Perform(PerformerAction nAction, params Object[] data)
        {
            // Only Delete runs PostDelete (085's launcher sends it AFTER_DELETE_ENTITY). The result
            // is always null.
            switch (nAction)
            {
                case PerformerAction.Delete:
                case PerformerAction.AFTER_DELETE_ENTITY:
                    PostDelete(data[0] as Entity);
                    break;
            }
            return null;
        }
    }
}
