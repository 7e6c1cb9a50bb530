/*
 * Records directed links between string ids, so callers can test a source-target pair before
 * adding it and keep one link per pair.
 */
using System.Collections;

#region Class LinksFan
namespace Elrevia.Together.ModelPerformers.Children {
  public class LinksFan {
    private Hashtable _links = new Hashtable();
    public void addLink(string src, string dst) {
      Hashtable outLinks = _links[src] as Hashtable;
      if (outLinks==null) {
        outLinks = new Hashtable();
        _links.Add(src, outLinks);
      }
      // Setting the entry by key, rather than with Add, makes adding a repeated pair harmless.
      outLinks[dst]=dst;
    }
    public bool isConnected(string src, string dst) {
      bool res = false;
      Hashtable outLinks = _links[src] as Hashtable;
      if (outLinks!= null) {
        res=outLinks.ContainsKey(dst);
      }
      return res;
    }
  }
}
#endregion
