/*
 * Static helpers for file paths: adding and removing double quotes, checking that a file or
 * directory is usable, searching directories for a file, and turning an absolute path into one
 * relative to a root folder. getRelativePath uses getLastSubpath to peel segments off the target
 * path. The two Windows Forms browse methods use getRelativePath to return the user's choices
 * relative to a project folder. main runs the list-based findFileInDirs from the command line.
 */
namespace com.elrevia.cbuilder.paths
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp.util;
    using java.io;
    using java.lang;
    
    [ComVisible(false)]
    public class PathUtil
    {
        private static readonly string[] EMPTY_ARRAY;
        
        private const string PATH_PATTERNS_FILENAME = "paths.lst";
        
        private static java.util.List pathPatternList;
        
        private static java.util.Map patternsMap;
        
        /// <summary>
        /// Quotes fname only when quoteStr is non-empty and occurs in it, unquoting first so an
        /// already quoted name is not wrapped twice. Example: with quoteStr a single space, My
        /// Files\a.c becomes "My Files\a.c".
        /// </summary>
        public static string quoteFileName(string fname, string quoteStr)
        {
            if (quoteStr != null && !StringImpl.equals("", quoteStr) && StringImpl.indexOf(fname, quoteStr) != -1)
            {
                fname = com.elrevia.cbuilder.paths.PathUtil.unquoteString(fname);
                java.lang.StringBuffer qName = new java.lang.StringBuffer();
                qName.append('\"');
                qName.append(fname);
                qName.append('\"');
                return qName.ToString();
            }

            return fname;
        }
        
        public static java.io.File quoteFileName(java.io.File file, string quoteStr)
        {
            return new java.io.File(com.elrevia.cbuilder.paths.PathUtil.quoteFileName(file.getPath(), quoteStr));
        }
        
        /// <summary>
        /// Removes a leading double quote and, only after removing one, a trailing one too; strings
        /// that do not start with a quote come back unchanged.
        /// </summary>
        public static string unquoteString(string str)
        {
            if (StringImpl.charAt(str, 0) == '\"')
            {
                string retStr = StringImpl.substring(str, 1);
                if (StringImpl.charAt(retStr, StringImpl.length(retStr) - 1) == '\"')
                {
                    retStr = StringImpl.substring(retStr, 0, StringImpl.length(retStr) - 1);
                }

                return retStr;
            }
            else
            {
                return str;
            }
        }
        
        public static java.io.File unquoteFileName(java.io.File file)
        {
            return new java.io.File(com.elrevia.cbuilder.paths.PathUtil.unquoteString(file.getPath()));
        }
        
        /// <summary>
        /// True only for an existing regular file that can be read; null gives false.
        /// </summary>
        public static bool isValidFile(java.io.File file)
        {
            if (file == null)
            {
                return false;
            }

            int num;
            if (!file.isFile() || !file.canRead())
            {
                num = 0;
            }
            else
            {
                num = 1;
            }

            return (int)(num) != 0;
        }
        
        public static bool isValidDir(java.io.File dir)
        {
            if (dir == null)
            {
                return false;
            }

            int num;
            if (!dir.exists() || !dir.isDirectory())
            {
                num = 0;
            }
            else
            {
                num = 1;
            }

            return (int)(num) != 0;
        }
        
        /// <summary>
        /// Each list entry is turned into text, trimmed and used as a directory; the first readable
        /// file found is returned as a canonical path. An IOException while canonicalizing skips
        /// that directory, and null means no directory held the file.
        /// </summary>
        public static string findFileInDirs(java.util.List dirList, string fileToFind)
        {
            for (int i = 0; i < dirList.size(); i++)
            {
                java.io.File searchDir = new java.io.File(StringImpl.trim(ObjectImpl.toString(dirList.@get(i))));
                java.io.File fileToFindPath = new java.io.File(searchDir, fileToFind);
                try
                {
                    if (com.elrevia.cbuilder.paths.PathUtil.isValidFile(fileToFindPath))
                    {
                        return fileToFindPath.getCanonicalPath();
                    }
                }
                catch (java.io.IOException)
                {
                }
            } 

            return null;
        }
        
        /// <summary>
        /// With tryStandAlone, filename is first tried on its own, so an absolute name or one
        /// relative to the working directory wins over dirs. Directories are then tried in array
        /// order, and the File is returned as built, not canonicalized.
        /// </summary>
        public static java.io.File findFileInDirs(java.io.File[] dirs, string filename, bool tryStandAlone)
        {
            java.io.File curFile;
            if (tryStandAlone)
            {
                curFile = new java.io.File(filename);
                if (com.elrevia.cbuilder.paths.PathUtil.isValidFile(curFile))
                {
                    return curFile;
                }
            }

            for (int i = 0; i < dirs.Length; i++)
            {
                curFile = new java.io.File(dirs[i], filename);
                if (com.elrevia.cbuilder.paths.PathUtil.isValidFile(curFile))
                {
                    return curFile;
                }
            } 

            return null;
        }
        
        public static java.io.File findFileInDirs(java.io.File[] dirs, string filename)
        {
            return com.elrevia.cbuilder.paths.PathUtil.findFileInDirs(dirs, filename, true);
        }
        
        /// <summary>
        /// Returns the final segment of the file's path, splitting on a backslash or the platform
        /// separator; paths shorter than two characters come back whole.
        /// </summary>
        private static string getLastSubpath(java.io.File file)
        {
            string str;
            // The search starts one character before the end, so a trailing separator such as the
            // backslash in "c:\" is kept as part of the last segment rather than splitting on it.
            int ch = file.ToString().Length < 2 ? -1 : file.ToString().LastIndexOfAny(new char[] { '\\', java.io.File.separatorChar }, (file.ToString().Length - 2));
            if (ch == -1)
                str = file.ToString();
            else
                str = file.ToString().Substring(ch + 1);
            return str;
        }
        
        public static string getRelativePath(string rootPath, string targetPath)
        {
            return getRelativePath(new java.io.File(rootPath), new java.io.File(targetPath));
        }
        
        /// <summary>
        /// Returns targetFile relative to rootFile with backslash separators. Paths starting with
        /// two backslashes (UNC) come back absolute and unchanged; all others are lowercased first
        /// so the comparison ignores case, which also lowercases the result.
        /// </summary>
        public static string getRelativePath(java.io.File rootFile, java.io.File targetFile)
        {
            if (targetFile.getAbsolutePath().StartsWith("\\\\", global::System.StringComparison.Ordinal))
                return targetFile.getAbsolutePath();
            java.io.File @base, target;
            @base = new java.io.File(rootFile.getAbsolutePath().ToLower());
            target = new java.io.File(targetFile.getAbsolutePath().ToLower());
            java.io.File target_root = target;
            string dots = "";
            string proj_path = "";
            // Each step shortens whichever path is longer: a longer root moves to its parent and
            // adds "..", otherwise the target's last segment is prepended to proj_path. Example:
            // root c:\proj\src and target c:\proj\inc\a.h end with dots ".." and proj_path
            // inc\a.h, giving ..\inc\a.h.
            while (@base != target && (@base != null && @base.Equals(target)) != true)
            {
                if (target == null || (@base != null && @base.getAbsolutePath().Length > target.getAbsolutePath().Length))
                {
                    @base = @base.getParent() == null ? (java.io.File)(null) : new java.io.File(@base.getParent());
                    if (dots == "")
                        dots = "..";
                    else
                        dots = dots + "\\..";
                }
                else
                {
                    string str = getLastSubpath(target);
                    // A root segment such as c:\ already ends in a backslash, so no extra
                    // separator is added before the rest.
                    if (proj_path == "")
                        proj_path = str;
                    else if (str.EndsWith("\\", global::System.StringComparison.Ordinal))
                        proj_path = str + proj_path;
                    else
                        proj_path = str + "\\" + proj_path;
                    target = target.getParent() == null ? (java.io.File)(null) : new java.io.File(target.getParent());
                }
            }
            // The target ran out of parents without meeting the root, as with paths on different
            // drives, so the lowercased absolute target is returned.
            if (target == null)
                return target_root.ToString();
            if (dots == "")
                dots = proj_path;
            else
                dots = dots + "\\" + proj_path;
            // Identical paths leave both parts empty and give ".".
            if (dots == "")
                dots = ".";
            return dots;
        }

        /// <summary>
        /// Lets the user pick a folder, starting at the selected path (relative to the project
        /// folder when not absolute); the folder comes back relative to the project folder.
        /// </summary>
        public static java.io.File browseForDirectory(string projectPath, string selectedPath, string description, bool showNewFolderButton)
        {
            global::System.Windows.Forms.FolderBrowserDialog dlg = new global::System.Windows.Forms.FolderBrowserDialog();
            dlg.ShowNewFolderButton = showNewFolderButton;
            if (selectedPath != null)
            {
                java.io.File file = new java.io.File(selectedPath);
                if (file.isAbsolute() != true && projectPath != null)
                    file = new java.io.File(projectPath, file.getPath());
                dlg.SelectedPath = file.getAbsolutePath();
            }
            dlg.Description = description;
            // Cancelling returns null; with no projectPath, the chosen folder is returned as an
            // absolute path.
            if (dlg.ShowDialog().Equals(global::System.Windows.Forms.DialogResult.OK))
                return new java.io.File(projectPath != null ? getRelativePath(projectPath, dlg.SelectedPath) : dlg.SelectedPath);
            return null;
        }

        /// <summary>
        /// Lets the user pick files, starting in the project folder when no folder is given; the
        /// files come back relative to the project folder.
        /// </summary>
        public static string[] browseForFiles(string projectPath, string initialDir, string initialFile, string filters, int filterIndex, bool fileMustExist, bool directoryMustExist, bool multiSelect)
        {
            global::System.Windows.Forms.OpenFileDialog dlg = new global::System.Windows.Forms.OpenFileDialog();
            dlg.InitialDirectory = (initialDir == null || initialDir.Equals("")) && projectPath != null ? projectPath : initialDir;
            dlg.CheckFileExists = fileMustExist;
            dlg.CheckPathExists = directoryMustExist;
            dlg.Multiselect = multiSelect;
            dlg.Filter = filters;
            // Negative filter indexes are clamped to 0 before being given to the dialog.
            dlg.FilterIndex = filterIndex < 0 ? 0 : filterIndex;
            if (initialFile != null)
                dlg.FileName = initialFile;
            // Cancelling returns null rather than an empty array.
            if (!dlg.ShowDialog().Equals(global::System.Windows.Forms.DialogResult.OK))
                return null;
            string[] names = dlg.FileNames;
            // Each chosen name goes through getRelativePath, so it comes back lowercased unless it
            // is a UNC path.
            if (projectPath != null)
                for (int i = 0; i < names.Length; i++)
                    names[i] = getRelativePath(projectPath, names[i]);
            return names;
        }

        /// <summary>
        /// From the command line, every argument but the last is a directory to search and the last
        /// is the file name; prints the canonical path or Not found. With no arguments it only
        /// exits.
        /// </summary>
        public static void main(string[] args)
        {
            // Runs ObjectImpl's static constructor before anything else uses that type.
            RuntimeHelpers.RunClassConstructor(typeof(ObjectImpl).TypeHandle);
            if (args.Length > 0)
            {
                java.util.ArrayList dirsList = new java.util.ArrayList();
                int i;
                for (i = 0; i < args.Length - 1; i++)
                {
                    dirsList.add(args[i]);
                }

                string file = com.elrevia.cbuilder.paths.PathUtil.findFileInDirs(dirsList, args[args.Length - 1]);
                java.lang.System.@out.println((file == null ? "Not found" : file));
            }

            java.lang.System.exit(0);
            Utilities.cleanupAfterMainReturns();
        }
        
        public PathUtil()
        {
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
