/*
 * Helpers that convert between path strings and java.io.File arrays, quote and unquote file names,
 * search directories for files, turn absolute paths into project-relative ones, and wrap the
 * Windows Forms folder and file dialogs. The dialog wrappers call getRelativePath so that a chosen
 * location comes back relative to the project when a project is given. A separate part reads a
 * settings file of prefixed path patterns once and caches the filtered results per prefix in
 * static fields; that static state has no locking.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.elrevia.cbuilder.paths
{
	public class PathUtil
	{
		private static java.io.File pathToUrl(System.String path)
		{
			return new java.io.File(path);
		}

		public static void addUniquePath(java.util.List list, java.io.File url)
		{
			if (!(list.contains(url)))
				list.add(url);
		}
		
		/// <summary>
		/// Returns the same array instance when an equal entry is already present, so callers must
		/// use the return value. Otherwise it allocates a copy one slot longer with url appended
		/// last.
		/// </summary>
		public static java.io.File[] addUniquePath(java.io.File[] oldPath, java.io.File url)
		{
			int i;
			for (i = 0; i < oldPath.Length; i++)
				if (oldPath[i].Equals(url))
					return oldPath;
			int j = oldPath.Length;
			java.io.File[] newPath = new java.io.File[j + 1];
			System.Array.Copy((System.Array)oldPath, 0, (System.Array)newPath, 0, j);
			newPath[j] = url;
			return newPath;
		}
		
		public static void addUniquePaths(java.util.List list, java.io.File[] urls)
		{
			for (int i = 0; i < urls.Length; i++)
				addUniquePath(list, urls[i]);
		}
		
		public static java.io.File[] pathFromString(System.String path)
		{
			java.util.List l = new java.util.ArrayList();
			// StringTokenizer does not return empty tokens, so adjacent separators yield no entry;
			// an empty string gives an empty array.
			java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(path, java.io.File.pathSeparator);
			while (tokenizer.hasMoreTokens())
				l.add(pathToUrl(tokenizer.nextToken()));
			return (java.io.File[])(l.toArray(new java.io.File[l.size()]));
		}

		public static java.io.File[] pathFromStringArray(System.String[] paths)
		{
			java.io.File[] urls = new java.io.File[paths.Length];
			for (int i = 0; i < paths.Length; i++)
				urls[i] = pathToUrl(paths[i]);
			return urls;
		}
		
		public static java.io.File[] pathFromStringArray(System.String parentPath, System.String[] paths)
		{
			// Joins with a forward slash, so parent "lib" and entry "x.jar" become "lib/x.jar",
			// and "lib/" is not doubled.
			if (parentPath.EndsWith("/", StringComparison.Ordinal) != true)
				parentPath += "/";
			System.String[] fullNames = new System.String[paths.Length];
			for (int i = 0; i < paths.Length; i++)
				fullNames[i] = parentPath + paths[i];
			return pathFromStringArray(fullNames);
		}

		public static System.String pathToString(java.io.File[] paths, bool resolvePaths)
		{
			System.Text.StringBuilder buf = new System.Text.StringBuilder();
			for (int i = 0; i < paths.Length; i++)
			{
				// Places the platform path separator only between entries, so files "a" and "b"
				// with resolvePaths false give "a;b" on Windows, with no trailing separator.
				if (i > 0)
					buf.Append(java.io.File.pathSeparatorChar);
				if (resolvePaths == true)
					buf.Append(paths[i].getAbsolutePath());
				else
					buf.Append(paths[i]);
			}
			return buf.ToString();
		}
		
		public static System.String pathToString(java.io.File[] paths)
		{
			return pathToString(paths, true);
		}
		
		public static System.String[] pathToStringArray(java.io.File[] paths, bool resolvePaths)
		{
			System.String[] strPaths = new System.String[paths.Length];
			for (int i = 0; i < paths.Length; i++)
			{
				if (resolvePaths == true)
					strPaths[i] = paths[i].getAbsolutePath();
				else
					strPaths[i] = paths[i].getPath();
			}
			return strPaths;
		}
		
		public static System.String[] pathToStringArray(java.io.File[] paths)
		{
			return pathToStringArray(paths, true);
		}

		public static System.String quoteFileName(System.String fname, System.String quoteStr)
		{
			// Quotes only when quoteStr is non-empty and actually occurs in the name. With
			// quoteStr " " the name C:\My Dir becomes "C:\My Dir" wrapped in double quotes. Any
			// existing outer quotes are stripped first so they are not doubled.
			if (quoteStr != null && !("".Equals(quoteStr)) && fname != null && fname.IndexOf(quoteStr, StringComparison.Ordinal) != -1)
			{
				fname = unquoteString(fname);
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('"');
				sb.Append(fname);
				sb.Append('"');
				return sb.ToString();
			}
			return fname;
		}
		
		public static java.io.File quoteFileName (java.io.File file, System.String quoteStr)
		{
			return new java.io.File(quoteFileName(file.getPath(), quoteStr));
		}
		
		public static System.String unquoteString (System.String str)
		{
			// A trailing quote is removed only when the string also starts with one; a lone
			// trailing quote is left in place.
			if (str[0] == '"')
			{
				System.String tmp = str.Substring(1);
				if (tmp[tmp.Length - 1] == '"')
					tmp = tmp.Substring(0, tmp.Length - 1);
				return tmp;
			}
			return str;
		}
		
		public static java.io.File unquoteFileName(java.io.File file)
		{
			return new java.io.File(unquoteString(file.getPath()));
		}
		
		public static bool isValidFile(java.io.File file)
		{
			if (file == null)
				return false;
			return file.isFile() && file.canRead();
		}

		public static bool isValidDir(java.io.File dir)
		{
			if (dir == null)
				return false;
			return dir.exists() && dir.isDirectory();
		}
		
		public static System.String findFileInDirs(java.util.List dirList, System.String fileToFind)
		{
			for (int i = 0; i < dirList.size(); i++)
			{
				// Entries may be any object; their ToString form is trimmed before it is used as a
				// directory.
				java.io.File dir = new java.io.File((((System.Object)dirList.get(i))).ToString().Trim());
				java.io.File dirFile = new java.io.File(dir, fileToFind);
				try
				{
					if (isValidFile(dirFile))
						return dirFile.getCanonicalPath();
				}
				catch (java.io.IOException ex)
				{
					// A failure to build the canonical path is printed and the search moves on to
					// the next directory instead of aborting.
					ex.printStackTrace();
				}
			}
			return null;
		}

		public static java.io.File findFileInDirs(java.io.File[] dirs, System.String filename, bool tryStandAlone)
		{
			java.io.File file;
			// With tryStandAlone the name is first tried as given, that is as an absolute path or
			// relative to the working directory, before any listed directory.
			if (tryStandAlone) {
				file = new java.io.File(filename);
				if (isValidFile(file)) {
					return file;
				}
			}
			for(int i = 0; i < dirs.Length; i++)
			{
				file = new java.io.File(dirs[i], filename);
				if (isValidFile(file))
					return file;
			}
			return null;
		}
		
		public static java.io.File findFileInDirs(java.io.File[] dirs, System.String filename)
		{
			return findFileInDirs(dirs, filename, true);
		}
		
		[JavaThrownExceptions("2;java/io/FileNotFoundException;java/io/IOException;")]
		public static java.util.List getFileLines(java.io.File file, System.String charSetName)
		{
			java.util.List fileLines = new java.util.ArrayList();
			java.io.InputStream fis = new java.io.FileInputStream(file);
			// A null charSetName falls back to the platform default encoding.
			java.io.BufferedReader br = new java.io.BufferedReader
				(charSetName == null?
					(java.io.Reader)new java.io.InputStreamReader(fis):
					new java.io.InputStreamReader(fis, charSetName));
			System.String s;
			while ((s = br.readLine()) != null)
				fileLines.add(s);
			br.close();
			return fileLines;
		}
		
		private const System.String PATH_PATTERNS_FILENAME = "paths.lst";
		private static java.util.List pathPatternList;
		private static java.util.Map patternsMap;
		private static readonly System.String[] EMPTY_ARRAY;
		
		/// <summary>
		/// The file lines are loaded once and kept. If the file is missing or unreadable, the field
		/// stays null and a later call tries again. Only the charset of the first successful load
		/// matters.
		/// </summary>
		private static java.util.List loadPathList(System.String charSet)
		{
			if (pathPatternList == null)
			{
				java.io.File ppFile = com.elrevia.cbuilder.properties.PropertyManager.getSettingsUrl(PATH_PATTERNS_FILENAME);
				try
				{
					pathPatternList = getFileLines(ppFile, charSet);
				}
				catch (java.io.FileNotFoundException) {}
				catch (java.io.IOException) {}
			}
			return pathPatternList;
		}

		/// <summary>
		/// The results are cached per prefix, so a later change to the settings file or to charSet
		/// does not affect a prefix that has already been requested.
		/// </summary>
		public static System.String[] getPathPatterns(System.String prefix, System.String charSet)
		{
			if (patternsMap == null)
				patternsMap = new java.util.HashMap();
			if (!(patternsMap.containsKey(prefix)))
			{
				System.String[] patterns = EMPTY_ARRAY;
				java.util.List pathList = loadPathList(charSet);
				if (pathList != null)
				{
					java.util.List patternList = new java.util.ArrayList();
					int len = prefix.Length;
					for (int i = 0; i < pathList.size(); i++)
					{
						System.String pattern = (System.String)(pathList.get(i));
						// A line must be longer than the prefix. The remainder is trimmed and is
						// dropped if it is blank, so the line "abs= C:\lib " with prefix "abs="
						// yields "C:\lib".
						if (pattern.StartsWith(prefix, StringComparison.Ordinal) && pattern.Length > len)
						{
							pattern = pattern.Substring(len).Trim();
							if (pattern.Length > 0)
								patternList.add(pattern);
						}
					}
					patterns = (System.String[])(patternList.toArray(new System.String[patternList.size()]));
				}
				patternsMap.put(prefix, patterns);
			}
			return (System.String[])(patternsMap.get(prefix));
		}
		
		private static System.String getLastSubpath(java.io.File file)
		{
			System.String str;
			// The search starts at Length-2, so a trailing backslash stays with the last
			// component. For "c:\" nothing is found and the whole string is returned, which lets a
			// drive root keep its backslash.
			int ch = file.ToString().Length < 2 ? -1 : file.ToString().LastIndexOf('\\', (file.ToString().Length - 2));
			if (ch == -1)
				str = file.ToString();
			else
				str = file.ToString().Substring(ch + 1);
			return str;
		}
		
		public static System.String getRelativePath(System.String rootPath, System.String targetPath)
		{
			return getRelativePath(new java.io.File(rootPath), new java.io.File(targetPath));
		}
		
		public static System.String getRelativePath(java.io.File rootFile, java.io.File targetFile)
		{
			// UNC paths starting with two backslashes are returned as absolute paths unchanged.
			if (targetFile.getAbsolutePath().StartsWith("\\\\", StringComparison.Ordinal))
				return targetFile.getAbsolutePath();
			java.io.File @base, target;
			// Both paths are lowercased before comparison, so the result is always in lower case.
			@base = new java.io.File(rootFile.getAbsolutePath().ToLower());
			target = new java.io.File(targetFile.getAbsolutePath().ToLower());
			java.io.File target_root = target;
			System.String dots = "";
			System.String proj_path = "";
			// The loop climbs whichever side is longer until both sides are equal. Root
			// c:\proj\src and target c:\proj\lib\a.txt give proj_path "a.txt", then "lib\a.txt",
			// then base climbs to c:\proj with dots "..".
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
					System.String str = getLastSubpath(target);
					if (proj_path == "")
						proj_path = str;
					else if (str.EndsWith("\\", StringComparison.Ordinal))
						proj_path = str + proj_path;
					else
						proj_path = str + "\\" + proj_path;
					target = target.getParent() == null ? (java.io.File)(null) : new java.io.File(target.getParent());
				}
			}
			// Target ran out of parents without meeting base, for example on another drive, so the
			// lowercased absolute target is returned.
			if (target == null)
				return target_root.ToString();
			// Continuing the trace, "..\lib\a.txt" is returned. Identical paths leave both parts
			// empty and give ".".
			if (dots == "")
				dots = proj_path;
			else
				dots = dots + "\\" + proj_path;
			if (dots == "")
				dots = ".";
			return dots;
		}
		
		public static java.io.File browseForDirectory (com.elrevia.cbuilder.node.IProjectNode project, System.String selectedPath, System.String description, bool showNewFolderButton)
		{
			return (browseForDirectory(project, selectedPath, Environment.SpecialFolder.Desktop, description, showNewFolderButton));
		}
		
		public static java.io.File browseForDirectory(com.elrevia.cbuilder.node.IProjectNode project, System.String selectedPath, Environment.SpecialFolder rootFolder, System.String description, bool showNewFolderButton)
		{
			System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
			dlg.ShowNewFolderButton = showNewFolderButton;
			dlg.RootFolder = rootFolder;
			if (selectedPath != null)
			{
				java.io.File file = new java.io.File(selectedPath);
				// A relative preselected path is resolved against the project directory so the
				// dialog can open at that spot.
				if (file.isAbsolute() != true && project != null)
					file = new java.io.File(project.getProjectPath(), file.getPath());
				dlg.SelectedPath = file.getAbsolutePath();
			}
			dlg.Description = description;
			if (dlg.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
			{
				// The chosen folder is returned relative to the project when the project has a
				// path, and absolute otherwise.
				if (project != null && project.getProjectPath() != null)
				{
					System.String filePath = getRelativePath(project.getProjectPath(), dlg.SelectedPath);
					return new java.io.File(filePath);
				}
				return new java.io.File(dlg.SelectedPath);
			}
			return null;
		}
	
		public static System.String[] browseForFiles(com.elrevia.cbuilder.node.IProjectNode project, System.String initialDir, System.String initialFile, System.String filters, int filterIndex, bool fileMustExist, bool directoryMustExist, bool multiSelect)
		{
			System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
			// An empty or null initialDir falls back to the project directory when a project is
			// given.
			if ((initialDir == null || initialDir.Equals("")) && project != null)
				dlg.InitialDirectory = project.getProjectPath();
			else
				dlg.InitialDirectory = initialDir;
			dlg.CheckFileExists = fileMustExist;
			dlg.CheckPathExists = directoryMustExist;
			dlg.Multiselect = multiSelect;
			if (filters == null || "".Equals(filters))
			{
				filters = GlobalResources.GetString("strAllFilesFilter");
			}
			dlg.Filter = filters;
			// A negative filter index is clamped to 0 before it is handed to the dialog.
			if (filterIndex < 0)
				filterIndex = 0;
			dlg.FilterIndex = filterIndex;
			if (initialFile != null)
				dlg.FileName = initialFile;
			if (dlg.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
			{
				System.String[] names = dlg.FileNames;
				if (project != null)
				{
					// Each selected name is rewritten relative to the project path. This happens
					// in place in the array that is returned.
					for (int i = 0; i < names.Length; i++)
						names[i] = getRelativePath(project.getProjectPath(), names[i]);
				}
				return names;
			}
			return null;
		}

		// absolute paths
		
		public static System.String[] getAbsolutePathPatterns(System.String charSet)
		{
			// Lines in the patterns file marked with the "abs=" prefix supply these patterns, with
			// the prefix removed.
			return getPathPatterns("abs=", charSet);
		}	
	}
}
