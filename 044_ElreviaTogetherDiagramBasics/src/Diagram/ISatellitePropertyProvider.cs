namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Used for {@link ILinkSatelliteViewmapDescriptor#SatellitePropertyProvider property
	 * settings of diagram element} that are {@link ILinkSatelliteViewmapDescriptor satellite viewmap
	 * descriptors}.
	 *
	 * @see ILinkSatelliteViewmapDescriptor
	 *
	 * @since 11.0
	 */
    public interface ISatellitePropertyProvider
    {
        /// <summary>
        /// Returns the text of the named property for a satellite of the given element.
        /// </summary>
        string GetValue(IDiagramElement diagel, string propertyName);
    }
}
