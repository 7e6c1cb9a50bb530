/*
 * Statement exposing one read-only expression; SciStatement supplies its kind, block and owner.
 */
namespace Elrevia.SCI 
{
  public interface SciCaseStatement : SciStatement
  {


    // Readonly properties
    SciExpression        Expression { get;}


  }




}
