using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Windows.Forms;
#pragma warning disable 1591



  /// <summary>
  /// Some helper methods 
  /// </summary>
  internal class ElementParentResolver {
    /// <summary>
    /// Get parent
    /// </summary>
    /// <param name="element">the CaseElement element.</param>
    /// <returns>the element's parent element.</returns>
    public static Element ResolveParent(Element element) {
      Element parent = null;
      // Reference collections and references have their own parent links; other elements use
      // getParent.
      if (element is ReferenceCollection) {
        parent = ((ReferenceCollection) element).getParent();
	    } else if (element is Reference) {
        parent = ((Reference) element).getParentReference();
      } else {
        parent = element.getParent();
      }
      return parent;
    }
  }
/*** end of file ***/
