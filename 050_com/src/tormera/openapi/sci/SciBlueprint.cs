/*
 * Exposes a destination reference plus string properties looked up by key.
 */
namespace com.tormera.openapi.sci
{
    public interface SciBlueprint
    {
        SciReference getDestinationReference();
        string getProperty(string key);
    }
}
