/*
 * Declares positioning the labels of one given edge.
 */
using com.tormera.modules.nlayout.graph;

namespace com.tormera.modules.nlayout {
public interface LabelHelper {
	void positionLabels(com.tormera.modules.nlayout.graph.Edge edge);
}
}
