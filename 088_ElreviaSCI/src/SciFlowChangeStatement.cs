/*
 * Statement that points to another statement as its read-only target.
 */
namespace Elrevia.SCI 
{
  public interface SciFlowChangeStatement : SciStatement
  {


    // Readonly properties
    SciStatement         TargetStatement { get;}


  }




}
