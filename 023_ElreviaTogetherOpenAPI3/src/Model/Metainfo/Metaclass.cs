using System;
using System.Collections;

namespace Elrevia.Together.OpenAPI3.Model.Metainfo
{
	/// <summary>
	/// Metainformation for one model element type. The declared variants return only what this
	/// metaclass adds itself, while the plain variants also include inherited members.
	/// </summary>
	public interface Metaclass
    {
        /// <summary> Gets the unqualified name of this metaclass. </summary>
        /// <returns> metaclass name.
        /// </returns>
        System.String getName();

        /// <summary> Tests if a metaclass is a derivated from this one.</summary>
        /// <returns> true is metaclass is derived from this one, false otherwise.
        /// </returns>
        bool extendsMetaclass( Metaclass candidate );

        /// <summary> Gets all the aggregations of this metaclass. </summary>
        /// <returns> collection of aggregations.
        /// </returns>
        ICollection getAggregations();

        /// <summary> Gets all the aggregations which are declared
        /// in the metaclass. </summary>
        /// <returns> collection of aggregations.
        /// </returns>
        ICollection getDeclaredAggregations();

        /// <summary> Gets all element properties of this metaclass. </summary>
        /// <returns> set of properties.
        /// </returns>
        PropertyDataSet getProperties();

        /// <summary> Gets all element properties of this metaclass which are declared
        /// in the metaclass. </summary>
        /// <returns> set of properties.
        /// </returns>
        PropertyDataSet getDeclaredProperties();

        /// <summary> Returns the full list of superclasses of this metaclass, in order of dependence (ie. more basic classes first) </summary>
        /// <returns> collection.
        /// </returns>
        ICollection getSuperclasses();

        /// <summary> Gets the directly declared superclass. </summary>
        /// <returns> collection.
        /// </returns>
        ICollection getDeclaredSuperclasses();

        /// <summary> Gets the subclasses of this metaclass.
        /// </summary>
        /// <returns> collection.
        /// </returns>
        ICollection getSubclasses();

        /// <summary> Returns a list of all classes for which this class maybe in association end 
        /// (reachable in 1 hop)
        /// </summary>
        ICollection getAssociationTargets();

        /// <summary> Gets all binary associations starting from and ending to this metaclass.</summary>
        /// <returns> set of associations.
        /// </returns>
        AssociationDataSet getAssociations();

        /// <summary> Gets all binary associations starting from and ending to this metaclass
        /// declared in this metaclass.</summary>
        /// <returns> set of associations.
        /// </returns>
        AssociationDataSet getDeclaredAssociations();

        /// <summary> Gets name of the package this metaclass resides in.
        /// </summary>
        /// <returns> package name.
        /// </returns>
        System.String getPackageName();

        /// <summary> Gets user friendly metaclass name.
        /// </summary>
        /// <returns> user friendly metaclass name.
        /// </returns>
        System.String getFriendlyName();

        /// <summary> Gets uri of the image used by this metaclass.
        /// </summary>
        /// <returns> image uri.
        /// </returns>
        System.String getIcon();

        /// <summary>
        /// Creates a new stereotype for this metaclass with the given
        /// metainformation.
        /// </summary>
        StereotypeData createStereotype( StereotypeData prototype,						   
                                         PropertyData[] properties,
                                         BinaryAssociationData[] associations );

        /// <summary>
        /// Gets all stereotypes registered for this metaclass.
        /// </summary>
        ICollection getStereotypes();


        /// <summary>
        /// Deletes the stereotype for this metaclass.
        /// </summary>
        void deleteStereotype( StereotypeData stereotype );

    } // Metaclass
} // Elrevia.Together.OpenAPI3.Model.Metainfo
