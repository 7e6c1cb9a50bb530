/*
 * Keeps references to an element and its contents correct while that element is moved to another
 * container. BeforeMove must run before the move. It records every element inside the moved one,
 * in a fixed walk order, and it records pairs of a declaration and the element its type reference
 * pointed at. A pair is kept when the target lies in the moved subtree, or when the reference sits
 * inside the moved element. AfterMove takes the element the move produced and walks it the same
 * way. It pairs old and new elements by position, then rewrites each recorded reference,
 * rebuilding generic instantiations on the moved templates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.SCI;
using Elrevia.SCI.Ext;
using Elrevia.SCI.Impl.Common.Instantiations;
using Elrevia.SCI.Impl.Common.Tuples;

namespace Elrevia.SCI.Impl.Common {
  internal class OnMoveReferenceUpdater {

    /// <summary>
    /// Fold step used by BeforeMove and AfterMove, and passed again by collect_elements to recurse
    /// into containers.
    /// </summary>
    internal static readonly AlgUtil.TwoParam<ArrayList> COLLECT_ELEMENTS =
      new AlgUtil.TwoParam<ArrayList>(collect_elements);

    private readonly SciElement movedElement;
    /// <summary>
    /// Elements of the moved subtree as found before the move, in collect_elements order; AfterMove
    /// pairs them by index with the new subtree, so both walks must yield the same count and order.
    /// </summary>
    private readonly ArrayList oldList = new ArrayList();
    /// <summary>
    /// Pairs of (declaring element whose type reference is rewritten, element it referenced before
    /// the move).
    /// </summary>
    private readonly List<T<SciElement, SciElement>> innerRef = new List<T<SciElement, SciElement>>();

    internal OnMoveReferenceUpdater(SciElement movedElement) {
      this.movedElement = movedElement;
    }

    /// <summary>
    /// Appends to oldList, so one updater serves one move and this must run before it.
    /// </summary>
    internal void BeforeMove() {
      AlgUtil.Fold(new ArrayList{movedElement}, oldList, COLLECT_ELEMENTS);

      // The project's references are visited first, so references inside the moved element that
      // target its own subtree are already recorded when SelfMoveVisitor checks for duplicates.
      movedElement.Project.RootNamespace.VisitReferences(MoveVisitor);
      // Records references made from inside the moved element to any resolved target, not only to
      // the moved subtree.
      movedElement.VisitReferences(SelfMoveVisitor);

      // Projects that depend on the moved element's project can hold references into it as well.
      foreach (SciProject depencyProject in SciModelAccess.Model.GetDependants(movedElement.Project)) {
        depencyProject.RootNamespace.VisitReferences(MoveVisitor);
      }
    }

    /// <summary>
    /// Walks the owner chain from the reference upward; GetOwner returning null ends the walk with
    /// false.
    /// </summary>
    private bool IsChildOfMovedElement(SciReference r) {

      for (SciObject o = r; o != null; o = GetOwner(o)) {
        if (o.Equals(movedElement)) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Gives the parent of references, members, classes and non-specialized template parameters;
    /// any other kind yields null, which ends the owner walks.
    /// </summary>
    private static SciObject GetOwner(SciObject obj) {
      if (obj is SciReference) {
        obj = ((SciReference) obj).Owner;
      } else if (obj is SciMember) {
        obj = ((SciMember) obj).ContainingClass;
      } else if (obj is SciClass) {
        obj = ((SciClass) obj).ContainingClass;
      } else if (obj is SciTemplateNonSpecializedParameter) {
        obj = ((SciTemplateNonSpecializedParameter) obj).Owner;
      } else {
        return null;
      }

      return obj;
    }

    private void SelfMoveVisitor(SciReference sciReference) {
      SciElement oldElement = sciReference.ReferencedElement;
      if (oldElement == null) {
        return;
      }

      SciElement res = GetElementByRef(sciReference);

      // Only the first reference per declaring element is kept, counting pairs MoveVisitor already
      // added.
      if (innerRef.Exists(delegate(T<SciElement, SciElement> param) { return param.t1 == res; })) {
        return;
      }

      innerRef.Add(new T<SciElement, SciElement>(res, oldElement));
    }

    /// <summary>
    /// Records a reference only when IsContainRef finds the moved element behind its target; no
    /// duplicate check is made here.
    /// </summary>
    private void MoveVisitor(SciReference sciReference) {
      SciElement oldElement = sciReference.ReferencedElement;

      if (oldElement == null || !IsContainRef(oldElement)) {
        return;
      }

      SciElement res = GetElementByRef(sciReference);
      innerRef.Add(new T<SciElement, SciElement>(res, oldElement));
    }

    private static SciElement GetElementByRef(SciReference sciReference) {
      SciElement result = null;

      // Climbs nested references (such as type arguments) to the first non-reference owner, which
      // is the declaring element. An inheritance met on the way, including the starting reference
      // itself, stops the climb and is the result.
      for (SciReference elem = sciReference; elem != null; elem = (SciReference) elem.Owner) {
        if (elem is SciInheritance) {
          result = (SciElement) elem;
          break;
        }

        if (!(elem.Owner is SciReference)) {
          result = (SciElement) elem.Owner;
          break;
        }
      }
      return result;
    }

    /// <summary>
    /// Climbs from o through its owners, comparing at each step the real template behind an
    /// instantiation, so instantiations of a moved generic match it.
    /// </summary>
    private bool IsContainRef(SciElement o) {
      for (; o != null; o = GetOwner(o) as SciElement) {
        SciElement t = InstantiationUtil.GetRealTemplate(o);

        if (t.Equals(movedElement)) {
          return true;
        }

        // Type arguments count too: for an argument Foo[][] the array layers are stripped to Foo,
        // whose referenced element is tested recursively, so a moved Foo makes the whole
        // instantiation match.
        if (o is SciTemplateInstantiation) {
          foreach (SciTemplateSpecializedParameter p in ((SciTemplateInstantiation) o).SpecializedParameters) {
            SciType pt = (SciType) p.Value;
            while (pt != null && pt.Kind == SciTypeKind.Array) {
              pt = pt.BaseType;
            }
            SciReference pr = pt as SciReference;
            SciElement v = (pr != null) ? pr.ReferencedElement : null;

            if (v != null && IsContainRef(v)) {
              return true;
            }
          }
        }
      }

      return false;
    }

    /// <summary>
    /// e is the element produced by the move; its subtree is walked with the same fold so it lines
    /// up with oldList.
    /// </summary>
    internal void AfterMove(SciElement e) {
      ArrayList newList = AlgUtil.Fold(new ArrayList{e}, new ArrayList(), COLLECT_ELEMENTS);

      Dictionary<SciElement, SciElement> map = new Dictionary<SciElement, SciElement>();
      // oldList[i] maps to newList[i]; index 0 is the moved element itself, so it maps to e.
      for (int i = 0; i < oldList.Count; i++) {
        map.Add((SciElement) oldList[i], (SciElement) newList[i]);
      }
      // Each old target is translated to its new counterpart and written into the type slot of the
      // declaring element, which is itself mapped when it lies inside the moved subtree.
      foreach (T<SciElement, SciElement> p in innerRef) {
        SciElement newElement = GenerateNewElement(map, p.t2);
        GetSciType(GetElement(map, p.t1)).ReferencedElement = newElement;
      }
    }

    /// <summary>
    /// Picks the single type reference of a declaration: return type for delegates, methods,
    /// constructors and operators, declared type for properties, indexers, events, fields and
    /// parameters, the inheritance itself for inheritances, and null for other kinds.
    /// </summary>
    private SciReference GetSciType(SciElement element) {
      switch (element.Kind) {
        case SciElementKind.Delegate:
          return ((SciDelegate) element).ReturnType;

        case SciElementKind.Property:
        case SciElementKind.Indexer:
        case SciElementKind.Event:
          return ((SciCompoundMember) element).Type;

        case SciElementKind.Field:
          return ((SciField) element).Type;

        case SciElementKind.Method:
        case SciElementKind.Constructor:
        case SciElementKind.OPERATOR_METHOD:
          return ((SciMethod) element).ReturnType;

        case SciElementKind.Inheritance:
          return (SciInheritance) element;

        case SciElementKind.Parameter:
          return ((SciParameter) element).Type;

        default:
          return null;
      }
    }

    /// <summary>
    /// Instantiations are rebuilt on the mapped template with a newly built outer context; full
    /// instantiations also get translated type arguments, and all other elements are a plain map
    /// lookup.
    /// </summary>
    private SciElement GenerateNewElement(Dictionary<SciElement, SciElement> map, SciElement sciElement) {
      if (sciElement is SciTemplateInstantiation) {
        SciTemplate temp = (SciTemplateEx) InstantiationUtil.GetRealTemplate(sciElement);
        SciTemplateEx newT = (SciTemplateEx) GetElement(map, temp);

        SciClass newC = (SciClass) GetOwner(newT);
        SciElement context;

        // When the template is the moved element, a default instantiation of its new containing
        // class is the context; otherwise that containing class is translated recursively.
        if (temp.Equals(movedElement)) {
          context = (newC != null)
                      ? InstantiationUtil.CreateDefaultInstantiation(newC, newT.Project)
                      : null;
        } else {
          context = (newC == null)
                      ? null
                      : GenerateNewElement(map, newC);
        }

        List<SciType> specPar = new List<SciType>();

        // Each type argument is translated in order, so an argument naming a moved Foo becomes the
        // new Foo.
        foreach (SciTemplateSpecializedParameter pair in ((SciTemplateInstantiation) sciElement)
          .SpecializedParameters) {
          SciType oldType = (SciType) pair.Value;
          SciType newType = GenerateNewType(map, oldType);
          specPar.Add(newType);
        }

        return newT.getInstantiation(context, specPar);
      } else if (sciElement is SciTemplateChildInstantiation) {
        SciTemplate temp = (SciTemplateEx) InstantiationUtil.GetRealTemplate(sciElement);
        SciTemplateEx newT = (SciTemplateEx) GetElement(map, temp);

        SciClass newC = (SciClass) GetOwner(newT);
        SciElement context;

        if (temp.Equals(movedElement)) {
          context = (newC != null)
                      ? InstantiationUtil.CreateDefaultInstantiation(newC, newT.Project)
                      : null;
        } else {
          context = (newC == null)
                      ? null
                      : GenerateNewElement(map, newC);
        }

        return InstantiationUtil.CreateInstantiationChild(newT, context);
      } else {
        return GetElement(map, sciElement);
      }
    }

    /// <summary>
    /// Elements outside the moved subtree are not keys and map to themselves.
    /// </summary>
    private static SciElement GetElement(Dictionary<SciElement, SciElement> map, SciElement sciElement) {
      SciElement res;

      if (!map.TryGetValue(sciElement, out res)) {
        res = sciElement;
      }

      return res;
    }

    /// <summary>
    /// Kinds other than normal, parametrized and array give null.
    /// </summary>
    private SciType GenerateNewType(Dictionary<SciElement, SciElement> map, SciType oldType) {
      switch (oldType.Kind) {
        case SciTypeKind.Normal:
        case SciTypeKind.Parametrized: {
          SciElement referencedElement = ((SciReference) oldType).ReferencedElement;

          if (referencedElement != null) {
            SciElement newElement = GenerateNewElement(map, referencedElement);
            return new TypeOnRE(newElement);
          } else {
            // An unresolved reference keeps only its canonical text and kind.
            return new TypeOnRE(null,
                                oldType.GetCanonicalText(),
                                oldType.Kind,
                                null,
                                0);
          }
        }

        // Arrays keep their rank and translate the element type, e.g. Foo[,] becomes a rank 2
        // array of the new Foo.
        case SciTypeKind.Array: {
          SciType newBase = GenerateNewType(map, oldType.BaseType);
          return new TypeOnRE(null,
                              null,
                              oldType.Kind,
                              newBase,
                              oldType.ArrayRank);
        }
      }

      return null;
    }

    /// <summary>
    /// Adds o2 if it is an element, then a class's inheritances or a function's parameters, then a
    /// container's contents depth-first; this order fixes the indexes AfterMove pairs by.
    /// </summary>
    private static ArrayList collect_elements(ArrayList o1, object o2) {
      ArrayList result = o1;

      if (o2 is SciElement) {
        result.Add(o2);
      }

      if (o2 is SciClass) {
        foreach (SciInheritance o3 in ((SciClass) o2).Inheritances) {
          result.Add(o3);
        }
      }

      if (o2 is SciFunction) {
        foreach (SciParameter p in ((SciFunction) o2).ParameterList.Parameters) {
          result.Add(p);
        }
      }

      if (o2 is SciContainer) {
        result = AlgUtil.Fold(((SciContainer) o2).Objects,
                              result,
                              COLLECT_ELEMENTS
          );
      }

      return result;
    }
  }
}
