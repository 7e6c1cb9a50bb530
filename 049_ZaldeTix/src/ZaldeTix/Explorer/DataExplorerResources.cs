/*
 * Looks up localized explorer strings by key from one resource set embedded in this assembly.
 */
using System.Text;

namespace ZaldeTix.Explorer
{
    public class DataExplorerResources
    {
        private static System.Resources.ResourceManager rm;

        static DataExplorerResources()
        {
            rm = new System.Resources.ResourceManager("DataExplorerResources", typeof(DataExplorerResources).Assembly);
        }
        public static string GetString(string Key)
        {
            // Returns null for a key that is not found.
            return rm.GetString(Key);
        }
    }
}
