using System;
using System.Collections.Generic;
using Elrevia.SCI;
using System.Runtime.InteropServices;
using Elrevia.Studio.Delphi;

namespace Elrevia.Delphi.SCI
{
    /// <summary>
    /// Naming rules for Pascal identifiers, including escaping reserved words with '&amp;'.
    /// </summary>
    internal class LanguageNamesPolicyDelphi
    {
        private static bool IsFirstLetter(char firstLetter)
	    {
    		return Char.IsLetter(firstLetter) || firstLetter == '_';
	    }

        public static string ClassGetSafeNewName(string name)
        {
            return ElementGetSafeNewName(name);
        }

        /// <summary>
        /// A reserved word gets an '&amp;' prefix so it can serve as an identifier, for example
        /// "type" becomes "&amp;type".
        /// </summary>
        public static string MakeValidIdentifier(string identifier)
        {
            if (Scanner.IsKeyword(identifier))
                return '&' + identifier;
            else
                return identifier;
        }

        public static string ElementGetSafeNewName(string name)
        {
            return MakeValidIdentifier(name);
        }

        public static string MethodGetSafeNewName(string name)
        {
            return ElementGetSafeNewName(name);
        }

        public static string FieldGetSafeNewName(string name)
        {
            return ElementGetSafeNewName(name);
        }

        // currently we don't have any rules what the identifier should contain (except first character), so this code is very simple
        public static bool IsValidIdentifier(string identCandidate)
        {
            // to make comparation
            if (identCandidate == null)
                return false;

            // we'll trim a bit the identifier to accelerate processing
            String trimedIdent = identCandidate.Trim();
            // empty idents are not permited
            if (trimedIdent.Length == 0) return false;
            // if writes with &, it's permited for identifiers, but not &...&identifier, it's not permited &&, neither &&&, ...
            if (trimedIdent.StartsWith("&"))
            {
                // if combination is only & it's not permited
                if (trimedIdent.Length == 1) return false;
                // Only one leading '&' is stripped, so "&&x" is rejected when its second '&' fails
                // the first-character test.
                trimedIdent = trimedIdent.Remove(0, 1);
            }
            // if first character is not permited, identifier is not permited
            if (!IsFirstLetter(trimedIdent[0])) return false;
            // spaces can't be in identifier
            if (trimedIdent.IndexOf(' ') != -1) return false;

            return true;
        }

        public static bool IsValidNamespaceName(string name)
        {
            if (!IsValidIdentifier(name)) return false;
            return true;
        }

        // we don't have any rules for field and method names, so we'll use default identifier as we don't have other options
        public static bool IsValidFieldName(string name)
        {
            return IsValidMemberName(name);
        }

        public static bool IsValidMethodName(string name)
        {
            return IsValidMemberName(name);
        }

        public static bool IsValidMemberName(string name)
        {
            return IsValidIdentifier(name);
        }
    }
}
