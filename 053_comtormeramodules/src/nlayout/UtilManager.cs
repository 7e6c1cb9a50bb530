/*
 * Utility factory returning the layout and graph utilities, a topology manager, an object manager,
 * a sorter and a default property manager.
 */
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.nlayout.@event;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.adjustment;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.geometry;

namespace com.tormera.modules.nlayout {
/** Utils factory */
public interface UtilManager {
    LayoutUtil getLayoutUtil();

    ////////////////////////////////////////////////// Other Stuff /////////////

	GraphUtil getGraphUtil();
	TopologyManager getTopolotyManager();

	ObjectManager getObjectManager();
	Sorter getSorter();

	/// <summary>
	/// Supplies a default PropertyManager, the same type LayoutFactory.createLayoutManager takes.
	/// </summary>
	PropertyManager getDefaultPropertyManager();
}
}
