/*
 * Expression exposing its constant value as an untyped object.
 */
namespace Elrevia.SCI 
{
  public interface SciConstantExpression : SciExpression
  {


    // Readonly properties
    object               Value { get;}


  }




}
