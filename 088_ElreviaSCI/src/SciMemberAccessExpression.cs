/*
 * Member access: the object and member expressions plus a settable access operator string.
 */
namespace Elrevia.SCI 
{
  public interface SciMemberAccessExpression : SciExpression
  {


    // Readonly properties
    SciExpression        ObjectExpression { get;}
    SciExpression        MemberExpression { get;}

    // Properties
    string              AccessOperation { get;set;}


  }




}
