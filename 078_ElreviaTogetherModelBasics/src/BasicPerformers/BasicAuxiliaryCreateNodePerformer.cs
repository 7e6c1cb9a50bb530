using System;
using Entity = Elrevia.Together.OpenAPI3.Model.Elements.Entity;
using PerformerAction = Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction;
using UniqueNameDescriptor = Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    /// This abstract class is used as a superclass for auxiliary create node performers.
    /// </summary>
    public abstract class BasicAuxiliaryCreateNodePerformer : BasicCreatePerformer
    {
        /// <summary>
        /// Creates auxiliary element.
        /// </summary>
        /// <param name="parent">The parent parameter represents owner</param>
        /// <param name="childMetaclass">The childMetaclass parameter denotes element metaclass</param>
        /// <param name="template">The template parameter represents the initial state of the new element. Can be null</param>
        /// <param name="createdDescriptor">The createDescriptor is a <link Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor (UniqueNameDescriptor) for future element</param>
        /// <returns><link Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor (UniqueNameDescriptor)</returns>
        protected abstract UniqueNameDescriptor CreateAuxiliary(Entity parent, string childMetaclass, Entity template, UniqueNameDescriptor createdDescriptor);


        /// <summary>
        /// Performs different actions by calling <link BasicAuxiliaryCreateNodePerformer.CreateAuxiliary () (CreateAuxiliary) for passed performer action.
        /// </summary>
        /// <param name="nAction">The performerAction parameter represents passed perfromer action.</param>
        /// <param name="data">The data parameter containes parameters.</param>
        /// returns The action result. Has null or Boolean type.
        public override Object Perform(PerformerAction nAction, params Object[] data)
        {
            // Every action other than Create returns true, including the ones passed on to the
            // base class, whose own result is thrown away.
            object res = true;
            switch (nAction)
            {
                case PerformerAction.CanCreate:
                    // CanCreate is always true here, and the parent's read-only state is not
                    // checked.
                    res = true;
                    break;
                case PerformerAction.Create:
                    // The descriptor is read from data[5], so the caller must pass at least six
                    // items. data[3] and data[4] are not used.
                    res = CreateAuxiliary(data[0] as Entity, data[1] as string, data[2] as Entity, data[5] as UniqueNameDescriptor);
                    break;
                default:
                    // This forwards BeforeCommit, which binds the entity and applies template
                    // properties.
                    base.Perform(nAction, data);
                    break;
            }
            return res;
        }
    }
}
