namespace Elrevia.SCI 
{
  // The purpose of this class is to provide a container for tags, which act as delegates to a Member.

  public interface SciMemberDefinition : SciObject 
  {

   
    // Readonly properties
    SciMember            Member { get;}
    /// <summary>
    /// This tag list is separate from the TagList that Member inherits from SciElement.
    /// </summary>
    SciTagList           TagList { get;}


  }




}
