/*
 * Wraps a graph edge together with an ignored flag that can be changed. ToString gives the edge's
 * id, or "null" when the edge or its id is missing.
 */
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.identification;

namespace com.tormera.modules.impl.nlayout.alg.old.structure
{
/**
*  Classe que carrega as informao necessrias para a troca de arestas invertidas.
*/
public class SEdgeInfo
{

  private Edge nativeGraphEdge = null;
  /// <summary>
  /// False until setIgnored changes it.
  /// </summary>
  private bool ignored = false;


  public SEdgeInfo(Edge nativeGraphEdge)
  {
    this.nativeGraphEdge = nativeGraphEdge;
  }

  public virtual Edge getNativeGraphEdge()
  {
    return nativeGraphEdge;
  }

  public virtual bool isIgnored()
  {
    return ignored;
  }

  public virtual void setIgnored(bool ignored)
  {
    this.ignored = ignored;
  }

  public override string ToString()
  {
    GraphElementId gid = null;
    if(nativeGraphEdge != null)
    gid = nativeGraphEdge.getId();
    return "" + (gid != null ? gid.ToString() : "null");
  }
}
}
