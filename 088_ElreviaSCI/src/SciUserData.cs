/*
 * Object-keyed store of arbitrary values reached through SciObject.UserData.
 */
namespace Elrevia.SCI 
{
  public interface SciUserData
  {


    // Properties
    object               this [object key] { get; set;}


  }




}
