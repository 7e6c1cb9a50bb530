namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Describes a satellite of a link diagram element.
	 *
	 * @see ISatellitePropertyProvider
	 *
	 * @since 11.0
	 */
    public interface ILinkSatelliteViewmapDescriptor
    {
		/**
		 * @return name of the property shown by the satellite
		 * @since 11.0
		 */
        string PropertyName { get; }

		/**
		 * @return provider of the property value
		 * @since 11.0
		 */
        ISatellitePropertyProvider SatellitePropertyProvider { get; }

		/**
		 * @return position prescription of the satellite
		 * @since 11.0
		 */
        int PositionPrescription { get; }

		/**
		 * @return true if the satellite cannot be edited
		 * @since 11.0
		 */
        bool ReadOnly { get; }
    }
}
