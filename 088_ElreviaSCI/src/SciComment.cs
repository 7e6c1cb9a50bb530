/*
 * Block, line or doc comment whose Contents text is settable, paired with CanSetContents.
 */
namespace Elrevia.SCI 
{
  public interface SciComment : SciObject
  {


    // Readonly properties
    SciCommentKind       Kind { get; }

    // Properties
    string               Contents { get;set;}

    // Methods

    bool                 CanSetContents(string value);


  }

}
