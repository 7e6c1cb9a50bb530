using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Entity = Elrevia.Together.OpenAPI3.Model.Elements.Entity;
using PerformerAction = Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    /// This class is default implementation of performer for remove operation.
    /// </summary>
    public abstract class BasicDeletePerformer : IPerformer
    {
        /// <summary>
        /// Determines if the given element can be deleted from its parent and the browser tree.
        /// </summary>
        /// <param name="entity"> The <link Elrevia.Together.OpenAPI3.Model.Elements.Entity (Entity) to be deleted</param>
        /// <returns>if the element can be removed</returns>
        protected virtual bool CanDelete(Entity entity)
        {
            // Deletion is allowed by default.
            return true;
        }


        /// <summary>
        /// Performs the actions associated with the removal of the element from the model.
        /// The event will not be fired if <link Elrevia.Together.OpenAPI3.Model.Elements.VetoException (VetoException) is thrown.
        /// </summary>
        /// <param name="entity"> The <link Elrevia.Together.OpenAPI3.Model.Elements.Entity (Entity) to be deleted</param>
        protected virtual bool Delete(Entity entity)
        {
            // By default Delete reports false and does nothing.
            return false;
        }


        /// <summary>
        /// IPerformer's method override, which handles the CAN_DELETE/DELETE.
        /// </summary>
        /// <param name="nAction">The performerAction to be performed.</param>
        /// <param name="data">The entity in Entity metatype to be handled.</param>
        /// <returns>The result of CanDelete() or Delete(), true otherwise.</returns>
        public virtual Object Perform(PerformerAction nAction, params Object[] data)
        {
            // Actions other than CanDelete and Delete return true.
            object res = true;
            switch (nAction)
            {
                case PerformerAction.CanDelete:
                case PerformerAction.BEFORE_DELETE_ENTITY:
                    // 085's launcher asks whether it may delete under BEFORE_DELETE_ENTITY and
                    // has it done under AFTER_DELETE_ENTITY.
                    res = CanDelete(data[0] as Entity);
                    break;
                case PerformerAction.Delete:
                case PerformerAction.AFTER_DELETE_ENTITY:
                    res = Delete(data[0] as Entity);
                    break;
            }
            return res;
        }
    }
}
