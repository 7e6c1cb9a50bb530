using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    /// The base class of the "FindElement" performers: the model's launcher asks them for the
    /// descriptor of a uin (FIND_CONTAINER) or of a qualified name in scopes (FIND_ELEMENT), and
    /// has the performer of the descriptor bind the entity it made (OnAfterPropertiesSet).
    /// </summary>
    public abstract class BasicFindElementPerformer : IPerformer
    {
        protected abstract UniqueNameDescriptor FindElement(string uin);

        protected abstract UniqueNameDescriptor FindElementByFqn(string fqn, Element[] scopes);

        protected abstract void bindModelElement(Entity entity);

        public virtual object Perform(PerformerAction action, params object[] data)
        {
            switch (action)
            {
                case PerformerAction.FIND_CONTAINER:
                    return FindElement(data[0] as string);
                case PerformerAction.FIND_ELEMENT:
                    return FindElementByFqn(data[0] as string, data.Length > 1 ? data[1] as Element[] : null);
                case PerformerAction.OnAfterPropertiesSet:
                    bindModelElement(data[0] as Entity);
                    break;
            }
            return null;
        }
    }
}
