/*
 * Finds and rewrites references to program elements. ReferenceRenamer gathers an element and
 * everything nested in it. It scans every reference in the element's project and in dependent
 * projects and records those that point into that set; Do then assigns each recorded reference its
 * target again. ReferenceUpdater copies reference targets from one element to another with the
 * same shape by pairing their references in visit order. MapReferenceUpdater sends the copied
 * targets through a lookup table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.SCI.Impl.Common.Tuples;

namespace Elrevia.SCI.Impl.Common {
  internal class ReferenceRenamer {
    readonly SciElement renamedElement;
    readonly List<T<SciReference,SciElement>> res=new List<T<SciReference,SciElement>>();
    /// <summary>
    /// Used as a set: every value stored is 1 and only the keys are looked up.
    /// </summary>
    Dictionary<SciElement, int> all=new Dictionary<SciElement, int>();

    internal ReferenceRenamer(SciElement e) {
      renamedElement=e;
      // The element and all its descendants go into the set first. The project scan then runs
      // entirely inside the constructor, so References and Do work on a result fixed at
      // construction.
      AlgUtil.Fold(new ArrayList(){e}, all, COLLECT_ELEMENTS);
      if (e.Project!=null) {
        SciReferenceVisitor svisit=new SciReferenceVisitor(visit);
        e.Project.RootNamespace.VisitReferences(svisit);
        foreach (SciProject p in SciModelAccess.Model.GetDependants(e.Project)) 
          p.RootNamespace.VisitReferences(svisit);        
      }
    }

    internal void Do() {
      foreach (T<SciReference,SciElement> i in res)
        i.t1.ReferencedElement=i.t2;
    }

    internal IEnumerable References { get { 
      ArrayList a=new ArrayList();
      foreach(T<SciReference,SciElement> i in res) a.Add(i.t1);
      return a;
    } }


    void visit(SciReference sciReference) {
      SciElement element=sciReference.ReferencedElement;
      // Type arguments of a parametrized reference are visited before the reference itself. A
      // reference to a renamed type that appears as a type argument is therefore also recorded.
      IEnumerable paramReferences=sciReference.Project.GetLanguageHelper().GetParametrizedReferenceParamets(sciReference);
      if (paramReferences!=null) 
        foreach(SciReference param in paramReferences)
          visit(param);

      // Instantiations are unwrapped to their template only for the set lookup. The recorded
      // target stays the original element, so Do reassigns the instantiation, not the template.
      SciElement t=element;
      while(t is SciTemplateInstantiation) t=((SciTemplateInstantiation)t).InstantiatedTemplate;
      while(t is SciTemplateChildInstantiation) t=(SciElement)((SciTemplateChildInstantiation)t).InstantiatedObject;
      if (t!=null && all.ContainsKey(t))
        res.Add(new T<SciReference,SciElement>(sciReference, element));
    }

    static object collect_elements(object o1, object o2) {
      Dictionary<SciElement, int> set=(Dictionary<SciElement, int>)o1;
      // Parameters are left out of the set, yet a parameter that is also a container is still
      // searched for nested elements.
      if (o2 is SciElement && !(o2 is SciParameter))
        set[(SciElement)o2]=1;
      if (o2 is SciContainer) 
        set=(Dictionary<SciElement, int>)AlgUtil.Fold(((SciContainer)o2).Objects, set, COLLECT_ELEMENTS);
      return set;
    }
    internal static readonly AlgUtil.TwoParam COLLECT_ELEMENTS= 
      new AlgUtil.TwoParam(collect_elements);
  }

  public class ReferenceUpdater {
    private ArrayList list;
    private IEnumerator en;

    public void SynchronizeReferences(SciElement source, SciElement dest) {
      list=new ArrayList();
      // Both visits must yield references in the same order, because the second pass pairs the
      // n-th destination reference with the n-th source target. Destination references beyond the
      // source count are left unchanged.
      source.VisitReferences(new SciReferenceVisitor(first), true);
      
      en=list.GetEnumerator();
      en.Reset();

      dest.VisitReferences(new SciReferenceVisitor(second), true);      
    }

    private void first(SciReference r) {
      list.Add(r.ReferencedElement);
    }

    protected virtual SciElement Map(SciElement e) {
      return e;
    }

    private void second(SciReference r) {
      if (en.MoveNext()) {
        SciElement el=(SciElement) en.Current;
        if (el!=null) {
          SciElement mapped=Map(el);
          // A mapped target that is a non-specialized template parameter is never assigned.
          // Neither is any target the reference rejects through CanSetReferencedElement.
          if (!(mapped is SciTemplateNonSpecializedParameter)) { // extra hack. although it may be what we really want.
            if (r.CanSetReferencedElement(mapped))
              r.ReferencedElement=mapped;
          }
        }
      }
    }
  }

  public class MapReferenceUpdater : ReferenceUpdater {
    private Hashtable map;

    public MapReferenceUpdater(Hashtable map) {      
      this.map=map;
    }

    protected override SciElement Map(SciElement e) {
      // Elements missing from the table map to themselves, so only the elements listed in it are
      // redirected.
      if (map.Contains(e))
        return (SciElement)map[e];
      return e;
    }
  }
}
