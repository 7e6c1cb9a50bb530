/*
 * Expression exposing its left-hand and right-hand operand expressions as read-only properties.
 */
namespace Elrevia.SCI 
{
  public interface SciAssignmentExpression : SciExpression
  {


    // Readonly properties
    SciExpression        LValue { get;}
    SciExpression        RValue { get;}


  }




}
