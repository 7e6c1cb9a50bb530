/*
 * Statement consisting of a single expression, exposed read-only.
 */
namespace Elrevia.SCI 
{
  public interface SciExpressionStatement : SciStatement
  {


    // Readonly properties
    SciExpression        Expression { get;}


  }




}
