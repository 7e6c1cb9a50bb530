/*
 * Statement made of several expressions, exposed as an untyped enumerable.
 */
using System.Collections;

namespace Elrevia.SCI 
{
  public interface SciExpressionListStatement : SciStatement
  {


    // Readonly properties
    IEnumerable          Expressions { get;}


  }




}
