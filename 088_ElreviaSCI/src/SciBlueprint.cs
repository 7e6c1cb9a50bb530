/*
 * Returned by SciProject.MatchBlueprints; exposes a destination reference and string properties
 * looked up by key.
 */
namespace Elrevia.SCI 
{
  public interface SciBlueprint
  {


    // Readonly properties
    SciReference                DestinationReference { get;}

    // Methods
    string                      GetProperty(string key);

  }




}
