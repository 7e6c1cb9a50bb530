/*
 * Namespace declaration scope with a name paired with CanSetName, the namespace it declares, its
 * classes and its nested declarations.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciNamespaceDeclaration : SciScope, SciContainer
  {


    // Properties
    string               Name { get;set;}

    // Readonly properties
    SciNamespace         Namespace { get;}
    IEnumerable          Classes { get;}
    IEnumerable          NamespaceDeclarationList { get;}

    // Methods

    bool                 CanSetName(string name);

  }




}
