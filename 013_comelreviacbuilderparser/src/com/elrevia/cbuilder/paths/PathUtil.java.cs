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
        /// The name is quoted only when it contains quoteStr. Existing quotes are stripped first,
        /// so the result is never double-quoted. For example, with quoteStr " ", the name My
        /// Dir/a.h becomes "My Dir/a.h". A null or empty quoteStr returns fname unchanged.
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
        
        public static string unquoteString(string str)
        {
            // str must be non-empty, since charAt(0) fails on an empty string. One trailing quote
            // is removed only if a leading one was.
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
        
        public static bool isValidFile(java.io.File file)
        {
            if (file == null)
            {
                return false;
            }

            int num;
            // Must be a regular readable file, so directories fail.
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
        /// Entries are converted with toString and trimmed. The first directory in list order that
        /// holds a readable file wins, and its canonical path is returned. null means not found.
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
        
        public static java.io.File findFileInDirs(java.io.File[] dirs, string filename, bool tryStandAlone)
        {
            java.io.File curFile;
            if (tryStandAlone)
            {
                // The name as given, absolute or relative to the working directory, is tried
                // before the directories.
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
        
        public static void main(string[] args)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ObjectImpl).TypeHandle);
            // Every argument but the last is a search directory, and the last is the file to find.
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
