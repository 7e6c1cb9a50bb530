/*
 * Loop statement with a body, a loop parameter and the expression it iterates over.
 */
namespace Elrevia.SCI 
{
  public interface SciForeachStatement : SciStatement
  {


    // Readonly properties
    SciStatement         BodyStatement { get;}
    SciParameter         Parameter { get;}
    SciExpression        Expression { get;}


  }




}
