using System;
using System.Collections.Generic;
using com.elrevia.cbuilder.build.toolset.basic;

namespace com.elrevia.cbuilder.build.toolset
{
    /// <summary>
    /// Builds/Contains all BuildToolCategory objects.
    /// Class should not be instantiated.
    /// </summary>
    public class BuildToolCategoryManager : Object
    {
        private static List<BuildToolCategory> categories = new List<BuildToolCategory>();
        /// <summary>
        /// Called by the initialization function of the toolsets assembly
        /// </summary>
        /// <param name="majorVersion"></param>
        /// <param name="minorVersion"></param>
        public static void initOpenTool(SByte majorVersion, SByte minorVersion)
        {
            // The version arguments are not used; this only registers the categories.
            initBuildToolCategoryManager();
        }

        /// <summary>
        /// This function initializes all the categories that the IDE uses for its own internal purposes.  These categories are used to map different
        /// build tools together with the same tool type.
        /// </summary>
        public static void initBuildToolCategoryManager()
        {
            // Categories are added in this fixed order, which is the order getBuildToolCategories
            // returns them in, with "unknown" always last.
            BasicBuildToolCategory category = new BasicBuildToolCategory("assembler", BuildToolCategory.TOOL_DISP_ASSEMBLER, BuildToolCategory.TOOL_DESC_ASSEMBLER);
            // Each call of this method adds another full set, so calling it twice leaves duplicate
            // keys, and lookups return the first one added.
            categories.Add(category);
            category = new BasicBuildToolCategory("compiler", BuildToolCategory.TOOL_DISP_COMPILER, BuildToolCategory.TOOL_DESC_COMPILER);
            categories.Add(category);
            category = new BasicBuildToolCategory("transform", BuildToolCategory.TOOL_DISP_TRANSFORM, BuildToolCategory.TOOL_DESC_TRANSFORM);
            categories.Add(category);
            category = new BasicBuildToolCategory("deployment", BuildToolCategory.TOOL_DISP_DEPLOYMENT, BuildToolCategory.TOOL_DESC_DEPLOYMENT);
            categories.Add(category);
            category = new BasicBuildToolCategory("doc", BuildToolCategory.TOOL_DISP_DOC, BuildToolCategory.TOOL_DESC_DOC);
            categories.Add(category);
            category = new BasicBuildToolCategory("librarian", BuildToolCategory.TOOL_DISP_LIBRARIAN, BuildToolCategory.TOOL_DESC_LIBRARIAN);
            categories.Add(category);
            category = new BasicBuildToolCategory("linker", BuildToolCategory.TOOL_DISP_LINKER, BuildToolCategory.TOOL_DESC_LINKER);
            categories.Add(category);
            category = new BasicBuildToolCategory("post_processor", BuildToolCategory.TOOL_DISP_POST_PROCESSOR, BuildToolCategory.TOOL_DESC_POST_PROCESSOR);
            categories.Add(category);
            category = new BasicBuildToolCategory("pre_processor", BuildToolCategory.TOOL_DISP_PRE_PROCESSOR, BuildToolCategory.TOOL_DESC_PRE_PROCESSOR);
            categories.Add(category);
            category = new BasicBuildToolCategory("resource_compiler", BuildToolCategory.TOOL_DISP_RESOURCE_COMPILER, BuildToolCategory.TOOL_DESC_RESOURCE_COMPILER);
            categories.Add(category);
            category = new BasicBuildToolCategory("interface_compiler", BuildToolCategory.TOOL_DISP_INTERFACE_COMPILER, BuildToolCategory.TOOL_DESC_INTERFACE_COMPILER);
            categories.Add(category);
            category = new BasicBuildToolCategory("unknown", BuildToolCategory.TOOL_DISP_UNKNOWN, BuildToolCategory.TOOL_DESC_UNKNOWN);
            categories.Add(category);
        }


        /// <summary>
        /// This function returns an array of all initialized BuildToolCategories.
        /// <returns>Returns an array of all initialized BuildToolCategories</returns>
        /// </summary>
        public static BuildToolCategory[] getBuildToolCategories()
        {
            // ToArray gives the caller a new array, so changing it does not change the registered
            // list, but the category objects are shared.
            List<BuildToolCategory> cats = categories;
            return cats.ToArray();
        }

        /// <summary>
        /// This function looks for a BuildToolCategory who's key is equal to the passed in string.
        /// </summary>
        /// <param name="key">The key to a BuildToolCategory</param>
        /// <returns>Returns a BuildToolCategory who's key is equal to the parameter, or null if one is not found or if key is null</returns>
        public static BuildToolCategory getBuildToolCategory(string key) 
        {
            // A null or empty key returns null without scanning the list.
            if (key != null && !("" == key))
            {
                for (int i = 0;i < categories.Count; ++i)
                {
			        BuildToolCategory ckey = categories[i];
                    // The string == operator compares by value and is case-sensitive, so "Linker"
                    // does not match "linker".
                    if (ckey.getKey() == key)
			        {
                        // The first category with a matching key wins.
                        return(ckey);
			        }
		        }
            }

            return(null);
        }
    }
}
