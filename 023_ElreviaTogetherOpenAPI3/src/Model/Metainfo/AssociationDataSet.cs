using System;

namespace Elrevia.Together.OpenAPI3.Model.Metainfo
{
	/// <summary> A set of association metainformation. </summary>
	public interface AssociationDataSet
    {
        /// <summary> Gets the metainformation of certain association begining with
        /// this class. </summary>
        /// <param name="destination"> destination metaclass.
        /// </param>
        /// <param name="associationName"> the name of the association.
        /// </param>
        /// <returns> the association metainformation.
        /// </returns>
        /// <seealso cref="BinaryAssociationData" />
        BinaryAssociationData getAssociation( Metaclass destination, System.String associationName );

        /// <summary> Gets the metainformation of all associations begining with
        /// this class and ending at the given destination. </summary>
        /// <param name="destination"> destination metaclass.
        /// </param>
        /// <returns> array of association metainformation.
        /// </returns>
        /// <seealso cref="BinaryAssociationData" />
        BinaryAssociationData[] getAllAssociations( Metaclass destination );

        /// <summary> Gets the metainformation of all associations of this metaclass.
        /// </summary>
        /// <returns> array of association metainformation.
        /// </returns>
        /// <seealso cref="BinaryAssociationData" />
        BinaryAssociationData[] getAllAssociations();

    } // AssociationDataSet
} // Elrevia.Together.OpenAPI3.Model.Metainfo
