using System;

namespace Elrevia.Together.OpenAPI3.Model.Metainfo
{
	/// <summary> A set of property metainformation of a certain class. </summary>
	public interface PropertyDataSet
    {
        /// <summary> Gets the metainformation of certain property of this class. </summary>
        /// <param name="propertyName">name of the property the information is requested for.
        /// </param>
        /// <returns> metainformation of the property.
        /// </returns>
        /// <seealso cref="PropertyData" />
        PropertyData getPropertyData( System.String propertyName );

        /// <summary> Returns the property data as an array.
        /// </summary>
        /// <returns> array of property metainformation.
        /// </returns>
        /// <seealso cref="PropertyData" />
        PropertyData[] toArray();

    } // PropertyDataSet
} // Elrevia.Together.OpenAPI3.Model.Metainfo
