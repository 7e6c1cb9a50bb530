/*
 * Namespace element and container that lists its classes and child namespaces and returns its
 * parent namespace.
 */
using System.Collections;


namespace Elrevia.SCI 
{
  public interface SciNamespace : SciElement, SciContainer
  {

    // Readonly properties
    IEnumerable          Classes { get;}
    IEnumerable          Namespaces { get;}

    // Methods
    SciNamespace ParentNamespace();

  }




}
