namespace Elrevia.Together.InternalAPI.License
{
  /// <summary>
  /// Holds the license manager instance; it can only be set once.
  /// </summary>
  public class LicenseManagerAccess
  {
    private static ILicenseManager myLicenseManager;

    public static ILicenseManager LicenseManager
    {
      get
      {
        return myLicenseManager;
      }
      // Later assignments are ignored once an instance is set, so the first non-null value wins;
      // assigning null before that leaves the slot open for the next caller.
      set
      {
        // The check and the assignment are not synchronized, so two threads setting it at the same
        // moment can both pass the null test.
        if (myLicenseManager == null)
        {
          myLicenseManager = value;
        }
      }
    }

    public LicenseManagerAccess()
    {
    }
  }
}
