/*
 * Builds dot-joined unique names for classes and fields, and normalizes names given for members.
 */
namespace Elrevia.Delphi.SCI
{
    internal class InternalNamePolicy
    {
        // generates proper unique names
        public static string GenerateUniqNameClass(SourceObject scope, SourceObject obj, string newShortName)
        {
            // Inside a namespace, the parent part comes from the object's own scope unique name
            // rather than from the namespace.
            if (scope is Elrevia.SCI.SciNamespace)
                return GenerateUniqNameClass(obj.GetScopeUniqueName(), newShortName);

            return GenerateUniqNameClass(scope.UniqueName, newShortName);
        }

        /// <summary>
        /// For example, "Unit1" and "TFoo" give "Unit1.TFoo".
        /// </summary>
        public static string GenerateUniqNameClass(string nameParentQn, string newShortName)
        {
            return nameParentQn + '.' + newShortName;
        }

        public static string GenerateUniqNameField(string parentUniq, string name)
        {
            return parentUniq + '.' + name;
        }

        /// <summary>
        /// Trims the name and removes one leading '&amp;' escape, so " &amp;begin " becomes
        /// "begin"; a lone "&amp;" is left as it is.
        /// </summary>
        public static string MakeSciMemberName(string nameToSet)
        {
            string memberName = nameToSet.Trim();
            if (memberName.StartsWith("&") && memberName.Length > 1)
                memberName = memberName.Remove(0, 1);
            return memberName;
        }

    }
}
