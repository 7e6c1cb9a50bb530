/*
 * Element whose code block body can be replaced, paired with CanSetBody.
 */
namespace Elrevia.SCI 
{
  public interface SciRoutine : SciElement
  {


    // Properties
    SciCodeBlock         Body { get;set;}

    // Methods

    bool                 CanSetBody (SciCodeBlock block);

  }




}
