/*
 * Extends SciLanguageHelper with a method's event list and a member's interface member list.
 */
namespace Elrevia.SCI 
{
  public interface SciVBNetHelper : SciLanguageHelper
  {


    // Methods
    SciEventList         GetEventList (SciMethod method);
    SciInterfaceMemberList  GetInterfaceMemberList (SciMember method);

  }




}
