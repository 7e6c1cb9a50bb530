/*
 * Class-like scope and container linking to its namespace and outer class, with untyped
 * enumerables of members, fields, methods, nested classes and inheritances.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciClass : SciScope, SciContainer, SciElement, SciObject
  {


    // Readonly properties
    SciNamespace         ContainingNamespace { get;}
    SciClass             ContainingClass { get;}
    IEnumerable          Members { get;}
    IEnumerable          Fields { get;}
    IEnumerable          Methods { get;}
    IEnumerable          Classes { get;}
    IEnumerable          Inheritances { get;}
    /// <summary>
    /// Implemented and extended types are kept in two separate inheritance lists.
    /// </summary>
    SciInheritanceList   ImplementsList { get;}
    SciInheritanceList   ExtendsList { get;}
    string               Namespace { get;}


  }




}
