/*
 * An ordered list of unique-name descriptors with membership decided by equality, used to compare
 * the descriptors of loaded children against the wanted ones. Both comparison methods return new
 * sets and leave their operands unchanged. Duplicates are allowed, and every lookup is a linear
 * scan, so a comparison costs the product of the two sizes.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Model3.Elements.Updaters
{
    internal class DescriptorSet
    {
        public DescriptorSet()
        {}

        /// <summary>
        /// Returns the internal list itself, so changes made through it change this set.
        /// </summary>
        public System.Collections.ArrayList AsList
        { get { return m_listDescriptors; } }

        public int Count
        { get { return m_listDescriptors.Count; } }

        public Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor this[int nIndex]
        { get { return (Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor)m_listDescriptors[nIndex]; } }

        public void Add(Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor objDescriptor)
        {
            m_listDescriptors.Add(objDescriptor);
        }

        /// <summary>
        /// Returns the descriptors of the etalon that are missing from this set, in etalon order.
        /// Example: this {A, B} and etalon {B, C} give {C}.
        /// </summary>
        public DescriptorSet CompareForNewDescriptors(DescriptorSet objEtalon)
        {
            DescriptorSet retval = new DescriptorSet();

            int nEtalonSize = objEtalon.Count;
            for (int i = 0; i < nEtalonSize; i++)
            {
                Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor descriptorEtalon = objEtalon[i];
                if (!this.HasDescriptor(descriptorEtalon))
                {
                    retval.Add(descriptorEtalon);
                }
            }
            return retval;
        }

        /// <summary>
        /// The reverse direction: returns the descriptors of this set that are missing from the
        /// etalon, so the same example gives {A}.
        /// </summary>
        public DescriptorSet CompareForAbsentDescriptors(DescriptorSet objEtalon)
        {
            DescriptorSet retval = new DescriptorSet();
            int nSrcSize = this.Count;
            for (int i = 0; i < nSrcSize; i++)
            {
                Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor descriptor = this[i];
                if (!objEtalon.HasDescriptor(descriptor))
                {
                    retval.Add(descriptor);
                }
            }
            return retval;
        }

        /// <summary>
        /// Calls each stored descriptor's Equals against the target and stops at the first match.
        /// </summary>
        public bool HasDescriptor(Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor objTarget)
        {
            bool retval = false;
            int nSize = m_listDescriptors.Count;
            for (int i = 0; i < nSize; i++)
            {
                Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor descriptor = (Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor)m_listDescriptors[i];
                if (descriptor.Equals(objTarget))
                {
                    retval = true;
                    break;
                }
            }
            return retval;
        }

        private System.Collections.ArrayList m_listDescriptors = new System.Collections.ArrayList(); // [UniqueNameDescriptor]
    }
}
