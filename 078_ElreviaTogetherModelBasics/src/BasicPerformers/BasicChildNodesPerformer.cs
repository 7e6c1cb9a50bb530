using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    ///     Basic Child Gets the children of a parent element.
    /// </summary>
    public abstract class BasicChildNodesPerformer : BasicPerformer
    {
        public BasicChildNodesPerformer()
        {
            m_objChildList = new ArrayList();
        }

        /// <summary>
        ///     Get the children of an element.
        /// </summary>
        /// <param name="objEntity">The parent element for which the children are requested.</param>
        protected abstract void DoGet(Entity objEntity);

        /// <summary>
        ///     Called by the Model API to perform the action.
        /// </summary>
        /// <param name="nAction">Identifier for the action.</param>
        protected override void DoPerform(int nAction)
        {
            switch (nAction)
            {
                case 1:
                    {
                        Get();
                    } break;
            }
        }

        /// <summary>
        /// Slot 1 of the performer input holds the parent. If it is not an Entity, DoGet receives
        /// null.
        /// </summary>
        protected Entity GetParent()
        {
            return PerformerInput.getData(1) as Entity;
        }

        protected void AddDescriptor(UniqueNameDescriptor objUNDescriptor)
        {
            if (objUNDescriptor != null)
                m_objChildList.Add(objUNDescriptor);
        }

        private void Get()
        {
            // Clearing first keeps results from an earlier Get from leaking into this output.
            m_objChildList.Clear();
            DoGet(GetParent());
            PerformerOutput.AsObject = EnumerationConverter.CreateUniqueNameDescriptorEnumeration(m_objChildList);
        }

        private ArrayList m_objChildList;
    }
}
