/*
 * Immutable stereotype record: a name and a string naming the resource for its display name, both
 * returned unchanged by the getters.
 */
namespace Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions
{
    public class ProviderStereotypeData
    {
        public ProviderStereotypeData(string name, string resource)
        {
            myName = name;
            myDisplayNameResource = resource;
        }

        public string getName()
        {
            return myName;
        }

        public string getDisplayNameResource()
        {
            return myDisplayNameResource;
        }

        private readonly string myDisplayNameResource;
        private readonly string myName;
    }
}
