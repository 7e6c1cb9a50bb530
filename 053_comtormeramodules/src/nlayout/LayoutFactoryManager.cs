/*
 * Entry point that returns one factory each for graph elements, traversals, identification,
 * property descriptors, layout and events.
 */
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.nlayout.adjustment;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.@event;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.structure;

namespace com.tormera.modules.nlayout {
/** Factories factory */
public interface LayoutFactoryManager {
    GraphElementFactory getGraphElementFactory();

    ////////////////////////////////////////////////// Other Stuff /////////////
    TraversalFactory getTraversalFactory();

    IdentificationFactory getIdentificationFactory();

    PropertyDescriptorFactory getPropertyDescriptorFactory();

    /// <summary>
    /// The LayoutFactory returned here yields layout managers and the algorithms keeper.
    /// </summary>
    LayoutFactory getLayoutFactory();

    EventFactory getEventFactory();
}
}
