/*
 * Call expression: the called function expression plus its argument expression list.
 */
namespace Elrevia.SCI 
{
  public interface SciFunctionCallExpression : SciExpression
  {


    // Readonly properties
    SciExpressionList    ParameterList { get;}
    SciExpression        Function { get;}


  }




}
