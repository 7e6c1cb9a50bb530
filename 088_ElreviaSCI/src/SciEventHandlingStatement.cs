/*
 * Statement with an event expression and an argument expression, both read-only.
 */
namespace Elrevia.SCI 
{
  public interface SciEventHandlingStatement : SciStatement
  {


    // Readonly properties
    SciExpression        EventExpression { get;}
    SciExpression        ArgumentExpression { get;}


  }




}
