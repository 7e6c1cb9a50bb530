/*
 * Removes the last dot-separated segment of a qualified name and returns the rest as the package
 * name.
 */
using System.Text;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.DesignModel.DSModel.Impl
{
    internal sealed class DSModelUtil
    {
        internal static string PackageName(string qualifiedName)
        {
            string packageName = "";

            string[] splitted = qualifiedName.Split(new char[] {'.'});
            if (splitted.Length > 0)
            {
                StringBuilder builder = new StringBuilder();
                // The loop stops before the last segment and adds a dot only between kept
                // segments, so "a.b.C" yields "a.b", and a name with no dot yields an empty
                // string.
                for (int index = 0; index < splitted.Length - 1; index++)
                {
                    builder.Append(splitted[index]);
                    if (index + 1 < splitted.Length - 1)
                    {
                        builder.Append('.');
                    }
                }

                packageName = builder.ToString();
            }

            return packageName;
        }
    }
}
