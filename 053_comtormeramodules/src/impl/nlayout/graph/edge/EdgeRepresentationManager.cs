/*
 * Picks the representation helper for an edge, creating the linear and orthogonal helpers lazily,
 * each once.
 */
using com.tormera.modules.nlayout.graph;

namespace com.tormera.modules.impl.nlayout.graph.edge
{
public abstract class EdgeRepresentationManager {
 private static OrthogonalEdgeRepresentationUtil orthogonalUtil;
 private static LinearEdgeRepresentationUtil linearUtil;

 public static OrthogonalEdgeRepresentationUtil getOrthogonalEdgeRepresentationUtil()
 {
  if (orthogonalUtil == null)
  {
   orthogonalUtil = new OrthogonalEdgeRepresentationUtil();
  }
  return orthogonalUtil;
 }


 public static LinearEdgeRepresentationUtil getLinearEdgeRepresentationUtil()
 {
  if (linearUtil == null)
  {
   linearUtil = new LinearEdgeRepresentationUtil();
  }
  return linearUtil;
 }


 /// <summary>
 /// Constraint 64 selects the linear helper, and every other descriptor gets the orthogonal one.
 /// </summary>
 public static EdgeRepresentation getEdgeRepresentationUtil(Edge.Descriptor descriptor)
 {
  if (descriptor.getConstraints().getBoolConstraint(64))
  {
   return getLinearEdgeRepresentationUtil();
  }
  return getOrthogonalEdgeRepresentationUtil();
 }

}
}
