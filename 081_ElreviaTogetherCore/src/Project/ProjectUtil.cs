using System;
using System.IO;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.Core.Project {
	/// <summary>
	/// Summary description for ProjectUtil.
	/// </summary>
	public class ProjectUtil
	{
        ///<summary>
        /// helper method that combine between path and text
        ///</summary>
        /// <param name="path">path as string,  not null Can it be empty</param>
        /// <param name="folderName">The folder name not null, can be empty</param>
        ///<returns>The combined path or null if the path contains folderName links to above local path</returns>
        public static string CombinePaths(string path, string folderName) {
            // One leading separator is stripped, because Path.Combine would return folderName
            // alone for a rooted second argument; "\Model" with "C:\Sln" gives "C:\Sln\Model".
            folderName = folderName.Length > 0 && folderName[0].Equals(Path.DirectorySeparatorChar) ? folderName.Substring(1) : folderName;
            string combinedPath = null;
            try {
                // Invalid path characters or a null argument make Path.Combine throw; that is
                // traced and null is returned. A null folderName throws earlier, on the Length
                // check.
                combinedPath = Path.Combine(path, folderName);
            }catch(Exception exc) {
                DebugMonitor.TraceException(exc, exc);
            }
            return combinedPath;
        }

    }
}
