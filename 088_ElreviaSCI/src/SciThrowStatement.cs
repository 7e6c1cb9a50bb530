/*
 * Throw statement exposing the thrown expression read-only.
 */
namespace Elrevia.SCI 
{
  public interface SciThrowStatement : SciStatement
  {


    // Readonly properties
    SciExpression        Expression { get;}


  }




}
