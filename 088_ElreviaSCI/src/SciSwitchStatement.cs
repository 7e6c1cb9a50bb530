/*
 * Switch statement: a compound statement plus the expression it switches on.
 */
namespace Elrevia.SCI 
{
  public interface SciSwitchStatement : SciCompoundStatement
  {


    // Readonly properties
    SciExpression        Expression { get;}


  }




}
