/*
 * Decides cheaply whether a file, class or reference might mention any name from a set, before
 * costlier reference analysis. The names come either from element names or from a supplied array.
 * For element names ending in Attribute, the name without that suffix is added as well. Text scans
 * are cached per file under the file's qualified name, so the class-level checks read each file
 * only once per checker.
 */
using System;
using System.Collections.Generic;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;



namespace com.elrevia.refactoring.plugins.searcher.references.namecheck
{
    public class NameCheckerImpl : NameChecker
    {
        /// <summary>
        /// Maps a file's qualified name to the boxed bool returned by doCheckNames for that file.
        /// </summary>
        private System.Collections.IDictionary filesToSearchIn;
        private System.String[] names;
        /// <summary>
        /// Taken from the first element's language helper; it stays null when the checker is built
        /// from brief names.
        /// </summary>
        private System.String separator;

        public NameCheckerImpl(SciElement[] elements)
        {
            this.filesToSearchIn = new System.Collections.Hashtable();

            java.util.Set namesToSearch = new java.util.HashSet();

            for (int i = 0; i < elements.Length; i++)
            {
                System.String name = elements[i].getName();
                namesToSearch.add(name);
                // For example, "ObsoleteAttribute" adds both itself and "Obsolete", and the set
                // removes duplicates across elements.
                if (name.EndsWith("Attribute"))
                    namesToSearch.add(name.Substring(0, (name.Length - "Attribute".Length) - (0)));
                if (i == 0)
                {
                    separator = LanguageHelperAccess.getLanguageHelper(elements[i]).getFqnSeparator();
                }
            }
            this.names = new System.String[namesToSearch.size()];
            int j = 0;
            java.util.Iterator it = namesToSearch.iterator();
            while (it.hasNext())
            {
                this.names[j++] = (System.String)it.next();
            }
        }

        public NameCheckerImpl(System.String[] briefNames)
        {
            filesToSearchIn = new System.Collections.Hashtable();
            this.names = briefNames;
        }

        public bool CheckNames(SciClass cls)
        {
            // For a class split into parts, returns true as soon as any part's file matches, and
            // false only when no part's file does.
            if (!cls.isSingleParted())
            {
                SciClassPartEnumeration e = cls.getParts();
                System.Boolean foundMatch = false;
                while (e.hasMoreElements())
                {
                    foundMatch = CheckNames(((SciClassPart)e.nextSciClassPart()).getContainingFile());
                    if (foundMatch == true)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                SciFile containingFile = cls.getContainingFile();
                if (containingFile != null)
                {
                    return CheckNames(containingFile);
                }
                else
                {
                    // A class without a file cannot be scanned, so it is kept as a possible match.
                    return true;
                }
            }
        }

        private bool CheckNames(SciFile f)
        {

            System.String sourcePath = f.getQualifiedName();

            System.Object result = filesToSearchIn[sourcePath];


            // On a cache miss, the file is scanned once and the boxed result is stored for later
            // calls.
            if (result == null)
            {
                bool bunch = doCheckNames(f);
                result = bunch;
                filesToSearchIn[sourcePath] = result;
            }
            return (System.Boolean)result;

        }

        /// <summary>
        /// Reference text is cut at the first '&lt;', so "List&lt;int&gt;" is compared as "List".
        /// In strict mode only the text after the last separator is compared; for example,
        /// "A.B.Foo" becomes "Foo" when the separator is ".". A null text never matches.
        /// </summary>
        public virtual bool CheckNames(SciReference reference, bool strict)
        {
            System.String text = reference.getReferenceText();
            if (text != null)
            {

                int argInd = text.IndexOf('<');
                if (argInd != -1)
                {
                    text = text.Substring(0, (argInd) - (0)).Trim();
                }

                int numNames = names.Length;
                if (strict)
                {
                    int idx = text.LastIndexOf(separator);
                    if (idx != -1)
                    {
                        text = text.Substring(idx + separator.Length).Trim();
                    }
                }

                for (int i = 0; i < numNames; i++)
                {
                    if (NameComparer.CompareReferenceText(reference, text, names[i], strict))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true if TextUtils.containsName finds any of the names in the file text, using
        /// the file's language. Calling this directly bypasses the per-file cache.
        /// </summary>
        public virtual bool doCheckNames(SciFile file)
        {
            System.String content = file.getText();
            for (int i = 0; i < names.Length; i++)
            {
                if (TextUtils.containsName(content, names[i], false, file.getLanguage()))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
