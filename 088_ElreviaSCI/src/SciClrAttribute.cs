/*
 * One attribute: a reference to its attribute class, an argument list, and a target specifier
 * paired with CanSetTargetSpecifier.
 */
namespace Elrevia.SCI 
{
  public interface SciClrAttribute : SciObject
  {


    // Properties
    string               TargetSpecifier { get;set;}

    // Readonly properties
    SciReference         AttributeClassRef { get;}
    SciExpressionList    ArgumentList { get;}

    // Methods

    bool                 CanSetTargetSpecifier(string value);

  }




}
