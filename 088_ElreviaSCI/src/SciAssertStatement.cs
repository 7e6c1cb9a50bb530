/*
 * Statement exposing a condition expression and an error expression, both read-only.
 */
namespace Elrevia.SCI 
{
  public interface SciAssertStatement : SciStatement
  {


    // Readonly properties
    SciExpression        Condition { get;}
    SciExpression        Error { get;}


  }




}
