/*
 * Immutable provider-side description of a binary association: the destination's holder type, the
 * destination end name, an association name, a derived flag and an optional association that this
 * one subsets. The two shorter constructors chain into the full one and supply a null association
 * name, false for derived and no subset.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions
{
    public class ProviderBinaryAssociationData
    {
        /// <summary>
        /// The null association name passed on becomes destinationEndName in the full constructor.
        /// </summary>
        public ProviderBinaryAssociationData(Type destinationMetaclassInterface, string destinationEndName) : this(destinationMetaclassInterface, destinationEndName, null)
        {
        }

        public ProviderBinaryAssociationData(Type destinationMetaclassInterface, string destinationEndName, string associationName) : this(destinationMetaclassInterface, destinationEndName, associationName, false, null)
        {
        }

        /// <summary>
        /// A null associationName falls back to the end name, so end "comment" with no association
        /// name gives association name "comment"; subsets may be null.
        /// </summary>
        public ProviderBinaryAssociationData(Type destinationMetaclassInterface, string destinationEndName, string associationName, bool isDerived, ProviderBinaryAssociationData subsets)
        {
            myDestinationMetaclassInterface = destinationMetaclassInterface;
            myDestinationEndName = destinationEndName;
            myAssociationName = (associationName == null ? destinationEndName : associationName);
            myWhatSubsets = subsets;
            myIsDerived = isDerived;
        }

        public Type getDestinationMetaclassInterface()
        {
            return myDestinationMetaclassInterface;
        }

        public string getDestinationEndName()
        {
            return myDestinationEndName;
        }

        public string getAssociationName()
        {
            return myAssociationName;
        }

        public ProviderBinaryAssociationData getWhatSubsets()
        {
            return myWhatSubsets;
        }

        public bool isDerived()
        {
            return myIsDerived;
        }

        private readonly Type myDestinationMetaclassInterface;
        private readonly string myDestinationEndName;
        private readonly string myAssociationName;
        private readonly ProviderBinaryAssociationData myWhatSubsets;
        /// <summary>
        /// Set only in the constructor, like the other fields.
        /// </summary>
        private bool myIsDerived;
    }
}
