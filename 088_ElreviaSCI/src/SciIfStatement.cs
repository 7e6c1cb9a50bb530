/*
 * Conditional statement with a condition, a then statement and an else statement.
 */
namespace Elrevia.SCI 
{
  public interface SciIfStatement : SciStatement
  {


    // Readonly properties
    SciStatement         ThenStatement { get;}
    SciStatement         ElseStatement { get;}
    SciExpression        Condition { get;}


  }




}
