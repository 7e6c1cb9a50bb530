/*
 * Statement exposing the elements it declares as an untyped enumerable.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciDeclarationStatement : SciStatement
  {


    // Readonly properties
    IEnumerable          Elements { get;}


  }




}
