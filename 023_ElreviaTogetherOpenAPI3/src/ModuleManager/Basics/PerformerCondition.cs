/*
 * Pairs a performer operation category with a PerformerDescriptor that restricts which elements
 * the operation applies to. The descriptor can be passed in whole or built from strings: self is
 * stored under descriptor category 2, and in the three-argument constructor parent is stored under
 * category 5. Both fields are set only at construction and are exposed read-only.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
    /// <summary>
    /// Represents a restriction over elements operations through a performer implementation.
    /// </summary>
    public class PerformerCondition
    {
        private PerformerMap.Category m_operationType;
        private PerformerDescriptor m_descriptor = null;

        public PerformerCondition (PerformerMap.Category operationType, PerformerDescriptor descriptor)
        {
            m_operationType = operationType;
            m_descriptor = descriptor;
        }

        /// <summary>
        /// A null self leaves the new descriptor empty instead of storing null in it.
        /// </summary>
        public PerformerCondition (PerformerMap.Category operationType, string self)
        {
            m_operationType = operationType;
            m_descriptor = new PerformerDescriptor();
            if (self != null)
            {
                m_descriptor.setByCategory(2, self);
            }
        }

        /// <summary>
        /// Chains to the two-argument constructor first, so m_descriptor already exists when parent
        /// is stored.
        /// </summary>
        public PerformerCondition (PerformerMap.Category operationType, string self, string parent) : this (operationType, self)
        {
            if (parent != null)
            {
                m_descriptor.setByCategory(5, parent);
            }
        }

        #region Accesseurs
        public PerformerDescriptor Descriptor
        {
            get
            {
                return m_descriptor;
            }
        }

        public PerformerMap.Category OperationType
        {
            get
            {
                return m_operationType;
            }
        }
        #endregion
    }
}
