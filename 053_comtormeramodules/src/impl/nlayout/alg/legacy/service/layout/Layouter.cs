namespace com.tormera.modules.impl.nlayout.alg.legacy.service.layout {
/// <summary>
/// Lays out the nodes and links held in the two vectors in place.
/// </summary>
public interface Layouter {

/*
 * Layout nodes localls at layouting area.
 * Coordinates sets of both vertices and edges can be arranged in some order.
 * The method can be overriden, but its signature must remain.
 */
    void doLayout( java.util.Vector nodesArray, java.util.Vector linksArray );
}
}
