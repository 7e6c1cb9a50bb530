/*
 * Expression pairing a reference expression with an expression list of parameters.
 */
namespace Elrevia.SCI 
{
  public interface SciDirectInitExpression : SciExpression
  {


    // Readonly properties
    SciExpressionList    ParametersList { get;}
    SciExpression        Reference { get;}


  }




}
