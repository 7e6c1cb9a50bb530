/*
 * Cast expression: the target type expression and the expression being cast.
 */
namespace Elrevia.SCI 
{
  public interface SciTypeCastExpression : SciExpression
  {


    // Readonly properties
    SciTypeExpression    CastTo { get;}
    SciExpression        CastWhat { get;}


  }




}
